/*
 * Drives a frame-by-frame screenshot sequence. start_save_screenshot prepares the scene and sets
 * save_screenshot_stage, and Update then calls run_screenshot_sequence each frame until that stage
 * returns to 0. With transparency off, an end-of-frame coroutine copies the screen into blacktex
 * and writes it as a PNG under Application.persistentDataPath. With transparency on, the
 * background is made black, the skybox camera and color clearing are turned off, and two Updates
 * later the background is restored. Other stages composite a black-background and a
 * white-background capture into one PNG with recovered alpha, and several waiting stages give up
 * through count_screenshot_failure after about five seconds.
 */
using System.IO;
using UnityEngine;

public class ScreenshotIOS : MonoBehaviour
{
    /// <summary>
    /// Shared settings object set by SetReferences; the transparency toggle and size multiplier are
    /// read from it, so SetReferences must run before any menu or save call.
    /// </summary>
    private ScreenshotTaker screenshotTaker;
    /// <summary>
    /// Prefix handed to capture calls, kept empty here, while the find prefix is
    /// Application.persistentDataPath plus a slash, because on mobile ScreenCapture writes a bare
    /// file name under that folder.
    /// </summary>
    private string screenshot_source_save_path;
    private string screenshot_source_find_path;
    /// <summary>
    /// Current step of the save sequence; 0 is idle and is the only value at which
    /// start_save_screenshot begins a save, and every other value names a step handled in
    /// run_screenshot_sequence.
    /// </summary>
    private int save_screenshot_stage;
    /// <summary>
    /// Seconds spent waiting in the current stage, summed by count_screenshot_failure and set back
    /// to 0 when a save starts or a stage succeeds.
    /// </summary>
    private float screenshot_fail_timer;
    /// <summary>
    /// Captures over the black and the white background; blacktex also holds the plain screen copy
    /// of the non-transparent path.
    /// </summary>
    private Texture2D blacktex;
    private Texture2D whitetex;
    /// <summary>
    /// Base file name; the suffixes Black.png, White.png and .png are added to it for the three
    /// files of one save.
    /// </summary>
    private string screenshot_filename;

    void Start()
    {

    }

    /// <summary>
    /// Stores the shared settings object before calling SetButtonLocationIDs, whose body is empty
    /// here.
    /// </summary>
    public void SetReferences(ScreenshotTaker _ssTaker)
    {
        screenshotTaker = _ssTaker;
        SetButtonLocationIDs();
    }

    public void SetButtonLocationIDs()
    {
    }

    /// <summary>
    /// The button index is not read; only the deselect call runs, and that method has an empty
    /// body.
    /// </summary>
    public void UpdateScreenshotLocationSelection(int _button)
    {
        DeselectAllScreenshotLocationButtons();
    }

    public void DeselectAllScreenshotLocationButtons()
    {
    }

