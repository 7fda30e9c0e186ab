/*
 * Saves screenshots to a user-chosen folder, optionally with a transparent background.
 * SetReferences builds one button per candidate folder, and ShowAvailableSaveLocations hides those
 * whose folder is missing; the chosen index is kept in PlayerPrefs. A save is a stage machine
 * polled from Update. With transparency on, the scene is captured on black and on white, each file
 * is awaited, and the pair is merged per pixel into alpha; without transparency, one capture is
 * taken. The finished PNG is then moved to the chosen folder, or the sequence gives up after 5
 * seconds of waiting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class ScreenshotAndroid : MonoBehaviour
{
    private ScreenshotTaker screenshotTaker;
    /// <summary>
    /// These are parallel lists: entry i of saveLocationURL is the folder for button i of
    /// saveLocationButton. That same i is the button's ID and the value stored under
    /// "ss_save_location".
    /// </summary>
    private List<string> saveLocationURL = new List<string>();
    private List<GameObject> saveLocationButton = new List<GameObject>();
    /// <summary>
    /// The next index to hand out. It equals the list count because SetReferences resets it
    /// together with both lists.
    /// </summary>
    private int buttonIndex;
    /// <summary>
    /// Left empty, so ScreenCapture.CaptureScreenshot receives a bare filename, which on mobile it
    /// writes under Application.persistentDataPath. screenshot_source_find_path points there so the
    /// files can be found again.
    /// </summary>
    private string screenshot_source_save_path;
    private string screenshot_source_find_path;
    private string screenshot_save_location;
    private int screenshot_save_location_index;
    /// <summary>
    /// The stages are 0 idle, 1 waiting for the black capture, 2 waiting for the white capture, 3 a
    /// one-frame pause, 4 the merge, and 10 waiting for the final PNG before it is moved.
    /// </summary>
    private int save_screenshot_stage = 0;
    /// <summary>
    /// Seconds spent waiting in the current stage. It is reset whenever a stage advances, and going
    /// past 5 ends the sequence.
    /// </summary>
    private float screenshot_fail_timer = 0f;
    private Texture2D blacktex;
    private Texture2D whitetex;
    private string screenshot_filename;
    /// <summary>
    /// The index of the most recent existing folder seen while ShowAvailableSaveLocations scans; it
    /// is 0 until a scan sets it.
    /// </summary>
    private int lastWorkingSaveLocation;

    /// <summary>
    /// The order of the AddSaveLocation calls fixes each folder's index, so reordering them changes
    /// which folder a stored ss_save_location value points to.
    /// </summary>
    public void SetReferences(ScreenshotTaker _ssTaker)
    {
        screenshotTaker = _ssTaker;
        buttonIndex = 0;
        saveLocationURL.Clear();
        saveLocationButton.Clear();
        // Only the app's own folder is created; the others appear only if they already exist.
        CreateDirectory("/sdcard/3DMannequins/");
        AddSaveLocation("/3DMannequins", "/sdcard/3DMannequins/");
        AddSaveLocation("/Downloads", "/sdcard/Download/");
        AddSaveLocation("/Camera", "/sdcard/DCIM/Camera/");
        AddSaveLocation("/Screenshots", "/sdcard/Pictures/Screenshots/");
        AddSaveLocation("/MyDocuments", GlobalInfo.save_location_mydocuments);
        AddSaveLocation("/MyPictures", GlobalInfo.save_location_mypictures);
        AddSaveLocation("/Local", Application.persistentDataPath + "/");
    }

    public void CreateDirectory(string _dir)
    {
        if (!Directory.Exists(_dir))
        {
            Directory.CreateDirectory(_dir);
        }
    }

    public void AddSaveLocation(string _name, string _url)
    {
        GameObject tempButton = (GameObject)Instantiate(screenshotTaker.prefabSaveLocationButton);
        saveLocationButton.Add(tempButton);
        saveLocationURL.Add(_url);
        // Each button gets its own list index as its ID.
        saveLocationButton[buttonIndex].GetComponent<SelectLocation>().SetID(buttonIndex);
        saveLocationButton[buttonIndex].transform.SetParent(GameLoop.persistant.guiManager.pnl_ssAndroid_location_buttons.transform);
        saveLocationButton[buttonIndex].transform.localScale = new Vector3(1f, 1f, 1f);
        saveLocationButton[buttonIndex].name = "btn_savelocation_" + buttonIndex;
        // The prefab's first child must carry the Text that shows the folder name.
        saveLocationButton[buttonIndex].transform.GetChild(0).name = "lbl_savelocation_" + buttonIndex;
        saveLocationButton[buttonIndex].transform.GetChild(0).GetComponent<Text>().text = _name;
        buttonIndex++;
    }

    public void UpdateScreenshotLocationSelection(int _button)
    {
        // Every button is deselected before the new one is selected, so only one shows as
        // selected; the choice is then stored.
        DeselectAllScreenshotLocationButtons();
        screenshot_save_location_index = _button;
        SetButtonSelected(saveLocationButton[screenshot_save_location_index], true);
        update_screenshot_location();
    }

    public void SetButtonSelected(GameObject _button, bool _selected)
    {
        _button.GetComponent<SelectLocation>().Selected(_selected);
    }

    public void DeselectAllScreenshotLocationButtons()
    {
        for (int i = 0; i < saveLocationButton.Count; i++)
        {
            SetButtonSelected(saveLocationButton[i], false);
        }
    }

    public void UpdateScreenshotTransparencyGUI()
    {
        if (screenshotTaker.screenshot_transparency_toggle == true)
        {
            GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssAndroid_transparency_toggle, "On");
        }
        else
        {
            GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssAndroid_transparency_toggle, "Off");
        }
    }

    public void UpdateScreenshotSizeGUI()
    {
        GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssAndroid_size, screenshotTaker.screenshot_size_text);
    }

    public void UpdateOpenScreenshotMenu(int _savedIndex)
    {
        UpdateScreenshotTransparencyGUI();
        UpdateScreenshotSizeGUI();
        // _savedIndex is used as given. ShowAvailableSaveLocations may then replace it with an
        // existing folder, and update_screenshot_location stores whichever index remains.
        screenshot_save_location_index = _savedIndex;
        SetButtonSelected(saveLocationButton[screenshot_save_location_index], true);
        ShowAvailableSaveLocations();
        update_screenshot_location();
    }

    public void ButtonHide(GameObject _hidebutton)
    {
        _hidebutton.gameObject.SetActive(false);
    }

    public void ShowAvailableSaveLocations()
    {
        for (int i = 0; i < saveLocationButton.Count; i++)
        {
            if (!Directory.Exists(saveLocationURL[i]))
            {
                ButtonHide(saveLocationButton[i]); // deactivate buttons that don't have valid directories
                // The scan runs upward, so a missing chosen folder falls back to the last existing
                // folder below it. For example, with folders 0 and 1 present and 2 missing, choice
                // 2 becomes 1. If folder 0 is the missing choice, the value left from an earlier
                // scan, 0 at first, is used.
                if (screenshot_save_location_index == i) { screenshot_save_location_index = lastWorkingSaveLocation; } // if the current choice isn't available anymore, use the last one that is
            }
            else
            {
                lastWorkingSaveLocation = i; // record the most recent working button index
            }
        }
    }

    public void update_screenshot_location()
    {
        // The capture paths are rebuilt on every call, the chosen folder is copied into
        // screenshot_save_location and shown, and the index is stored with an immediate Save.
        screenshot_source_save_path = "";
        screenshot_source_find_path = Application.persistentDataPath + "/";
        screenshot_save_location = saveLocationURL[screenshot_save_location_index];
        // Update GUI Text
        GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssAndroid_location, "Save Location: " + saveLocationURL[screenshot_save_location_index]);
        screenshot_save_location = saveLocationURL[screenshot_save_location_index];
        PlayerPrefs.SetInt("ss_save_location", screenshot_save_location_index);
        PlayerPrefs.Save();
    }

    public void check_screenshot_file_exists(string _screenFileName)
    {
        screenshot_filename = _screenFileName;
        // If a file with this name already exists at the destination, the request does nothing, so
        // an existing screenshot is never overwritten here.
        if (!File.Exists(screenshot_save_location + screenshot_filename + ".png")) { start_save_screenshot(); }
    }

    public void start_save_screenshot()
    {
        // A sequence starts only from stage 0, so a request made while one is running is ignored.
        if (save_screenshot_stage == 0)
        {
            // Close GUI
            GameLoop.persistant.guiManager.CloseMenu(GameLoop.persistant.guiManager.pnl_SaveScreenshot);
            GameLoop.taking_a_screenshot = true; // disable shadows
            screenshot_fail_timer = 0f;
            // initialize_editscene is matched by initialize_drawscene at each end of the sequence,
            // whether it succeeds or times out.
            GameLoop.persistant.gridControl.initialize_editscene();
            if (screenshotTaker.screenshot_transparency_toggle)
            {
                // Set background to black + take screenshot
                GameLoop.persistant.backgroundControl.SetBackgroundColorForScreenshot(Color.black);
                // Stage 1 then waits for this black-background file before switching the
                // background to white.
                StartCoroutine(TakeScreenShotAtEndOfFrame(screenshot_source_save_path + screenshot_filename + "Black.png", screenshotTaker.screenshot_size_multiplier));
                save_screenshot_stage = 1;
            }
            else
            {
                // Skip and go straight to save
                save_screenshot_stage = 10;
                // The capture is written straight under the final name, which stage 10 then waits
                // for.
                StartCoroutine(TakeScreenShotAtEndOfFrame(screenshot_source_save_path + screenshot_filename + ".png", screenshotTaker.screenshot_size_multiplier));
            }
        }
    }

    public void Update()
    {
        // Polls every frame while a sequence is active; at stage 0 nothing runs.
        if (save_screenshot_stage != 0)
        {
            run_screenshot_sequence();
        }
    }

    public void run_screenshot_sequence()
    {
        // CaptureScreenshot writes its file asynchronously, so each stage polls for the file
        // before moving on. The white capture starts only after the black file is fully written.
        if (save_screenshot_stage == 1) { if (IsPNGComplete(screenshot_source_find_path + screenshot_filename + "Black.png")) { GameLoop.persistant.backgroundControl.SetBackgroundColorForScreenshot(Color.white); StartCoroutine(TakeScreenShotAtEndOfFrame(screenshot_source_save_path + screenshot_filename + "White.png", screenshotTaker.screenshot_size_multiplier)); save_screenshot_stage = 2; screenshot_fail_timer = 0f; } else { count_screenshot_failure(""); } }
        // Once the white file is complete, the user's background is restored and both captures are
        // loaded; LoadPNG returns null for a missing file. Because stage 3 turns into 4 only after
        // the stage-4 test below, the merge waits one frame after "Rendering Image..." is shown.
        if (save_screenshot_stage == 2) { if (IsPNGComplete(screenshot_source_find_path + screenshot_filename + "White.png")) { GameLoop.persistant.backgroundControl.ApplyBackgroundSettings(); blacktex = LoadPNG(screenshot_source_find_path + screenshot_filename + "Black.png"); whitetex = LoadPNG(screenshot_source_find_path + screenshot_filename + "White.png"); save_screenshot_stage = 3; screenshot_fail_timer = 0f; GameLoop.persistant.display_information_notification_message("Rendering Image..."); } else { count_screenshot_failure(""); } }
        if (save_screenshot_stage == 4)
        {
            // If either texture failed to load, the sequence stays at stage 4. The 5-second
            // timeouts only run while a file is awaited (stages 1, 2 and 10), so this state does
            // not end by itself.
            if (whitetex != null && blacktex != null)
            {
                for (int i = 0; i < whitetex.width; i++)
                {
                    for (int j = 0; j < whitetex.height; j++)
                    {
                        Color blackPixel = blacktex.GetPixel(i, j), whitePixel = whitetex.GetPixel(i, j);
                        // Pixels whose black capture equals Color.clear keep the white capture's
                        // value; every other pixel is replaced by the colour and alpha solved from
                        // the pair.
                        if (blackPixel != Color.clear)
                        {
                            whitetex.SetPixel(i, j, getColor(blackPixel, whitePixel));
                        }
                    }
                }
                // The black texture is freed before the write. The white one is freed in finally,
                // so it is released even if writing the file throws.
                DestroyImmediate(blacktex);
                try
                {
                    // FileMode.Create replaces any earlier file of that name in the persistent
                    // data folder.
                    using (FileStream file = new FileStream(screenshot_source_find_path + screenshot_filename + ".png", FileMode.Create))
                    {
                        BinaryWriter binary_writer = new BinaryWriter(file);
                        binary_writer.Write(whitetex.EncodeToPNG());
                    }
                }
                finally
                {
                    DestroyImmediate(whitetex);
                }

                // Once the merged file is written, the two intermediate captures are removed.
                if (File.Exists(screenshot_source_find_path + screenshot_filename + "Black.png"))
                {
                    Debug.Log("File Exists");
                    File.Delete(screenshot_source_find_path + screenshot_filename + "Black.png");
                    Debug.Log("File Deleted");
                }

                if (File.Exists(screenshot_source_find_path + screenshot_filename + "White.png"))
                {
                    Debug.Log("File Exists");
                    File.Delete(screenshot_source_find_path + screenshot_filename + "White.png");
                    Debug.Log("File Deleted");
                }

                // Moving to stage 10 lets the test below find the merged file in this same frame.
                save_screenshot_stage = 10;
            }
        }
        if (save_screenshot_stage == 3) { save_screenshot_stage = 4; } // close the 1 frame gap
        if (save_screenshot_stage == 10) // final save
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + ".png"))
            {
                // save png file to location
                save_screenshot_stage = 0;
                GameLoop.persistant.gridControl.initialize_drawscene();
                GameLoop.persistant.display_information_notification_message("Screenshot Saved!");
                // The move happens only when the destination has no file of that name; otherwise
                // the PNG stays in the persistent data folder. "Screenshot Saved!" is shown in
                // both cases.
                if (!File.Exists(screenshot_save_location + screenshot_filename + ".png"))
                {
                    File.Move(screenshot_source_find_path + screenshot_filename + ".png", screenshot_save_location + screenshot_filename + ".png");
                }
            }
            else
            {
                // add a timer. if it's taken forever, end and return back to drawscene.
                screenshot_fail_timer += Time.deltaTime;
                // The timer adds one frame's time per call, so at 60 frames per second about 300
                // frames pass before the sequence gives up.
                if (screenshot_fail_timer > 5f)
                {
                    save_screenshot_stage = 0;
                    GameLoop.persistant.gridControl.initialize_drawscene();
                    GameLoop.persistant.display_information_notification_message("Screenshot Location Failed...");
                }
            }
        }
    }

    IEnumerator TakeScreenShotAtEndOfFrame(string ss_name, int ss_sizemultiplier)
    {
        GameLoop.persistant.deactivate_all_buttons();
        GameLoop.taking_a_screenshot = true; // disable shadows
        GameLoop.persistant.EnableOrDisableModelRenderers();
        // Waiting for the end of the frame makes the capture include the background colour and
        // renderer changes made this frame. The flag is lowered as soon as the capture is
        // requested, but the file appears later, which is why the stages poll for it.
        yield return new WaitForEndOfFrame();

        ScreenCapture.CaptureScreenshot(ss_name, ss_sizemultiplier);
        GameLoop.taking_a_screenshot = false;
    }

    /// <summary>
    /// Uses the same 5-second failure timeout as stage 10 and adds str to the message. Giving up
    /// puts the user's background back, which the black and white captures replaced.
    /// </summary>
    public void count_screenshot_failure(string str)
    {
        // This is called once per frame while stage 1 or 2 is still waiting, so the timer adds up
        // real frame time.
        screenshot_fail_timer += Time.deltaTime;
        if (screenshot_fail_timer > 5f)
        {
            save_screenshot_stage = 0;
            GameLoop.persistant.gridControl.initialize_drawscene();
            GameLoop.persistant.display_information_notification_message("Screenshot Save Failed... " + str);
            GameLoop.persistant.backgroundControl.ApplyBackgroundSettings();
        }
    }

    public static Texture2D LoadPNG(string filePath)
    {
        Texture2D tex = null;

        if (File.Exists(filePath))
        {
            byte[] fileData = File.ReadAllBytes(filePath);
            tex = new Texture2D(2, 2);
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.
            Debug.Log("Confirmed Image Loaded.");
            return tex;
        }
        else { return tex; }
    }

    /// <summary>
    /// True when the file exists and ends with the PNG end-of-image chunk, meaning it is fully written.
    /// </summary>
    private static bool IsPNGComplete(string path)
    {
        // A missing, shorter than 12 bytes, unreadable or locked file counts as incomplete, and
        // the caller simply tries again next frame.
        if (!File.Exists(path)) { return false; }
        try
        {
            // FileShare.ReadWrite lets this check open a file that is still being written.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (fs.Length < 12) { return false; }
                // Only the last 8 bytes are compared with the expected trailer.
                fs.Seek(-8, SeekOrigin.End);
                byte[] tail = new byte[8];
                if (fs.Read(tail, 0, 8) != 8) { return false; }
                return tail[0] == 0x49 && tail[1] == 0x45 && tail[2] == 0x4E && tail[3] == 0x44
                    && tail[4] == 0xAE && tail[5] == 0x42 && tail[6] == 0x60 && tail[7] == 0x82;
            }
        }
        catch (IOException) { return false; }
    }

    private static Color getColor(Color pColorWhenBlack, Color pColorWhenWhite)
    {
        // Solves colour and alpha from two captures of the same pixel. On black a pixel shows
        // alpha×colour; on white it shows alpha×colour + (1 − alpha). The difference gives alpha,
        // and dividing the black value by alpha recovers the colour. Only the red channel is used
        // to get alpha. Example: red 0.3 on black and 0.8 on white gives alpha 1 + 0.3 − 0.8 =
        // 0.5, and red 0.3 / 0.5 = 0.6.
        float alpha = getAlpha(pColorWhenBlack.r, pColorWhenWhite.r);
        return new Color(pColorWhenBlack.r / alpha, pColorWhenBlack.g / alpha,
            pColorWhenBlack.b / alpha, alpha);
    }

    private static float getAlpha(float pColorWhenZero, float pColorWhenOne)
    {
        return 1f + pColorWhenZero - pColorWhenOne;
    }

}
