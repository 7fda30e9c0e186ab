/*
 * Drives a step-by-step in-app tutorial as a chain of lessons, each showing one hint panel, a
 * lesson text and a gesture goal. Other code reports the user's input through TutorialStateUpdate
 * and calls tutorial_change_on_mouse_release when the pointer is released. When the current goal
 * is met, tutorial_mission_success picks the next lesson, skipping some lessons based on
 * GlobalInfo flags and the selected mannequin's skins. It then calls update_current_tutorial_state
 * to redraw the panels. All progress lives in static fields, so every instance and caller shares
 * one tutorial position. Ending or closing the tutorial clears tutorial_is_on and stores 0 under
 * the "tutorial_is_on" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// The panel and label fields are per instance, but the lesson and progress fields are static. Any
/// code reading Tutorial.tutorial_state sees the lesson the last redraw set up.
/// </summary>
public class Tutorial : MonoBehaviour
{
    /// <summary>
    /// Only an active tutorial lets TutorialStateUpdate count input. This class never sets the flag
    /// to true; it only clears it, both in the default case and in user_clicked_close_tutorial.
    /// </summary>
    public static bool tutorial_is_on = false;
    /// <summary>
    /// Holds one of the TutorialState_ constants. Their numbers do not give the lesson order; each
    /// switch case names its successor through tutorial_next.
    /// </summary>
    public static int tutorial_state = 0; // determines the currently active tutorial lesson
    /// <summary>
    /// Running total of absolute slide deltas for the current lesson. It is zeroed on every redraw,
    /// and a slide goal counts as met once it passes 1 at pointer release.
    /// </summary>
    public static float tutorial_float_progress = 0;
    /// <summary>
    /// Counts whole input events even though it is declared float. The else branch of
    /// tutorial_change_on_mouse_release compares it with the tap count in tutorial_mission.
    /// </summary>
    public static float tutorial_int_progress = 0;
    /// <summary>
    /// Values below mission_tap pick a slide direction; values of 1 or more are the number of
    /// counted events required. The starting value of 5 stays in force until a redraw assigns a
    /// lesson's goal.
    /// </summary>
    public static int tutorial_mission = 5; // check tutorial_change_on_mouse_release for how these are used
    /// <summary>
    /// Lesson that a met goal leads to. Every switch case overwrites it, and
    /// tutorial_mission_success may redirect it before it becomes tutorial_state.
    /// </summary>
    public static int tutorial_next = Tutorial.TutorialState_camera_rotate;

    /// <summary>
    /// The slide goals are negative so that the tutorial_mission &gt;= mission_tap test in
    /// TutorialStateUpdate never counts taps for them.
    /// </summary>
    public const int mission_updown = -3;
    public const int mission_tap = 1;
    public const int mission_alldirections = -2;
    public const int mission_leftright = -1;

    /// <summary>
    /// Lesson ids. A value with no case in the switch of update_current_tutorial_state, such as
    /// this one, limb_Select or end_close_and_save, lands in the default case and ends the
    /// tutorial.
    /// </summary>
    public const int TutorialState_begin = 0;
    /// <summary>
    /// First lesson shown. Both TutorialInitialize and the default case reset tutorial_state to
    /// this value.
    /// </summary>
    public const int TutorialState_DoubleTapSelect = 55;
    public const int TutorialState_camera_rotate = 1;
    public const int TutorialState_camera_distance = 3;
    public const int TutorialState_camera_zoom = 4;
    public const int TutorialState_camera_angle = 6;
    public const int TutorialState_show_OpenJointMenu = 7;
    public const int TutorialState_show_SelectJointOption = 38;
    public const int TutorialState_limb_Select = 8;
    public const int TutorialState_limb_Universal = 9;
    public const int TutorialState_limb_AlignedAxis = 112;
    public const int TutorialState_limb_HorizontalAxis = 10;
    public const int TutorialState_limb_VerticalAxis = 30;
    public const int TutorialState_limb_OpenAdvancedOptions = 110;
    public const int TutorialState_limb_AdjustScale = 113;
    public const int TutorialState_limb_AdjustPosition = 143;
    public const int TutorialState_limb_CloseAdvancedOptions = 111;
    public const int TutorialState_appearance_body = 46;
    public const int TutorialState_appearance_body_rotate = 50;
    public const int TutorialState_appearance_body_scale = 121;
    public const int TutorialState_appearance_body_flip = 122;
    public const int TutorialState_limb_Deselect = 11;
    public const int TutorialState_light_select = 12;
    public const int TutorialState_light_brightness = 13;
    public const int TutorialState_light_rotate = 14;
    public const int TutorialState_light_color = 15;
    public const int TutorialState_light_sliders = 16;
    public const int TutorialState_light_new_or_revert = 17;
    public const int TutorialState_animation_menu = 18;
    public const int TutorialState_animation_select = 19;
    public const int TutorialState_animation_speed = 20;
    public const int TutorialState_animation_playpause = 21;
    public const int TutorialState_animation_frame = 22;
    public const int TutorialState_animation_ok_or_cancel = 23;
    public const int TutorialState_adjustable_features = 33;
    public const int TutorialState_adjustable_features_adjust = 35;
    public const int TutorialState_adjustable_features_done = 34;
    public const int TutorialState_appearance_skin = 24;
    public const int TutorialState_appearance_background = 26;
    // platform and water
    public const int TutorialState_appearance_OpenPlatformMenu = 25;
    public const int TutorialState_appearance_PlatformRotate = 39;
    public const int TutorialState_appearance_PlatformAngle = 42;
    public const int TutorialState_appearance_platform_water_activate = 43;
    public const int TutorialState_appearance_platform_water_height = 44;
    public const int TutorialState_appearance_platform_water_deactivate = 45;
    public const int TutorialState_appearance_grid = 27;
    public const int TutorialState_appearance_nogrid = 28;
    public const int TutorialState_drawedit = 29;
    public const int TutorialState_finished = 66;
    /// <summary>
    /// Successor of the finished lesson. It has no case of its own, so reaching it runs the default
    /// branch, which turns the tutorial off.
    /// </summary>
    public const int TutorialState_end_close_and_save = 100;
    /// <summary>
    /// UI references are set through the Unity inspector. TutorialInitialize and CloseTutorial
    /// dereference every one of them, so an unassigned field stops those methods with a
    /// NullReferenceException.
    /// </summary>
    public Button btn_tutorial_close;
    public Button btn_tutorial_next;
    public GameObject img_tutorial_lesson_background;
    public GameObject pnl_tutorial_beginning;
    /// <summary>
    /// Only the DoubleTapSelect case ("Next") and the finished case ("Done") write this label, and
    /// every other lesson keeps whatever text it last had.
    /// </summary>
    public Text lbl_tutorial_next;
    public Text lbl_tutorial_lesson;
    public GameObject pnl_tutorial_camera_rotate;
    public GameObject pnl_tutorial_camera_distance;
    public GameObject pnl_tutorial_camera_zoom;
    public GameObject pnl_tutorial_camera_angle;
    //lighting
    public GameObject pnl_tutorial_select_light;
    public GameObject pnl_tutorial_light_brightness;
    public GameObject pnl_tutorial_light_rotate;
    public GameObject pnl_tutorial_light_color;
    public GameObject pnl_tutorial_light_slider;
    public GameObject pnl_tutorial_light_new_or_revert;
    public GameObject pnl_tutorial_show_joints;
    public GameObject pnl_tutorial_show_joints2;
    //limb
    public GameObject pnl_tutorial_limb_VerticalAxis;
    public GameObject pnl_tutorial_limb_Universal; 
    public GameObject pnl_tutorial_limb_AlignedAxis;
    public GameObject pnl_tutorial_limb_HorizontalAxis;
    public GameObject pnl_tutorial_limb_Scale;
    public GameObject pnl_tutorial_limb_Position;
    public GameObject pnl_tutorial_limb_OpenAdvancedOptions;
    public GameObject pnl_tutorial_limb_CloseAdvancedOptions;
    //appearance
    public GameObject pnl_tutorial_appearance_body;
    public GameObject pnl_tutorial_appearance_body_rotate;
    public GameObject pnl_tutorial_appearance_body_scale;
    public GameObject pnl_tutorial_appearance_body_flip;
    public GameObject pnl_tutorial_Deselect;
    //animation
    public GameObject pnl_tutorial_animation_menu;
    public GameObject pnl_tutorial_animation_select;
    public GameObject pnl_tutorial_animation_frame;
    public GameObject pnl_tutorial_animation_playpause;
    public GameObject pnl_tutorial_animation_speed;
    public GameObject pnl_tutorial_animation_ok_or_cancel;
    //adjustable features
    public GameObject pnl_tutorial_adjustable_features;
    public GameObject pnl_tutorial_adjustable_features_adjust;
    public GameObject pnl_tutorial_adjustable_features_done;
    //appearance
    public GameObject pnl_tutorial_appearance_skin;
    public GameObject pnl_tutorial_appearance_background;
    public GameObject pnl_tutorial_appearance_platform;
    public GameObject pnl_tutorial_appearance_platform_rotate;
    public GameObject pnl_tutorial_appearance_platform_angle;
    public GameObject pnl_tutorial_appearance_water_activate;
    public GameObject pnl_tutorial_appearance_water_height;
    public GameObject pnl_tutorial_appearance_water_deactivate;

    public GameObject pnl_tutorial_appearance_grid;
    public GameObject pnl_tutorial_appearance_nogrid;
    public GameObject pnl_tutorial_drawedit;
    public GameObject pnl_tutorial_finished;

    /// <summary>
    /// These gesture hints are appended to lesson texts. The leading blank lines put the hint two
    /// lines below the instruction.
    /// </summary>
    public const string LEFTRIGHT = "\n\nTap and slide Left or Right.";
    public const string UPDOWN = "\n\nTap and slide Up or Down.";
    public const string ALLDIR = "\n\nTap and slide in Any Direction.";

    private ModelSkins modelSkins;
    /// <summary>
    /// Layout markers for the lesson background. tutorial_position copies only their localPosition
    /// and RectTransform sizeDelta, so each marker needs a RectTransform.
    /// </summary>
    public GameObject obj_tutorial_location_1;
    public GameObject obj_tutorial_location_2;
    public GameObject obj_tutorial_location_3;

    /// <summary>
    /// Rewinds the lesson to the start and restores the unit scale of every tutorial UI element. It
    /// shows nothing itself; the first lesson appears only when update_current_tutorial_state runs.
    /// </summary>
    public void TutorialInitialize()
    {
        // Any lesson the user was on is discarded here. tutorial_mission and tutorial_next keep
        // their old values until the next redraw sets them for this lesson.
        tutorial_state = TutorialState_DoubleTapSelect;

        // using this to set scale back to original values if i open this in the editor and accidentally move things
            btn_tutorial_close.transform.localScale = new Vector3(1,1,1);
            btn_tutorial_next.transform.localScale = new Vector3(1, 1, 1);
            img_tutorial_lesson_background.transform.localScale = new Vector3(1, 1, 1);
            obj_tutorial_location_1.transform.localScale = new Vector3(1, 1, 1);
            obj_tutorial_location_2.transform.localScale = new Vector3(1, 1, 1);
            obj_tutorial_location_3.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_beginning.transform.localScale = new Vector3(1, 1, 1);
            lbl_tutorial_next.transform.localScale = new Vector3(1, 1, 1);
            lbl_tutorial_lesson.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_camera_rotate.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_camera_distance.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_camera_zoom.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_camera_angle.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_select_light.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_light_brightness.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_light_rotate.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_light_color.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_light_slider.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_light_new_or_revert.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_show_joints.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_show_joints2.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_VerticalAxis.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_Universal.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_AlignedAxis.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_HorizontalAxis.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_OpenAdvancedOptions.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_Scale.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_Position.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_limb_CloseAdvancedOptions.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_body.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_body_rotate.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_body_scale.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_body_flip.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_Deselect.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_animation_menu.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_animation_select.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_animation_frame.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_animation_playpause.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_animation_speed.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_animation_ok_or_cancel.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_adjustable_features.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_adjustable_features_adjust.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_adjustable_features_done.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_skin.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_background.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_platform.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_platform_rotate.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_platform_angle.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_water_activate.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_water_height.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_water_deactivate.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_grid.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_appearance_nogrid.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_drawedit.transform.localScale = new Vector3(1, 1, 1);
            pnl_tutorial_finished.transform.localScale = new Vector3(1, 1, 1);



    }

    /// <summary>
    /// This and the three helpers below only toggle the active state of the given object.
    /// CloseTutorial and update_current_tutorial_state use them for every panel and button.
    /// </summary>
    public void CloseMenu(GameObject obj)
    {
        obj.SetActive(false);
    }

    public void CloseButton(Button _button)
    {
        _button.gameObject.SetActive(false);
    }

    public void OpenMenu(GameObject obj)
    {
        obj.SetActive(true);
    }
    public void OpenButton(Button _button)
    {
        _button.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the lesson background, both buttons and every lesson panel, but leaves GuiManager's
    /// pnl_tutorial container and all static state untouched. update_current_tutorial_state calls
    /// it first, so that only one lesson panel is visible at a time.
    /// </summary>
    public void CloseTutorial()
    {
        CloseMenu(pnl_tutorial_beginning);
        CloseMenu(img_tutorial_lesson_background);

        CloseButton(btn_tutorial_close);
        CloseButton(btn_tutorial_next);

        CloseMenu(pnl_tutorial_camera_rotate);
        CloseMenu(pnl_tutorial_camera_distance);
        CloseMenu(pnl_tutorial_camera_zoom);
        CloseMenu(pnl_tutorial_camera_angle);

        CloseMenu(pnl_tutorial_select_light);

        CloseMenu(pnl_tutorial_light_brightness);
        CloseMenu(pnl_tutorial_light_rotate);
        CloseMenu(pnl_tutorial_light_color);
        CloseMenu(pnl_tutorial_light_slider);
        CloseMenu(pnl_tutorial_light_new_or_revert);

        CloseMenu(pnl_tutorial_show_joints);
        CloseMenu(pnl_tutorial_show_joints2);

        CloseMenu(pnl_tutorial_limb_VerticalAxis);
        CloseMenu(pnl_tutorial_limb_Universal);
        CloseMenu(pnl_tutorial_limb_AlignedAxis);
        CloseMenu(pnl_tutorial_limb_HorizontalAxis);
        CloseMenu(pnl_tutorial_limb_OpenAdvancedOptions);
        CloseMenu(pnl_tutorial_limb_Scale);
        CloseMenu(pnl_tutorial_limb_Position);
        CloseMenu(pnl_tutorial_limb_CloseAdvancedOptions);

        CloseMenu(pnl_tutorial_appearance_body);
        CloseMenu(pnl_tutorial_appearance_body_rotate);
        CloseMenu(pnl_tutorial_appearance_body_scale);
        CloseMenu(pnl_tutorial_appearance_body_flip);

        CloseMenu(pnl_tutorial_Deselect);

        CloseMenu(pnl_tutorial_animation_menu);
        CloseMenu(pnl_tutorial_animation_select);
        CloseMenu(pnl_tutorial_animation_frame);
        CloseMenu(pnl_tutorial_animation_playpause);
        CloseMenu(pnl_tutorial_animation_speed);
        CloseMenu(pnl_tutorial_animation_ok_or_cancel);

        CloseMenu(pnl_tutorial_adjustable_features);
        CloseMenu(pnl_tutorial_adjustable_features_adjust);
        CloseMenu(pnl_tutorial_adjustable_features_done);

        CloseMenu(pnl_tutorial_appearance_skin);
        CloseMenu(pnl_tutorial_appearance_background);
        CloseMenu(pnl_tutorial_appearance_platform);

        CloseMenu(pnl_tutorial_appearance_platform_rotate);
        CloseMenu(pnl_tutorial_appearance_platform_angle);
        CloseMenu(pnl_tutorial_appearance_water_activate);
        CloseMenu(pnl_tutorial_appearance_water_height);
        CloseMenu(pnl_tutorial_appearance_water_deactivate);

        CloseMenu(pnl_tutorial_appearance_body);
        CloseMenu(pnl_tutorial_appearance_body_rotate);

        CloseMenu(pnl_tutorial_appearance_grid);
        CloseMenu(pnl_tutorial_appearance_nogrid);
        CloseMenu(pnl_tutorial_drawedit);
        CloseMenu(pnl_tutorial_finished);

    }
    /// <summary>
    /// Redraws the tutorial for the lesson in tutorial_state: it clears all panels, resets
    /// progress, then opens the chosen lesson's panel and sets its text, goal and successor. Each
    /// case in the switch follows the same pattern, and the tutorial_next values form the lesson
    /// order.
    /// </summary>
    public void update_current_tutorial_state()
    {

        // While a screenshot is being taken, the outer tutorial container is not reopened, but the
        // lesson contents below are still rebuilt.
        if (GameLoop.taking_a_screenshot == false)
        {
            GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.pnl_tutorial);
        }

        // Closing everything before opening the new panel keeps the previous lesson's panel from
        // staying visible. Zeroing both counters makes each lesson's goal start from nothing.
        CloseTutorial();
        tutorial_int_progress = 0;
        tutorial_float_progress = 0;


        // The background and both buttons are shown for every lesson, including the default case,
        // which then closes the outer container.
        OpenMenu(img_tutorial_lesson_background);
        OpenButton(btn_tutorial_close);
        OpenButton(btn_tutorial_next);
        switch (tutorial_state)
        {
            // Resets the button label to "Next" after a run that reached the finished lesson and
            // changed it to "Done".
            case Tutorial.TutorialState_DoubleTapSelect:
                lbl_tutorial_next.text = "Next";
                // tutorial_position is called only in some cases. A lesson that skips it, such as
                // AlignedAxis below, keeps the background where the previous lesson placed it.
                tutorial_position(1);
                tutorial_lesson_set("New! \nDouble-Tap any joint to select multiple joints!\n\nTry it out by double clicking the mannequin!");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_limb_Universal;
                break;

            case Tutorial.TutorialState_limb_Universal:
                OpenMenu(pnl_tutorial_limb_Universal);
                tutorial_position(1);
                tutorial_lesson_set("Adjust the angle, lever, distance of limbs." + ALLDIR);
                tutorial_mission = mission_alldirections;
                tutorial_next = Tutorial.TutorialState_limb_AlignedAxis;
                break;

            // Lessons from here through CloseAdvancedOptions do not reposition the background, so
            // they reuse location 1 set by Universal.
            case Tutorial.TutorialState_limb_AlignedAxis:
                OpenMenu(pnl_tutorial_limb_AlignedAxis);
                tutorial_lesson_set("Select a joint and rotate on it's Aligned Axis." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_limb_HorizontalAxis;
                break;

            case Tutorial.TutorialState_limb_HorizontalAxis:
                OpenMenu(pnl_tutorial_limb_HorizontalAxis);
                tutorial_lesson_set("Select a joint and rotate on it's Horizontal Axis." + UPDOWN);
                tutorial_mission = mission_updown;
                tutorial_next = Tutorial.TutorialState_limb_VerticalAxis;
                break;

            case Tutorial.TutorialState_limb_VerticalAxis:
                OpenMenu(pnl_tutorial_limb_VerticalAxis);
                tutorial_lesson_set("Select a joint and rotate on it's Vertical Axis." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_limb_OpenAdvancedOptions;
                break;

            case Tutorial.TutorialState_limb_OpenAdvancedOptions:
                OpenMenu(pnl_tutorial_limb_OpenAdvancedOptions);
                tutorial_lesson_set("New Features!\n\nSelect a joint and open Advanced Options to adjust size and position of joints.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_limb_AdjustScale;
                break;

            case Tutorial.TutorialState_limb_AdjustScale:
                OpenMenu(pnl_tutorial_limb_Scale);
                tutorial_lesson_set("Select a joint and adjust it's size." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_limb_AdjustPosition;
                break;

            case Tutorial.TutorialState_limb_AdjustPosition:
                OpenMenu(pnl_tutorial_limb_Position);
                tutorial_lesson_set("Select a joint and adjust it's position." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_limb_CloseAdvancedOptions;
                break;

            case Tutorial.TutorialState_limb_CloseAdvancedOptions:
                OpenMenu(pnl_tutorial_limb_CloseAdvancedOptions);
                tutorial_lesson_set("You can make some crazy looking things here! Minimize the menu to see more.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_show_OpenJointMenu;
                break;

            // The joint menu lessons follow the advanced options lessons in the chain and lead on
            // to the body lessons.
            case Tutorial.TutorialState_show_OpenJointMenu:
                OpenMenu(pnl_tutorial_show_joints);
                tutorial_position(1);
                tutorial_lesson_set("Select a joint and open Joint Options menu to control what selectable joints are shown. ");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_show_SelectJointOption;
                break;

            case Tutorial.TutorialState_show_SelectJointOption:
                OpenMenu(pnl_tutorial_show_joints2);
                tutorial_position(1);
                tutorial_lesson_set("Choose to show or not show any joint state. ");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_body;
                break;

            // MODEL ACTIONS
            case Tutorial.TutorialState_appearance_body:
                OpenMenu(pnl_tutorial_appearance_body);
                tutorial_lesson_set("Select the mannequin body. ");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_body_rotate;
                break;
            case Tutorial.TutorialState_appearance_body_rotate:
                OpenMenu(pnl_tutorial_appearance_body_rotate);
                tutorial_lesson_set("Easily turn the subject on the platform, this rotation will be linked to the platform angle!" + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_appearance_body_scale;
                break;
            case Tutorial.TutorialState_appearance_body_scale:
                OpenMenu(pnl_tutorial_appearance_body_scale);
                tutorial_lesson_set("Adjust mannequin size!" + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_appearance_body_flip;
                break;
            // A goal of 2 is not one of the mission constants, so tutorial_change_on_mouse_release
            // sends it to the tap branch. It needs two counted events: progress 0 → 1 → 2, then 2
            // >= 2 succeeds.
            case Tutorial.TutorialState_appearance_body_flip:
                OpenMenu(pnl_tutorial_appearance_body_flip);
                tutorial_lesson_set("Flip the mannequin horizontally.");
                tutorial_mission = 2;
                tutorial_next = Tutorial.TutorialState_limb_Deselect;
                break;

            // This lesson links the model lessons to the camera lessons.
            case Tutorial.TutorialState_limb_Deselect:
                OpenMenu(pnl_tutorial_Deselect);
                tutorial_lesson_set("Tap 'Deselect' to reveal more options.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_camera_rotate;
                break;

            

            //camera
            case Tutorial.TutorialState_camera_rotate:
                // Location 2 stays in effect for the distance and zoom lessons, and the angle
                // lesson moves the background back to location 1.
                OpenMenu(pnl_tutorial_camera_rotate);
                tutorial_position(2);
                tutorial_lesson_set("Move Camera around the mannequin or currently selected joint." + ALLDIR);
                tutorial_mission = mission_alldirections;
                tutorial_next = Tutorial.TutorialState_camera_distance;
                break;

            case Tutorial.TutorialState_camera_distance:
                OpenMenu(pnl_tutorial_camera_distance);
                tutorial_lesson_set("Move Camera forwards and backwards." + UPDOWN);
                tutorial_mission = mission_updown;
                tutorial_next = Tutorial.TutorialState_camera_zoom;
                break;

            case Tutorial.TutorialState_camera_zoom:
                OpenMenu(pnl_tutorial_camera_zoom);
                tutorial_lesson_set("Zoom in and out." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_camera_angle;
                break;

            case Tutorial.TutorialState_camera_angle:
                OpenMenu(pnl_tutorial_camera_angle);
                tutorial_position(1);
                tutorial_lesson_set("Change Camera angle by swiping any empty space." + ALLDIR);
                tutorial_mission = mission_alldirections;
                tutorial_next = Tutorial.TutorialState_light_select;
                break;



            // lighting
            case Tutorial.TutorialState_light_select:
                OpenMenu(pnl_tutorial_select_light);
                tutorial_position(1);
                tutorial_lesson_set("Open Lighting options.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_light_brightness;
                break;

            case Tutorial.TutorialState_light_brightness:
                OpenMenu(pnl_tutorial_light_brightness);
                tutorial_lesson_set("Adjust brightness." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_light_rotate;
                break;
            case Tutorial.TutorialState_light_rotate:
                OpenMenu(pnl_tutorial_light_rotate);
                tutorial_lesson_set("Change the light's angle." + ALLDIR);
                tutorial_mission = mission_alldirections;
                tutorial_next = Tutorial.TutorialState_light_color;
                break;

            case Tutorial.TutorialState_light_color:
                OpenMenu(pnl_tutorial_light_color);
                tutorial_title_set("Open Light Color Options");
                tutorial_lesson_set("Change the light's color. ");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_light_sliders;
                break;
            case Tutorial.TutorialState_light_sliders:
                OpenMenu(pnl_tutorial_light_slider);
                tutorial_position(1);
                tutorial_title_set("Change Light Hue and Saturation");
                tutorial_lesson_set("Adjust color using the sliders. ");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_light_new_or_revert;
                break;
            case Tutorial.TutorialState_light_new_or_revert:
                OpenMenu(pnl_tutorial_light_new_or_revert);
                tutorial_title_set("Save or Revert");
                tutorial_lesson_set("You can now save this color, or revert to your previous color. Click New, or Revert. ");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_animation_menu;
                break;

            //animation
            case Tutorial.TutorialState_animation_menu:
                OpenMenu(pnl_tutorial_animation_menu);
                tutorial_lesson_set("Next is animation! You can animate the model to get a position you want really fast!");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_animation_select;
                break;
            case Tutorial.TutorialState_animation_select:
                OpenMenu(pnl_tutorial_animation_select);
                tutorial_lesson_set("Select an animation from the list.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_animation_speed;
                break;
            case Tutorial.TutorialState_animation_speed:
                OpenMenu(pnl_tutorial_animation_speed);
                tutorial_lesson_set("Alter the speed of the animation by sliding this button left or right." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_animation_playpause;
                break;
            case Tutorial.TutorialState_animation_playpause:
                OpenMenu(pnl_tutorial_animation_playpause);
                tutorial_lesson_set("Use this button to play or pause the animation. Pause the animation to continue!");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_animation_frame;
                break;
            case Tutorial.TutorialState_animation_frame:
                OpenMenu(pnl_tutorial_animation_frame);
                tutorial_lesson_set("Change animation frame by frame." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_animation_ok_or_cancel;
                break;
            // Names skin as the successor, but tutorial_mission_success may switch it to the
            // adjustable features lesson or to the background lesson.
            case Tutorial.TutorialState_animation_ok_or_cancel:
                OpenMenu(pnl_tutorial_animation_ok_or_cancel);
                tutorial_lesson_set("Press OK to continue adjusting from here, \nOr Press Cancel if you want to revert to the position before animating.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_skin;
                break;


            //adjustable features
            case Tutorial.TutorialState_adjustable_features:
                OpenMenu(pnl_tutorial_adjustable_features);
                tutorial_lesson_set("Let's head to Adjustable Features, where we can adjust specific things on the model!");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_adjustable_features_adjust;
                break;
            case Tutorial.TutorialState_adjustable_features_adjust:
                OpenMenu(pnl_tutorial_adjustable_features_adjust);
                tutorial_lesson_set("Adjust any feature by tapping and sliding a button left or right." + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                tutorial_next = Tutorial.TutorialState_adjustable_features_done;
                break;
            // Also names skin as its successor. tutorial_mission_success checks that the current
            // state is this one, so it does not send the user back into adjustable features.
            case Tutorial.TutorialState_adjustable_features_done:
                OpenMenu(pnl_tutorial_adjustable_features_done);
                tutorial_lesson_set("You can quickly reset all to zero by pressing the Reset All button, or continue editing your subject by pressing Done.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_skin;
                break;

            // appearance
            case Tutorial.TutorialState_appearance_skin:
                OpenMenu(pnl_tutorial_appearance_skin);
                tutorial_lesson_set("There are many appearance options. I'll just run you through the list. The first is skin options. You can change the appearance of the model by tapping this button.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_background;
                break;
            case Tutorial.TutorialState_appearance_background:
                OpenMenu(pnl_tutorial_appearance_background);
                tutorial_lesson_set("Change the background options by tapping this button.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_OpenPlatformMenu;
                break;
            // Without platform options, tutorial_mission_success turns this successor into the
            // grid lesson.
            case Tutorial.TutorialState_appearance_OpenPlatformMenu:
                OpenMenu(pnl_tutorial_appearance_platform);
                tutorial_lesson_set("Change the ground or platform options by tapping this button.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_PlatformAngle;
                break;
            // In the chain the angle lesson comes before the rotate lesson, even though the rotate
            // constant has the lower value.
            case Tutorial.TutorialState_appearance_PlatformAngle:
                OpenMenu(pnl_tutorial_appearance_platform_angle);
                tutorial_lesson_set("Adjust the platform angle. Link or unlink mannequins to this movement." + " " + ALLDIR);
                tutorial_mission = mission_alldirections;
                tutorial_next = Tutorial.TutorialState_appearance_PlatformRotate;
                break;
            case Tutorial.TutorialState_appearance_PlatformRotate:
                OpenMenu(pnl_tutorial_appearance_platform_rotate);
                tutorial_lesson_set("Rotate the platform. Link or unlink mannequins to this movement." + " " + LEFTRIGHT);
                tutorial_mission = mission_leftright;
                // Without water, tutorial_mission_success sends the user to the grid lesson
                // instead of this successor.
                tutorial_next = Tutorial.TutorialState_appearance_platform_water_activate;
                break;
            case Tutorial.TutorialState_appearance_platform_water_activate:
                OpenMenu(pnl_tutorial_appearance_water_activate);
                tutorial_lesson_set("Activate water by tapping the water icon.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_platform_water_height;
                break;
            case Tutorial.TutorialState_appearance_platform_water_height:
                OpenMenu(pnl_tutorial_appearance_water_height);
                tutorial_lesson_set("Adjust the water height by sliding this button up and down. Cool!" + UPDOWN);
                tutorial_mission = mission_updown;
                tutorial_next = Tutorial.TutorialState_appearance_platform_water_deactivate;
                break;
            case Tutorial.TutorialState_appearance_platform_water_deactivate:
                OpenMenu(pnl_tutorial_appearance_water_deactivate);
                tutorial_lesson_set("Water can be graphically expensive. It's a good idea to deactivate it til your done adjusting everything else. ");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_grid;
                break;
            case Tutorial.TutorialState_appearance_grid:
                OpenMenu(pnl_tutorial_appearance_grid);
                // The grid lessons use location 2, and the drawedit lesson moves the background
                // back to location 1.
                tutorial_position(2);
                tutorial_lesson_set("Show a grid to help you draw in proportion.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_appearance_nogrid;
                break;
            case Tutorial.TutorialState_appearance_nogrid:
                OpenMenu(pnl_tutorial_appearance_nogrid);
                tutorial_lesson_set("Adjust the size of the grid, or turn the grid off.");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_drawedit;
                break;
            case Tutorial.TutorialState_drawedit:
                OpenMenu(pnl_tutorial_drawedit);
                tutorial_position(1);
                tutorial_lesson_set("Once you are finished adjusting everything and are ready to draw or export a screenshot. Tap the Draw button!");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_finished;
                break;

            // Last visible lesson. Its successor has no case, so meeting this goal ends the
            // tutorial through the default branch.
            case Tutorial.TutorialState_finished:
                OpenMenu(pnl_tutorial_finished);
                lbl_tutorial_next.text = "Done";
                tutorial_lesson_set("Congrats on completing the tutorial! \n\nHave Fun!");
                tutorial_mission = mission_tap;
                tutorial_next = Tutorial.TutorialState_end_close_and_save;
                break;
            // Reached by any tutorial_state without a case. It rewinds to the first lesson, hides
            // the outer container and stores the off flag, so a later start begins again at
            // DoubleTapSelect.
            default:
                tutorial_state = Tutorial.TutorialState_DoubleTapSelect;
                GameLoop.persistant.guiManager.CloseMenu(GameLoop.persistant.guiManager.pnl_tutorial);
                tutorial_is_on = false;
                PlayerPrefs.SetInt("tutorial_is_on", 0);
                PlayerPrefs.Save();
                break;
        }

    }

    public void tutorial_title_set(string str)
    {
    }
    /// <summary>
    /// Replaces the whole lesson label, so each case must pass its full text, including any
    /// appended gesture hint.
    /// </summary>
    public void tutorial_lesson_set(string str)
    {
        lbl_tutorial_lesson.text = str;
    }

    /// <summary>
    /// Called with the lesson id the input belongs to and the pointer deltas. Input counts only
    /// when the tutorial is on and that id matches the current lesson, so gestures made for other
    /// lessons are ignored.
    /// </summary>
    public void TutorialStateUpdate(int state, float xx, float yy)
    {
        if(tutorial_is_on && tutorial_state == state)
        {


            // For tap goals, each call adds one event whatever the deltas are.
            if (tutorial_mission >= mission_tap)
            {
                tutorial_int_progress++;
            }

            // Sign is dropped, so sliding back and forth adds up instead of cancelling out: +0.4
            // then -0.3 gives 0.7, not 0.1.
            if (tutorial_mission == mission_leftright)
            {
                tutorial_float_progress += Mathf.Abs(xx);
            }

            if (tutorial_mission == mission_updown)
            {
                tutorial_float_progress += Mathf.Abs(yy);
            }

            // Both axes add together: deltas of (0.3, -0.4) then (0.2, 0.2) give 0.7 + 0.4 = 1.1,
            // which passes the goal at release.
            if (tutorial_mission == mission_alldirections)
            {
                tutorial_float_progress += Mathf.Abs(xx);
                tutorial_float_progress += Mathf.Abs(yy);
            }

        }
} 

    /// <summary>
    /// Checks the current goal when the pointer is released, so a slide that passes 1 mid-gesture
    /// moves on only after the finger lifts. Slide goals need a total strictly above 1, and tap
    /// goals need a count at least equal to tutorial_mission.
    /// </summary>
    public void tutorial_change_on_mouse_release()
    {
        // The left/right branch calls tutorial_mission_success on GameLoop.persistant, while the
        // other branches call this instance's method directly.
        if (tutorial_mission == mission_leftright)
        {
            if (tutorial_float_progress > 1)
            {
                GameLoop.persistant.tutorial_mission_success();
            }

        }
        else if (tutorial_mission == mission_alldirections)
        {
            if (tutorial_float_progress > 1)
            {
                tutorial_mission_success();
            }
        }
        else if (tutorial_mission == mission_updown)
        {

            if (tutorial_float_progress > 1)
            {
                tutorial_mission_success();
            }

        }
        else
        {
            // Handles mission_tap and any other positive count. With mission_tap, one counted
            // event (1 >= 1) is enough.
            if(tutorial_int_progress >= tutorial_mission)
            {
                tutorial_mission_success();
            }
        }


    }

    /// <summary>
    /// Moves to the next lesson. It redirects tutorial_next past lessons for features that are
    /// absent, then stores it as tutorial_state and redraws. The checks run in this order, so a
    /// redirect to adjustable features keeps the skin check below from firing.
    /// </summary>
    public void tutorial_mission_success()
    {
        // After the animation lessons, adjustable features is inserted before skin when it is in
        // use. The current state test stops the adjustable features done lesson, whose successor
        // is also skin, from looping back.
        if (tutorial_next == Tutorial.TutorialState_appearance_skin)
        {
            if (GlobalInfo.uses_adjustable_features == true && tutorial_state != TutorialState_adjustable_features_done)
                tutorial_next = Tutorial.TutorialState_adjustable_features;
        }

        // If the selected mannequin does not offer skin option 1, the skin lesson is skipped and
        // the background lesson follows. Example: from animation_ok_or_cancel with adjustable
        // features off and that option missing, the user lands on background.
        if(tutorial_next == Tutorial.TutorialState_appearance_skin && GameLoop.persistant.modelData[GameLoop.persistant.selectedMannequin].modelSkins.GetUsesSkinOption(1) == false)
        {
                tutorial_next =  Tutorial.TutorialState_appearance_background;
        }

        // Without platform options, the platform menu lesson and the platform lessons after it are
        // replaced by the grid lesson.
        if (tutorial_next == Tutorial.TutorialState_appearance_OpenPlatformMenu)
        {
            if (GlobalInfo.uses_platform_options == false)
            {
                tutorial_next = Tutorial.TutorialState_appearance_grid;
            }
        }


        // Without water, all three water lessons are skipped together by going to the
        // grid lesson.
        if (tutorial_next == Tutorial.TutorialState_appearance_platform_water_activate)
        {
            if (GlobalInfo.uses_water == false)
            {
                tutorial_next = Tutorial.TutorialState_appearance_grid;
            }
        }

        // Progress counters are not reset here; update_current_tutorial_state zeroes them for the
        // new lesson.
        tutorial_state = tutorial_next; 
        update_current_tutorial_state();
    }

    /// <summary>
    /// Handles the close button. It always turns the tutorial off and hides its container, but it
    /// rewinds only from the finished lesson. Closing any other lesson keeps tutorial_state, so a
    /// later redraw reopens that lesson.
    /// </summary>
    public void user_clicked_close_tutorial()
    {
        if (tutorial_is_on)
        {
            // Moving to TutorialState_begin, which has no case, means a later redraw takes the
            // default branch and starts over at DoubleTapSelect.
            if(tutorial_state == TutorialState_finished)
            {
                tutorial_int_progress ++;
                tutorial_state = TutorialState_begin;
            }
        }
        



        // The off flag is saved right away with PlayerPrefs.Save, so it is on disk even if the app
        // stops soon after.
        tutorial_is_on = false;
        PlayerPrefs.SetInt("tutorial_is_on", 0);
        PlayerPrefs.Save();
        GameLoop.persistant.guiManager.CloseMenu(GameLoop.persistant.guiManager.pnl_tutorial);
    }

    /// <summary>
    /// Moves and resizes the lesson background to match marker 1, 2 or 3. Any other id leaves it
    /// where it is.
    /// </summary>
    public void tutorial_position (int pos_id)
    {
        if (pos_id ==1)
        {

            img_tutorial_lesson_background.transform.localPosition = obj_tutorial_location_1.transform.localPosition;
            img_tutorial_lesson_background.GetComponent<RectTransform>().sizeDelta = obj_tutorial_location_1.GetComponent<RectTransform>().sizeDelta;


        }
        if (pos_id == 2)
        {
            img_tutorial_lesson_background.transform.localPosition = obj_tutorial_location_2.transform.localPosition;
            img_tutorial_lesson_background.GetComponent<RectTransform>().sizeDelta = obj_tutorial_location_2.GetComponent<RectTransform>().sizeDelta;
        }
        if (pos_id == 3)
        {
            img_tutorial_lesson_background.transform.localPosition = obj_tutorial_location_3.transform.localPosition;
            img_tutorial_lesson_background.GetComponent<RectTransform>().sizeDelta = obj_tutorial_location_3.GetComponent<RectTransform>().sizeDelta;
        }

       
    }


}
