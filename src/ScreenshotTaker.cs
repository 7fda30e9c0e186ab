/*
 * Coordinates the screenshot menu and forwards each request to a platform helper (Android, iOS or
 * PC) found on the same GameObject. SetReferences must run first: it copies the platform from
 * GlobalInfo and fetches only the matching helper, and every later button and update method calls
 * into that helper. OpenScreenshotPanel resets transparency and size, builds a timestamped file
 * name and reads the saved location from PlayerPrefs. The size, transparency and location buttons
 * then change that shared state and ask the helper to redraw, and ButtonScreenshotConfirm hands
 * the file name to the helper's existence check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenshotTaker : MonoBehaviour
{
    public GameObject prefabSaveLocationButton;

    private string screenshot_filename;

    /// <summary>
    /// Flipped by ButtonTransparencyToggle and reset to false each time the panel opens.
    /// </summary>
    public bool screenshot_transparency_toggle = false;

    /// <summary>
    /// Kept between 1 and 2 by the size buttons; the offered size is this value times the screen
    /// size on each axis.
    /// </summary>
    public int screenshot_size_multiplier;

    /// <summary>
    /// The chosen save location. It is loaded from the PlayerPrefs key ss_save_location when the
    /// panel opens, set by the location buttons, and passed to the platform helper.
    /// </summary>
    private int screenshot_save_location_index = 0;

    public int currentSelectedSaveLocation = 0;

    public string screenshot_size_text;

    private string screenshot_source_save_path;
    private string screenshot_source_find_path;
    private string screenshot_save_location;

    private ScreenshotAndroid screenshotAndroid;
    private ScreenshotPC screenshotPC;
    private ScreenshotIOS screenshotIOS;

    /// <summary>
    /// Copy of GlobalInfo.currentPlatform taken in SetReferences; it decides which helper field is
    /// set and which helper receives every forwarded call.
    /// </summary>
    private int currentPlatform;

    /// <summary>
    /// Fetches only the helper that matches the platform and hands it this object's
    /// ScreenshotTaker, so the other two helper fields stay null.
    /// </summary>
    public void SetReferences(GridControl grid)
    {
        currentPlatform = GlobalInfo.currentPlatform;

        if(currentPlatform == GlobalInfo.PLATFORM_ANDROID)
        {
            screenshotAndroid = gameObject.GetComponent<ScreenshotAndroid>();
            screenshotAndroid.SetReferences(gameObject.GetComponent<ScreenshotTaker>());
        }

        if (currentPlatform == GlobalInfo.PLATFORM_IOS)
        {
            screenshotIOS = gameObject.GetComponent<ScreenshotIOS>();
            screenshotIOS.SetReferences(gameObject.GetComponent<ScreenshotTaker>());
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_PC)
        {
            screenshotPC = gameObject.GetComponent<ScreenshotPC>();
            screenshotPC.SetReferences(gameObject.GetComponent<ScreenshotTaker>());
        }
    }

    public void ButtonRefreshGallery()
    {
    }

    public void ButtonScreenshotConfirm()
    {
        check_screenshot_file_exists();
    }

    public void ButtonScreenshotBack()
    {
        //open the default menu
        GameLoop.persistant.activate_draw_mode_buttons();
    }

    public void ButtonScreenshotSizeMore()
    {
        // Increment then clamp, so pressing at the cap leaves 2. On a 1920x1080 screen, 1 becomes
        // 2 and the text reads Size: 3840x2160.
        ++screenshot_size_multiplier;

        if (screenshot_size_multiplier > 2)
            screenshot_size_multiplier = 2;

        screenshot_size_text = "Size: " + screenshot_size_multiplier * Screen.width + "x" + screenshot_size_multiplier * Screen.height;
        UpdateScreenshotSizeGUI();
    }

    public void ButtonScreenshotSizeLess()
    {
        // Decrement then clamp at 1. From 2 on a 1920x1080 screen, the text returns to Size:
        // 1920x1080.
        --screenshot_size_multiplier;

        if (screenshot_size_multiplier < 1)
            screenshot_size_multiplier = 1;

        screenshot_size_text = "Size: " + screenshot_size_multiplier * Screen.width + "x" + screenshot_size_multiplier * Screen.height;
        UpdateScreenshotSizeGUI();
    }

    public void ButtonTransparencyToggle()
    {
        screenshot_transparency_toggle = !screenshot_transparency_toggle;

        if (currentPlatform == GlobalInfo.PLATFORM_ANDROID)
        {
            screenshotAndroid.UpdateScreenshotTransparencyGUI();
        }

        if (currentPlatform == GlobalInfo.PLATFORM_IOS)
        {
            screenshotIOS.UpdateScreenshotTransparencyGUI();
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_PC)
        {
            screenshotPC.UpdateScreenshotTransparencyGUI();
        }
    }

    /// <summary>
    /// Stores the tapped location index (SelectLocation passes its own ID) and forwards it to the
    /// helper; nothing is written to PlayerPrefs here.
    /// </summary>
    public void ButtonScreenshotSaveLocation(int button)
    {
        screenshot_save_location_index = button;

        if (currentPlatform == GlobalInfo.PLATFORM_ANDROID)
        {
            screenshotAndroid.UpdateScreenshotLocationSelection(screenshot_save_location_index);
        }

        if (currentPlatform == GlobalInfo.PLATFORM_IOS)
        {
            screenshotIOS.UpdateScreenshotLocationSelection(screenshot_save_location_index);
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_PC)
        {
            screenshotPC.UpdateScreenshotLocationSelection(screenshot_save_location_index);
        }
    }

    public void SetButtonSelected(GameObject _button, bool _selected)
    {
        // Needs a SelectLocation component on the button, which swaps the button between the
        // active and normal colors.
        _button.GetComponent<SelectLocation>().Selected(_selected);
    }
    public void UpdateScreenshotSizeGUI()
    {
        if (currentPlatform == GlobalInfo.PLATFORM_ANDROID)
        {
            screenshotAndroid.UpdateScreenshotSizeGUI();
        }

        if (currentPlatform == GlobalInfo.PLATFORM_IOS)
        {
            screenshotIOS.UpdateScreenshotSizeGUI();
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_PC)
        {
            screenshotPC.UpdateScreenshotSizeGUI();
        }
    }

    public void OpenScreenshotPanel()
    {
        GameLoop.persistant.deactivate_all_buttons();
        GameLoop.persistant.ChangeCurrentGameState(28);

        //get timestamp for name
        screenshot_filename = GlobalInfo.mannequinSlug + System.DateTime.Now.ToString("_yyyy-MM-dd_") + System.DateTime.Now.ToString("hh-mm-ss");

        // Each opening resets transparency to off and size to 1x. The file name set just above is
        // the mannequin slug, then _yyyy-MM-dd_, then hh-mm-ss, taken from two separate
        // DateTime.Now calls.
        screenshot_transparency_toggle = false;
        screenshot_size_multiplier = 1;
        screenshot_size_text = "Size: " + screenshot_size_multiplier * Screen.width + "x" + screenshot_size_multiplier * Screen.height;

        // The shared save panel opens first, then only the sub-panel for the current platform.
        GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.pnl_SaveScreenshot);

        if (currentPlatform == GlobalInfo.PLATFORM_ANDROID)
        {
            GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.pnl_ssAndroid);
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_IOS)
        {
            GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.pnl_ssIOS);
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_PC)
        {
            GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.pnl_ssPC);
        }

        // Falls back to the GALLERY enum value when no location was saved before; this index then
        // drives UpdateOpenScreenshotMenu.
        screenshot_save_location_index = PlayerPrefs.GetInt("ss_save_location", (int)GlobalInfo.ScreenshotSaveLocation.GALLERY);

        UpdateOpenScreenshotMenu();
    }

    public void UpdateOpenScreenshotMenu()
    {
        if (currentPlatform == GlobalInfo.PLATFORM_ANDROID)
        {
            screenshotAndroid.UpdateOpenScreenshotMenu(screenshot_save_location_index);
        }

        if (currentPlatform == GlobalInfo.PLATFORM_IOS)
        {
            screenshotIOS.UpdateOpenScreenshotMenu(screenshot_save_location_index);
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_PC)
        {
            screenshotPC.UpdateOpenScreenshotMenu(screenshot_save_location_index);
        }
    }

    /// <summary>
    /// Requires the PC helper, which SetReferences fetches only when the platform is PC.
    /// </summary>
    public void SaveMannequinThumbnail()
    {
        screenshotPC.SaveMannequinThumbnail();
    }

    public void SaveSkinThumbnail()
    {
        screenshotPC.SaveSkinThumbnail();
    }

    /// <summary>
    /// Coroutine. It raises GameLoop.taking_a_screenshot and hides all buttons, yields
    /// WaitForEndOfFrame so the current frame finishes rendering, then clears the flag and restores
    /// the edit-mode buttons.
    /// </summary>
    IEnumerator TakeThumbnailatendofframe(string ss_name)
    {
        GameLoop.persistant.deactivate_all_buttons();
        GameLoop.taking_a_screenshot = true;
        yield return new WaitForEndOfFrame();

        GameLoop.taking_a_screenshot = false;

        GameLoop.persistant.activate_edit_mode_buttons();
    }

    /// <summary>
    /// Restores the draw-mode buttons, re-enables the grid through enable_after_screenshot and
    /// clears the screenshot flag.
    /// </summary>
    public void screenshot_captured_reactivate_buttons()
    {
        GameLoop.persistant.activate_draw_mode_buttons();
        GameLoop.persistant.gridControl.enable_after_screenshot();
        GameLoop.taking_a_screenshot = false;
    }

    /// <summary>
    /// Passes the name built in OpenScreenshotPanel, so the panel must have been opened first;
    /// otherwise the field is still null.
    /// </summary>
    public void check_screenshot_file_exists()
    {
        if (currentPlatform == GlobalInfo.PLATFORM_ANDROID)
        {
            screenshotAndroid.check_screenshot_file_exists(screenshot_filename);
        }

        if (currentPlatform == GlobalInfo.PLATFORM_IOS)
        {
            screenshotIOS.check_screenshot_file_exists(screenshot_filename);
        }

        else if (currentPlatform == GlobalInfo.PLATFORM_PC)
        {
            screenshotPC.check_screenshot_file_exists(screenshot_filename);
        }
    }
}
