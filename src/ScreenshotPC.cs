/*
 * Saves screenshots into one of several candidate folders. It builds one button per folder, hides
 * buttons for folders that do not exist, and remembers the chosen index in PlayerPrefs.
 * start_save_screenshot begins a capture into Application.persistentDataPath and sets
 * save_screenshot_stage, and Update then advances that stage each frame through
 * run_screenshot_sequence. With transparency on, it captures over black and then white, derives
 * per-pixel alpha from the pair and writes one PNG; in either case stage 10 moves the finished
 * file to the chosen folder. The thumbnail methods reuse this sequence with fixed folders and
 * forced transparency, and savingThumbnail changes how it finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class ScreenshotPC : MonoBehaviour
{

    /// <summary>
    /// Shared settings that must be set by SetReferences before any other call; the button prefab,
    /// transparency toggle, size text and multiplier are read from it.
    /// </summary>
    private ScreenshotTaker screenshotTaker;

    /// <summary>
    /// Parallel lists: the button at each index stands for the folder path at the same index, and
    /// both grow only through AddSaveLocation.
    /// </summary>
    private List<string> saveLocationURL = new List<string>();
    private List<GameObject> saveLocationButton = new List<GameObject>();

    /// <summary>
    /// Next free index in the two lists, set back to 0 by SetReferences.
    /// </summary>
    private int buttonIndex;
    /// <summary>
    /// Both prefixes point at Application.persistentDataPath: captures and composites are made
    /// there, and only the finished PNG is moved to screenshot_save_location.
    /// </summary>
    private string screenshot_source_save_path;
    private string screenshot_source_find_path;
    /// <summary>
    /// Destination folder for the finished file; paths are joined by plain concatenation, so it
    /// must end in a slash.
    /// </summary>
    private string screenshot_save_location;
    /// <summary>
    /// Index into saveLocationURL of the chosen folder, stored in PlayerPrefs under
    /// ss_save_location.
    /// </summary>
    private int screenshot_save_location_index;
    /// <summary>
    /// 0 is idle and the only value from which a save starts; 1 to 4 are the transparent capture
    /// and composite steps, and 10 waits for the finished PNG.
    /// </summary>
    private int save_screenshot_stage;
    /// <summary>
    /// Seconds spent waiting in the current stage, compared against a 5-second limit.
    /// </summary>
    private float screenshot_fail_timer;
    private Texture2D blacktex;
    private Texture2D whitetex;
    private string screenshot_filename;
    /// <summary>
    /// Index of the last existing folder seen by ShowAvailableSaveLocations, used as the fallback
    /// choice; it keeps its value between calls and starts at 0.
    /// </summary>
    private int lastWorkingSaveLocation;

    /// <summary>
    /// True while a thumbnail save runs; stage 10 clears it and restores edit-mode buttons instead
    /// of the draw scene.
    /// </summary>
    public bool savingThumbnail;



    /// <summary>
    /// Rebuilds the folder list. The order of the AddSaveLocation calls fixes each folder's index,
    /// so the index saved in PlayerPrefs refers to this order; for example, 6 is
    /// Application.persistentDataPath. Only the first folder is created here, and the others count
    /// only if they already exist.
    /// </summary>
    public void SetReferences(ScreenshotTaker _ssTaker)
    {
        screenshotTaker = _ssTaker;
        buttonIndex = 0;
        saveLocationURL.Clear();
        saveLocationButton.Clear();

        CreateDirectory("/sdcard/3DMannequins/");
        AddSaveLocation("/3DMannequins", "/sdcard/3DMannequins/");
        AddSaveLocation("/Downloads", "/sdcard/Download/");
        AddSaveLocation("/Camera", "/sdcard/DCIM/Camera/");
        AddSaveLocation("/Screenshots", "/sdcard/Pictures/Screenshots/");
        AddSaveLocation("/MyDocuments", GlobalInfo.save_location_mydocuments);
        AddSaveLocation("/MyPictures", GlobalInfo.save_location_mypictures);
        AddSaveLocation("/Local", Application.persistentDataPath + "/");
        AddSaveLocation("/MyRenders", "C:/Users/ExampleUser/Desktop/MyRenders/");
        AddSaveLocation("/Thumbs", "C:/Users/ExampleUser/Desktop/Thumbnails/");
        
    }

    /// <summary>
    /// Creates the folder only when it is missing; Directory.CreateDirectory also makes any missing
    /// parent folders.
    /// </summary>
    public void CreateDirectory(string _dir)
    {
        if (!Directory.Exists(_dir))
        {
            Directory.CreateDirectory(_dir);
        }
    }

    /// <summary>
    /// Instantiates a button for the folder, stores both at buttonIndex in the parallel lists,
    /// gives the SelectLocation component that index and labels the button. The label must be the
    /// button's first child and carry a Text component.
    /// </summary>
    public void AddSaveLocation(string _name, string _url)
    {
        GameObject newButton = Instantiate(screenshotTaker.prefabSaveLocationButton );
        saveLocationButton.Add(newButton);
        saveLocationURL.Add(_url);
        saveLocationButton[buttonIndex].GetComponent<SelectLocation>().SetID(buttonIndex);
        saveLocationButton[buttonIndex].transform.SetParent(GameLoop.persistant.guiManager.pnl_ssPC_location_buttons.transform);
        // SetParent keeps the world transform by default, so the scale is reset to 1 to undo the
        // parent's scaling.
        saveLocationButton[buttonIndex].transform.localScale = new Vector3(1, 1, 1);
        saveLocationButton[buttonIndex].name = "btn_savelocation_" + buttonIndex;
        saveLocationButton[buttonIndex].transform.GetChild(0).name = "lbl_savelocation_" + buttonIndex;
        saveLocationButton[buttonIndex].transform.GetChild(0).GetComponent<Text>().text = _name;
        buttonIndex++;

    }

    /// <summary>
    /// Moves the highlight to one button and applies that folder; an index outside the list throws
    /// from the List indexer.
    /// </summary>
    public void UpdateScreenshotLocationSelection(int _button)
    {
        DeselectAllScreenshotLocationButtons();
        screenshot_save_location_index = _button;
        SetButtonSelected(saveLocationButton[screenshot_save_location_index], true);
        update_screenshot_location();
    }

    public void SetButtonSelected(GameObject _button, bool _selected)
    {
        _button.GetComponent<SelectLocation>().Selected(_selected);
    }

    /// <summary>
    /// Clears the highlight on every button, hidden ones included.
    /// </summary>
    public void DeselectAllScreenshotLocationButtons()
    {
        for (int i = 0; i < saveLocationButton.Count; i ++)
        {
            SetButtonSelected(saveLocationButton[i], false);
        }
    }

    public void UpdateScreenshotTransparencyGUI()
    {
        if (screenshotTaker.screenshot_transparency_toggle)
        {
            GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssPC_transparency_toggle, "On");
        }
        else
        {
            GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssPC_transparency_toggle, "Off");
        }
    }

    /// <summary>
    /// Shows the size text held by the shared settings.
    /// </summary>
    public void UpdateScreenshotSizeGUI()
    {
        GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssPC_size, screenshotTaker.screenshot_size_text);
    }

    /// <summary>
    /// Opens the menu with the index from an earlier session. The button for _savedIndex is
    /// highlighted first, then ShowAvailableSaveLocations may change the index if that folder is
    /// gone, and update_screenshot_location applies and saves whichever index results.
    /// </summary>
    public void UpdateOpenScreenshotMenu(int _savedIndex)
    {
        Debug.Log("UpdateOpenScreenshotMenu");
        UpdateScreenshotTransparencyGUI();
        UpdateScreenshotSizeGUI();
        screenshot_save_location_index = _savedIndex;
        SetButtonSelected(saveLocationButton[screenshot_save_location_index], true);
        ShowAvailableSaveLocations();
        update_screenshot_location();
    }

    public void ButtonHide(GameObject _hidebutton)
    {
        _hidebutton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the button of each folder that does not exist and, if the chosen folder is missing,
    /// falls back to the last existing folder before it. Example: with folders 0 and 2 present and
    /// 3 chosen but absent, the loop sets the fallback to 2 at i = 2, so the choice becomes 2. If
    /// no earlier folder exists, the value left from a previous call, or 0, is used.
    /// </summary>
    public void ShowAvailableSaveLocations()
    {
        for(int i = 0; i < saveLocationButton.Count; i ++)
        {
            if (Directory.Exists(saveLocationURL[i]) == false)
            {
                ButtonHide(saveLocationButton[i]);
                
                if (screenshot_save_location_index == i)
                {
                    screenshot_save_location_index = lastWorkingSaveLocation;
                }
            }
            else
            {
                Debug.Log(saveLocationURL[i]);
                lastWorkingSaveLocation = i;
            }
        }

    }


    /// <summary>
    /// Work paths always stay in persistentDataPath; only the destination follows the chosen index,
    /// which is shown in the location label and written to PlayerPrefs at once.
    /// </summary>
    public void update_screenshot_location()
    {
        screenshot_source_save_path = Application.persistentDataPath + "/";
        screenshot_source_find_path = Application.persistentDataPath + "/";
        screenshot_save_location = saveLocationURL[screenshot_save_location_index];

        GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_ssPC_location, "Save Location: " + saveLocationURL[screenshot_save_location_index]);

        PlayerPrefs.SetInt("ss_save_location", screenshot_save_location_index);
        PlayerPrefs.Save();
        
    }

    /// <summary>
    /// Sets the destination directly without changing the index, the label or PlayerPrefs; the next
    /// update_screenshot_location call replaces it.
    /// </summary>
    public void SetScreenshotSaveLocation(string str)
    {
        screenshot_save_location = str;
    }

    /// <summary>
    /// Starts a save only when the destination has no file with that name yet; otherwise nothing
    /// happens and no message is shown.
    /// </summary>
    public void check_screenshot_file_exists(string _screenFileName)
    {
        screenshot_filename = _screenFileName;
        if (File.Exists(screenshot_save_location + screenshot_filename + ".png") == false)
        {
            start_save_screenshot();
        }
    }

    

    /// <summary>
    /// Captures a transparent thumbnail of the selected mannequin into a fixed folder on drive H,
    /// creating it and its Final subfolder. It forces stage 0, so a new save starts even if one is
    /// running, and turns the shared transparency toggle on, where it stays after the save.
    /// </summary>
    public void SaveMannequinThumbnail()
    {
        Debug.Log("SaveMannequinThumbnail()");
        if (!Directory.Exists("H:/Photoshop Files/3DMannequins Resources/__MannequinThumbs/"))
        {
            Directory.CreateDirectory("H:/Photoshop Files/3DMannequins Resources/__MannequinThumbs/");
        }
        screenshot_source_save_path = Application.persistentDataPath + "/";
        screenshot_source_find_path = Application.persistentDataPath + "/";


        screenshot_save_location = "H:/Photoshop Files/3DMannequins Resources/__MannequinThumbs/";

        if (!Directory.Exists("H:/Photoshop Files/3DMannequins Resources/__MannequinThumbs/Final/"))
        {
            Directory.CreateDirectory("H:/Photoshop Files/3DMannequins Resources/__MannequinThumbs/Final/");
        }

            

        if (!Directory.Exists(screenshot_save_location))
        {
            Directory.CreateDirectory(screenshot_save_location);
        }
            

        save_screenshot_stage = 0;
        screenshotTaker.screenshot_transparency_toggle = true;

        
        screenshot_filename = GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].GetMannequinThumbnailName();

        // An empty file with the final thumbnail name is created in Final only when none exists,
        // so an existing one is never truncated.
        if (File.Exists(screenshot_save_location + "Final/" + GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].GetFinalMannequinThumbnailName() + ".png") == false)
        {
            using (FileStream fs = File.Create(screenshot_save_location + "Final/" + GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].GetFinalMannequinThumbnailName() + ".png")) { }
        }

        // Colliders are hidden before the capture; savingThumbnail makes stage 10 restore the
        // edit-mode UI afterwards.
        GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].modelMove.HideAllColliders();
        savingThumbnail = true;
        start_save_screenshot();



    }

    /// <summary>
    /// Works like SaveMannequinThumbnail but saves into a subfolder named by the mannequin's slug
    /// and uses no Final folder.
    /// </summary>
    public void SaveSkinThumbnail()
    {
        Debug.Log("SaveSkinThumbnail()");

        if (!Directory.Exists("H:/Photoshop Files/3DMannequins Resources/__SkinThumbs/"))
        {
            Directory.CreateDirectory("H:/Photoshop Files/3DMannequins Resources/__SkinThumbs/");
        }
        screenshot_source_save_path = Application.persistentDataPath + "/";
        screenshot_source_find_path = Application.persistentDataPath + "/";

        screenshot_save_location = "H:/Photoshop Files/3DMannequins Resources/__SkinThumbs/" + GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].GetmannequinSlug() + "/";

        if (!Directory.Exists(screenshot_save_location))
        {
            Directory.CreateDirectory(screenshot_save_location);
        }
            

        save_screenshot_stage = 0;
        screenshotTaker.screenshot_transparency_toggle = true;

        screenshot_filename = GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].GetSkinThumbnailName();

        // This File.Create runs every time, so any existing file with the GetSkinThumbName name is
        // replaced by an empty one.
        using (FileStream fs = File.Create(screenshot_save_location + GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].GetSkinThumbName() + ".png")) { }

        GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].modelMove.HideAllColliders();
        savingThumbnail = true;
        start_save_screenshot();



    }


    /// <summary>
    /// Begins a save only from stage 0. Transparent saves capture over black first and continue at
    /// stage 1; opaque saves capture straight to the final name and wait at stage 10.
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
                GameLoop.persistant.backgroundControl.SetBackgroundColorForScreenshot(Color.black);
                
                StartCoroutine(TakeScreenShotAtEndOfFrame(screenshot_source_save_path + screenshot_filename + "Black.png", screenshotTaker.screenshot_size_multiplier));
                save_screenshot_stage = 1;
            }
            else
            {
                save_screenshot_stage = 10;

                StartCoroutine(TakeScreenShotAtEndOfFrame(screenshot_source_save_path + screenshot_filename + ".png", screenshotTaker.screenshot_size_multiplier));
            }
        }
    }

    /// <summary>
    /// Logs the stage and advances the sequence every frame while a save is running.
    /// </summary>
    public void Update()
    {
        if (save_screenshot_stage != 0)
        {
            Debug.Log(save_screenshot_stage);
            run_screenshot_sequence();
        }
    }
    /// <summary>
    /// Within one call the checks run in the order 1, 2, 4, 3, 10. The call that finishes stage 2
    /// sets 3, skips 4, then turns 3 into 4, so compositing waits one Update. The call that
    /// composites sets 10, and the stage 10 check then finds the new file in that same call.
    /// </summary>
    public void run_screenshot_sequence()
    {
        // Stage 1 waits for the black capture, then captures again over white; waiting longer than
        // 5 seconds ends the save.
        if (save_screenshot_stage == 1)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + "Black.png") == true)
            {
                GameLoop.persistant.backgroundControl.SetBackgroundColorForScreenshot(Color.white);
                StartCoroutine(TakeScreenShotAtEndOfFrame(screenshot_source_save_path + screenshot_filename + "White.png", screenshotTaker.screenshot_size_multiplier));
                save_screenshot_stage = 2;
                screenshot_fail_timer = 0;
            }
            else
            {
                count_screenshot_failure("");
            }
        }
        // Stage 2 waits for the white capture, puts the user's background back, loads both
        // captures and resets the timer.
        if (save_screenshot_stage == 2)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + "White.png") == true)
            {

                GameLoop.persistant.backgroundControl.ApplyBackgroundSettings();



                blacktex = LoadPNG(screenshot_source_find_path + screenshot_filename + "Black.png");
                whitetex = LoadPNG(screenshot_source_find_path + screenshot_filename + "White.png");

                save_screenshot_stage = 3;
                screenshot_fail_timer = 0;


                GameLoop.persistant.display_information_notification_message("Rendering Image...");

            }
            else
            {
                count_screenshot_failure("");
            }
        }

        if (save_screenshot_stage == 4)
        {

            // If a capture failed to load, stage 4 repeats every frame without counting toward the
            // time-out.
            if (whitetex != null && blacktex != null)
            {
                // Each whitetex pixel is replaced by the recovered color while blacktex is read at
                // the same coordinates, so both captures must share a size; the same size
                // multiplier is passed to both capture calls.
                for (var x = 0; x < whitetex.width; x++)
                {
                    for (var y = 0; y < whitetex.height; y++)
                    {
                        Color colorWhenBlack = blacktex.GetPixel(x, y);
                        Color colorWhenWhite = whitetex.GetPixel(x, y);





                        // Pixels whose black-background color equals Color.clear keep the
                        // white-background value.
                        if (colorWhenBlack != Color.clear)
                        {
                            whitetex.SetPixel(x, y, getColor(colorWhenBlack, colorWhenWhite));
                        }

                    }
                }
                DestroyImmediate(blacktex);

                // The finally block frees whitetex even if the write throws; blacktex was already
                // freed above.
                try
                {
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

                // The intermediate captures are deleted so only the composite is left to move.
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
                save_screenshot_stage = 10;

            }
        }


        if (save_screenshot_stage == 3)
        {
            save_screenshot_stage = 4;
        }
        



        // Stage 10 waits for the finished PNG in persistentDataPath, reports success, then moves
        // it to the destination. If the destination already holds a file with that name, the move
        // is skipped and the PNG stays in persistentDataPath.
        if (save_screenshot_stage == 10)
        {
            if (File.Exists(screenshot_source_find_path + screenshot_filename + ".png") == true)
            {
                save_screenshot_stage = 0;



                // Thumbnail saves return to edit mode and select 0, then 9, instead of going back
                // to the draw scene.
                if (savingThumbnail == true)
                {
                    savingThumbnail = false;
                    GameLoop.persistant.activate_edit_mode_buttons();
                    GameLoop.persistant.UpdateCurrentSelectionTo(0);
                    GameLoop.persistant.UpdateCurrentSelectionTo(9);
                    GameLoop.persistant.display_information_notification_message("Thumbnail Saved!");
                }
                else
                {
                    GameLoop.persistant.gridControl.initialize_drawscene();
                    GameLoop.persistant.display_information_notification_message("Screenshot Saved!");
                }

                if (!File.Exists(screenshot_save_location + screenshot_filename + ".png"))
                {
                    File.Move(screenshot_source_find_path + screenshot_filename + ".png", screenshot_save_location + screenshot_filename + ".png");
                }
            }
            else
            {
                // Stage 10 keeps its own 5-second limit with a location message and does not reset
                // the background.
                screenshot_fail_timer += Time.deltaTime;

                if (screenshot_fail_timer > 5)
                {
                    save_screenshot_stage = 0;
                    GameLoop.persistant.gridControl.initialize_drawscene();
                    GameLoop.persistant.display_information_notification_message("Screenshot Location Failed...");
                }
            }
        }
    }


    /// <summary>
    /// Disables buttons and sets the screenshot flag, waits until the frame has been drawn with the
    /// new background, then hands ss_name, an absolute path under persistentDataPath, to
    /// ScreenCapture; a multiplier of 2 writes twice the screen size.
    /// </summary>
    IEnumerator TakeScreenShotAtEndOfFrame(string ss_name, int ss_sizemultiplier)
    {

        GameLoop.persistant.deactivate_all_buttons();
        
        GameLoop.taking_a_screenshot = true;
        
        GameLoop.persistant.EnableOrDisableModelRenderers();

        
        yield return new WaitForEndOfFrame();

        ScreenCapture.CaptureScreenshot(ss_name, ss_sizemultiplier);

        GameLoop.taking_a_screenshot = false;

    }


    /// <summary>
    /// Adds this frame's Time.deltaTime and gives up after more than 5 seconds in the current
    /// stage. It also restores the user's background, which stages 1 and 2 leave black or white.
    /// </summary>
    public void count_screenshot_failure(string str)
    {
        screenshot_fail_timer += Time.deltaTime;

        if (screenshot_fail_timer > 5)
        {
            save_screenshot_stage = 0;
            GameLoop.persistant.gridControl.initialize_drawscene();
            GameLoop.persistant.display_information_notification_message("Screenshot Save Failed... " + str);
            GameLoop.persistant.backgroundControl.ApplyBackgroundSettings();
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
    /// Example for a half-transparent white pixel: black-shot r 0.5 and white-shot r 1.0 give alpha
    /// 1 + 0.5 − 1.0 = 0.5 and color 0.5 / 0.5 = 1.0, so pure white at half opacity. Only red sets
    /// alpha.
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