    /// <summary>
    /// Sets the transparency label to On or Off from the shared toggle; screenshotTaker is
    /// dereferenced, so SetReferences must have run.
    /// </summary>
    public void UpdateScreenshotTransparencyGUI()
    {
        if (screenshotTaker.screenshot_transparency_toggle)
        {
            GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssIOS_transparency_toggle, "On");
        }
        else
        {
            GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssIOS_transparency_toggle, "Off");
        }
    }

    public void UpdateScreenshotSizeGUI()
    {
    }

    /// <summary>
    /// Refreshes the transparency label and fixes the search paths; _savedIndex is not read.
    /// </summary>
    public void UpdateOpenScreenshotMenu(int _savedIndex)
    {
        UpdateScreenshotTransparencyGUI();
        UpdateScreenshotSizeGUI();
        ShowAvailableSaveLocations();
    }

    /// <summary>
    /// There is no folder choice here: the save prefix is cleared and files are looked for directly
    /// in Application.persistentDataPath.
    /// </summary>
    public void ShowAvailableSaveLocations()
    {
        screenshot_source_save_path = "";
        screenshot_source_find_path = Application.persistentDataPath + "/";
    }

    /// <summary>
    /// Records the name and starts a save without checking for an existing file;
    /// start_save_screenshot does nothing unless the stage is 0, and its non-transparent path
    /// replaces this name with its own.
    /// </summary>
    public void check_screenshot_file_exists(string _screenFileName)
    {
        screenshot_filename = _screenFileName;
        start_save_screenshot();
    }

    /// <summary>
    /// Begins a save only from stage 0, so calls made while a sequence is running are ignored. It
    /// closes the save menu, marks the game as taking a screenshot, resets the failure timer and
    /// switches the grid to the edit scene before choosing a path from the transparency toggle.
    /// </summary>
    public void start_save_screenshot()
    {
        if (save_screenshot_stage == 0)
        {
            GameLoop.persistant.guiManager.CloseMenu(GameLoop.persistant.guiManager.pnl_SaveScreenshot);
            GameLoop.taking_a_screenshot = true;
            screenshot_fail_timer = 0;

            
                GameLoop.persistant.gridControl.initialize_editscene();

            
            if (screenshotTaker.screenshot_transparency_toggle == true)
            {
                // Black background, no skybox and depth-only clearing, so the camera stops
                // clearing the color buffer; stage 21 later calls ApplyBackgroundSettings to
                // restore the background.
                GameLoop.persistant.backgroundControl.SetBackgroundColorForScreenshot(Color.black);
                GameLoop.persistant.backgroundControl.camSkybox.enabled = false;

                Camera.main.clearFlags = CameraClearFlags.Depth;

                StartCoroutine(TakeScreenShotAtEndOfFrame_IOS("", screenshotTaker.screenshot_size_multiplier));
                // Stage 20 is checked after stage 21 in run_screenshot_sequence, so the first
                // Update only moves it to 21 and the restore happens one Update later.
                save_screenshot_stage = 20;
            }
            else
            {
                // Non-transparent path jumps straight to stage 40, which finishes on the next
                // Update while the coroutine reads the frame into blacktex and writes it as a PNG.
                screenshot_filename = "hello";
                // The find prefix is set again here, so the coroutine's write target does not
                // depend on ShowAvailableSaveLocations having run.
                screenshot_source_save_path = "";
                screenshot_source_find_path = Application.persistentDataPath + "/";
                save_screenshot_stage = 40;

                StartCoroutine(TakeScreenShotAtEndOfFrame_ios_nontransparent("", screenshotTaker.screenshot_size_multiplier));
            }
        }
    }

    /// <summary>
    /// Advances the sequence once per frame while a save is in progress; at stage 0 nothing runs.
    /// </summary>
    public void Update()
    {
        if (save_screenshot_stage != 0)
        {
            run_screenshot_sequence();
        }
    }
    /// <summary>
    /// Each stage waits for a file or a texture and then sets the next stage. The checks run in a
    /// fixed order within one call (1, 2, 4, 3, 30, 31, 32, 40, 11, 21, 20). A stage set to a value
    /// whose check comes later also runs in the same call, while one set to a value already checked
    /// waits for the next Update.
    /// </summary>
    public void run_screenshot_sequence()
    {
        // Stage 1 polls each frame until the black capture exists, then switches to a white
        // background and captures again.
        if (save_screenshot_stage == 1)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + "Black.png") == true)
            {
                GameLoop.persistant.backgroundControl.SetBackgroundColorForScreenshot(Color.white);
                StartCoroutine(TakeScreenShotAtEndOfFrame(screenshot_source_save_path + screenshot_filename + "White.png", screenshotTaker.screenshot_size_multiplier));
                save_screenshot_stage = 2;
            }
        }
        // Once the white capture exists, the normal background is restored and both PNGs are
        // loaded; LoadPNG returns null for a missing file, which stage 4 checks for.
        if (save_screenshot_stage == 2)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + "White.png") == true)
            {

                GameLoop.persistant.backgroundControl.ApplyBackgroundSettings();



                blacktex = LoadPNG(screenshot_source_find_path + screenshot_filename + "Black.png");
                whitetex = LoadPNG(screenshot_source_find_path + screenshot_filename + "White.png");

                // Stage 3 is handled later in this same call and becomes 4, but the stage 4 check
                // has already run, so compositing starts on the next Update, after the
                // notification below has had a frame to render.
                save_screenshot_stage = 3;


                GameLoop.persistant.display_information_notification_message("Rendering Image...");

            }
        }

        if (save_screenshot_stage == 4)
        {

            // If either texture is null, stage 4 stays as it is and this check repeats every frame
            // without counting toward the time-out.
            if (whitetex != null && blacktex != null)
            {
                // The loop runs over the white capture's size and reads blacktex at the same
                // coordinates, so the black capture must be at least as large.
                for (var x = 0; x < whitetex.width; x++)
                {
                    for (var y = 0; y < whitetex.height; y++)
                    {
                        Color colorWhenBlack = blacktex.GetPixel(x, y);
                        Color colorWhenWhite = whitetex.GetPixel(x, y);





                        // Pixels whose black-background color equals Color.clear keep the
                        // white-background value unchanged.
                        if (colorWhenBlack != Color.clear)
                        {
                            // Each pixel is read before it is written, so using whitetex as the
                            // output does not disturb later reads.
                            whitetex.SetPixel(x, y, getColor(colorWhenBlack, colorWhenWhite));
                        }

                    }
                }
                DestroyImmediate(blacktex);

                // The finally block frees whitetex even if the write throws; blacktex has already
                // been freed above.
                try
                {
                    // FileMode.Create replaces any earlier composite with the same name.
                    using (FileStream fileStream = new FileStream(screenshot_source_find_path + screenshot_filename + ".png", FileMode.Create))
                    {
                        BinaryWriter binary = new BinaryWriter(fileStream);
                        byte[] textureData = whitetex.EncodeToPNG();
                        binary.Write(textureData);
                    }
                }
                finally
                {
                    DestroyImmediate(whitetex);

                }
                // The two intermediate captures are deleted so only the composited PNG remains.
                if (File.Exists(screenshot_source_find_path + screenshot_filename + "Black.png"))
                {
                    File.Delete(screenshot_source_find_path + screenshot_filename + "Black.png");
                }
                if (File.Exists(screenshot_source_find_path + screenshot_filename + "White.png"))
                {
                    File.Delete(screenshot_source_find_path + screenshot_filename + "White.png");
                }
                save_screenshot_stage = 10;

            }
        }


        if (save_screenshot_stage == 3)
        {
            save_screenshot_stage = 4;
        }


        // Stage 30 waits for the black capture to exist and loads it into blacktex.
        if (save_screenshot_stage == 30)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + "Black.png") == true)
            {
                blacktex = LoadPNG(screenshot_source_find_path + screenshot_filename + "Black.png");

                save_screenshot_stage = 31;
                screenshot_fail_timer = 0;
            }

            count_screenshot_failure("Failed to find screenshot>" + screenshot_source_find_path + screenshot_filename + "Black.png");
        }


        // Stage 31 confirms that the load produced a texture before finishing through stage 40.
        if (save_screenshot_stage == 31)
        {
            if (blacktex != null)
            {
                Debug.Log("blacktex != null");
                save_screenshot_stage = 40;
                screenshot_fail_timer = 0;
            }
            else
            {
                count_screenshot_failure("Failed to load image to texture2D");
            }
        }

        // Stage 32 waits for the black capture to exist and then hands over to stage 11.
        if (save_screenshot_stage == 32)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + "Black.png") == true)
            {
                Debug.Log("File.Exists(screenshot_source_find_path + screenshot_filename.png");
                save_screenshot_stage = 11;
                screenshot_fail_timer = 0;
            }

            count_screenshot_failure("Couldn't ever find original saved image to delete.");
        }

        // Stage 40 ends the sequence: back to idle, back to the draw scene, and a saved message.
        if (save_screenshot_stage == 40)
        {
            save_screenshot_stage = 0;
            GameLoop.persistant.gridControl.initialize_drawscene();
            GameLoop.persistant.display_information_notification_message("Screenshot Saved!");
        }


        // Stage 11 finishes once the black capture no longer exists, counting toward the time-out
        // while it remains.
        if (save_screenshot_stage == 11)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + "Black.png") == false)
            {

                save_screenshot_stage = 0;
                
                GameLoop.persistant.gridControl.initialize_drawscene();
                GameLoop.persistant.display_information_notification_message("Screenshot Saved!");
            }
            else
            {
                count_screenshot_failure("Failed 11");
            }
        }
        // Stage 21 restores the scene background and returns to the draw scene, ending the
        // transparent path without a message.
        if (save_screenshot_stage == 21)
        {


                GameLoop.persistant.backgroundControl.ApplyBackgroundSettings();


            save_screenshot_stage = 0;
            
                GameLoop.persistant.gridControl.initialize_drawscene();



        }
        if (save_screenshot_stage == 20)
        {
            save_screenshot_stage = 21;
        }
    }



    /// <summary>
    /// Disables buttons, sets the screenshot flag and updates model renderers, then waits until the
    /// frame has rendered; ss_name and ss_sizemultiplier are not read and no file is written here.
    /// </summary>
    System.Collections.IEnumerator TakeScreenShotAtEndOfFrame_IOS(string ss_name, int ss_sizemultiplier)
    {
        
            GameLoop.persistant.deactivate_all_buttons();

        GameLoop.taking_a_screenshot = true;

        GameLoop.persistant.EnableOrDisableModelRenderers();


        yield return new WaitForEndOfFrame();

        GameLoop.taking_a_screenshot = false;
    }


    /// <summary>
    /// ReadPixels runs after WaitForEndOfFrame so the frame buffer holds the finished image; the
    /// whole screen goes into a new RGB24 texture without mipmaps. ss_name and ss_sizemultiplier
    /// are not read, so the size multiplier has no effect on this path.
    /// </summary>
    System.Collections.IEnumerator TakeScreenShotAtEndOfFrame_ios_nontransparent(string ss_name, int ss_sizemultiplier)
    {
        
            GameLoop.persistant.deactivate_all_buttons();

        GameLoop.taking_a_screenshot = true;

        GameLoop.persistant.EnableOrDisableModelRenderers();


        yield return new WaitForEndOfFrame();
        // The previous blacktex is destroyed first, so repeated saves do not keep old textures
        // alive.
        if (blacktex != null)
        {
            Destroy(blacktex);
        }
        blacktex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        blacktex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0, false);
        blacktex.Apply();
        File.WriteAllBytes(screenshot_source_find_path + screenshot_filename + ".png", blacktex.EncodeToPNG());
        GameLoop.taking_a_screenshot = false;
    }

    


    /// <summary>
    /// Waits until the frame with the changed background has been drawn, then asks ScreenCapture to
    /// write ss_name scaled by ss_sizemultiplier; a value of 2 gives twice the screen width and
    /// height.
    /// </summary>
    System.Collections.IEnumerator TakeScreenShotAtEndOfFrame(string ss_name, int ss_sizemultiplier)
    {
        
            GameLoop.persistant.deactivate_all_buttons();

        GameLoop.taking_a_screenshot = true;

        GameLoop.persistant.EnableOrDisableModelRenderers();


        yield return new WaitForEndOfFrame();

        ScreenCapture.CaptureScreenshot(ss_name, ss_sizemultiplier);

        GameLoop.taking_a_screenshot = false;
    }


    /// <summary>
    /// Adds this frame's Time.deltaTime to the wait. Once more than 5 seconds have passed, the
    /// sequence is dropped: stage 0, draw scene, and a failure message ending with str. Callers
    /// reset the timer when a stage succeeds, so the limit applies to each stage.
    /// </summary>
    public void count_screenshot_failure(string str)
    {
        screenshot_fail_timer += Time.deltaTime;

        if (screenshot_fail_timer > 5)
        {
            save_screenshot_stage = 0;
            GameLoop.persistant.gridControl.initialize_drawscene();
            GameLoop.persistant.display_information_notification_message("Screenshot Save Failed... " + str);
        }
    }




    /// <summary>
    /// Returns null when the file is missing, so callers must check the result; otherwise LoadImage
    /// gives the 2x2 texture the decoded image's size.
    /// </summary>
    public static Texture2D LoadPNG(string filePath)
    {

        Texture2D tex = null;
        if (File.Exists(filePath))
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            tex = new Texture2D(2, 2);
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
            Debug.Log("Confirmed Image Loaded.");
        }
        return tex;
    }

    /// <summary>
    /// Recovers straight color and alpha from one pixel shot over black and over white. Over black
    /// the pixel shows c×a, and over white c×a + (1 − a), so a = 1 + black − white and c = black /
    /// a. Example: black r 0.4 and white r 0.6 give a = 0.8 and r = 0.4 / 0.8 = 0.5. Only the red
    /// channel sets alpha.
    /// </summary>
    static Color getColor(Color pColorWhenBlack, Color pColorWhenWhite)
    {
        float alpha = getAlpha(pColorWhenBlack.r, pColorWhenWhite.r);
        return new Color(
        pColorWhenBlack.r / alpha,
        pColorWhenBlack.g / alpha,
        pColorWhenBlack.b / alpha,
        alpha
      );
    }
    /// <summary>
    /// Opaque pixels look the same over both backgrounds, giving 1; pixels that go from 0 over
    /// black to 1 over white give 0.
    /// </summary>
    static float getAlpha(float pColorWhenZero, float pColorWhenOne)
    {
        return 1.0f + pColorWhenZero - pColorWhenOne;
    }



}
