/*
 * Drives the Unity interface for posing and editing models. It holds Inspector references to
 * panels, buttons, labels, sliders and images, and shows or hides them as the user moves between
 * edit, draw, animation, adjustable-features, light and platform modes. SetReferences runs the
 * setup chain: tutorial init, InitializeAllButtons, FastAddInitialize,
 * InitializeAllAdjustSelectedButtons and SetButtonIDs. That chain sets elements to unit scale and
 * tags swipe and background buttons with fixed numbers. Several mode switches first close a broad
 * set of controls and then open their own, so which controls end up visible depends on the order
 * of calls. The class also builds platform, background, credit and saved-scene button lists from
 * prefabs, using running counters, and loads or deletes saves through the static SaveLoad list and
 * JPEG thumbnails.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Attached to a scene object as a MonoBehaviour. Nearly all public fields are wired in the
/// Inspector and are used without null checks, so a missing reference throws the first time a
/// method touches it.
/// </summary>
public class GUIManager : MonoBehaviour {

    //MODEL AND BACKGROUND UI
    public GameObject grid_animations_list;
    public GameObject grid_adjustablefeature_list;
    public GameObject grid_skin1_list;
    public GameObject grid_skin2_list;
    public GameObject grid_skin3_list;
    public GameObject grid_platform_list;
    public GameObject grid_background_list;
    /// <summary>
    /// Parent for the saved-scene buttons that CreateLoadStateButtons instantiates, one per save
    /// whose mannequins match the current scene.
    /// </summary>
    public GameObject grid_LoadStateList;
    /// <summary>
    /// Parent transform for background buttons created by AddBackgroundButton.
    /// </summary>
    public GameObject grid_background;
    /// <summary>
    /// Parent transform for every credit entry created by either AddCreditButton overload.
    /// </summary>
    public GameObject grid_CreditButtons;
    /// <summary>
    /// Prefabs instantiated at runtime. Each instance is parented under a grid or panel and then
    /// forced to unit local scale.
    /// </summary>
    public GameObject prefabSkinButton;
    public GameObject prefabAnimationButton;
    public GameObject prefabAdjustableFeatureButton;
    /// <summary>
    /// Instantiated once per matching save. CreateLoadStateButtons expects it to carry an Image and
    /// a ButtonLoadState on the root, and a grandchild (child 0, then its child 0) with an Image
    /// and an AspectRatioFitter.
    /// </summary>
    public GameObject prefabLoadState;
    /// <summary>
    /// Platform button prefab. AddPlatformButton expects a SelectPlatform component on the root and
    /// an Image on child 0 for the thumbnail.
    /// </summary>
    public GameObject prefabPlatformButton;
    /// <summary>
    /// Used by AddBackgroundButton for every background type except 5.
    /// </summary>
    public GameObject prefabBackgroundButton;
    /// <summary>
    /// Used by AddBackgroundButton only when the background type is 5. No thumbnail is loaded into
    /// it from Resources.
    /// </summary>
    public GameObject prefabCustomImageButton;
    /// <summary>
    /// Credit prefab for type 0 entries in the string overload of AddCreditButton, sized 190 high
    /// instead of 100.
    /// </summary>
    public GameObject prefabCreditMannequin;
    /// <summary>
    /// Credit prefab for resource entries. Both AddCreditButton overloads expect child 0 title
    /// Text, child 1 description Text, child 2 holding an Image as its child 0, and child 3
    /// carrying ButtonCredit.
    /// </summary>
    public GameObject prefabCreditResource;

    /// <summary>
    /// Last screen size seen by Update. Start sets both to zero, so the first Update differs from
    /// any real resolution and lays out the screen once.
    /// </summary>
    private int screenWidth;
    private int screenHeight;

    /// <summary>
    /// ID of the load-state button the user picked. It is the display position among matching
    /// saves, from 0 to one less than the number of buttons. SetSelectedLoadState(-1) does not
    /// change it.
    /// </summary>
    private int selectedLoadState;
    /// <summary>
    /// Scratch reference to the most recently instantiated prefab. The Add methods store it in a
    /// list and then work through the list index rather than through this field.
    /// </summary>
    private GameObject tempCreatedPrefab;

    public GameObject img_DeskBackgroundScene;
    public Image sprite_DeskBackgroundScene;



    /// <summary>
    /// Sprites swapped onto the joint-toggle images by UpdateJointPanel: checkmark when a GameLoop
    /// flag is on, x when it is off.
    /// </summary>
    public Sprite sprite_checkmark;
    public Sprite sprite_x;

    /// <summary>
    /// Full-screen container whose top offset UpdateScreenSize changes to leave room above the
    /// interface in portrait mode.
    /// </summary>
    public RectTransform pnl_ScreenAdjustment;

    //OBJECTS
    private List<GameObject> platformButton = new List<GameObject>();

    /// <summary>
    /// Counter for platform buttons, and the index of the next one added. AddPlatformButton indexes
    /// platformButton with it, which works while the list and the counter grow together from zero.
    /// </summary>
    private int platformIndex;

    /// <summary>
    /// Counter and list for background buttons, reset together by InitializeBackground. The list is
    /// public and is read by AddCreditButton to copy thumbnails.
    /// </summary>
    private int backgroundIndex;
    public List<GameObject> backgroundButton;

    private int creditIndex;
    /// <summary>
    /// Credit entries created since InitializeCredits. It stays null until InitializeCredits runs,
    /// so AddCreditButton throws if called first.
    /// </summary>
    private List<GameObject> creditButton;

    private bool savedNewGame;
    /// <summary>
    /// Result of comparing one save's mannequins with the scene's, recomputed for each save inside
    /// CreateLoadStateButtons.
    /// </summary>
    private bool saveIsExactMatch;
    /// <summary>
    /// Scratch state for Convert2Sprite. Each call that finds a thumbnail replaces all three with a
    /// new byte array, a new Texture2D and a new Sprite.
    /// </summary>
    private byte[] bytes;
    private Texture2D texture;
    private Sprite sprite;
    /// <summary>
    /// Position in savedState of the selected button, which DeleteLoadState destroys.
    /// </summary>
    private int selectedSaveIndex;
    /// <summary>
    /// Timestamp of the selected save. It is the key LoadStateGo and DeleteLoadState use to find
    /// the entry in SaveLoad.savedGames.
    /// </summary>
    private string selectedTimeStamp;
    /// <summary>
    /// Set by DisplayAdjustButtonsForLimbs. It is false when exactly one of the three joint kinds
    /// applies and true otherwise, including when none applies.
    /// </summary>
    public bool jointsHaveMultipleTypes;

    public GameObject pnl_tutorial;


    /// <summary>
    /// Sub-menu components. Each is set up by InitializeMenus and hidden through its gameObject in
    /// CloseAllMenus.
    /// </summary>
    [Header("Menus")]
    public UseCoinsMenu Menu_UseCoins;
    public RewardedAdsMenu Menu_RewardedAds;
    public InGamePurchaseMenu Menu_PurchaseMenu;
    public OptionButtons Menu_Options;
    public ShowcaseSkins Menu_ShowcaseSkins;
    public ShowcaseAnimations Menu_ShowcaseAnimations;


    [Header("Top Right Buttons")]

    public GameObject pnl_TopRightButtons;

    /// <summary>
    /// A GameObject rather than a Button, so it is toggled with SetActive or CloseMenu. Edit and
    /// draw modes show it only while AdsMaster reports the user is using coins.
    /// </summary>
    public GameObject btn_UnlockTime;
    public Button btn_WatchRewardedAd;
    public Text btn_WatchRewardedAd_Watch;
    public Text btn_WatchRewardedAd_Ad;

    public Button btn_AdjustableFeatures;

    public Button btn_Animate;
    public Button btn_AnimationMenu_Cancel;

    public Button btn_DrawEdit;
    public Button btn_Options;

    public Text lbl_Animate;
    public Text lbl_DrawEdit;
    public Text lbl_AdjustableFeatures;

    /// <summary>
    /// Text on the unlock-time control. It is set to unit scale in InitializePurchaseMenu along
    /// with the rewarded-ad labels.
    /// </summary>
    public Text lbl_UnlockTime;



    [Header("Purchase Success Menu")]


    public GameObject pnl_PurchaseSuccess;
    /// <summary>
    /// Three description labels inside pnl_PurchaseSuccess, set to unit scale in
    /// InitializePurchaseMenu.
    /// </summary>
    public Text lbl_PurchaseSuccess_DescriptionA;
    public Text lbl_PurchaseSuccess_DescriptionB;
    public Text lbl_PurchaseSuccess_DescriptionC;


   





    /// <summary>
    /// Screenshot panels for each platform. DeactivateAllButtons hides all four, and
    /// InitializeScreenshotPanels sets their parts to unit scale.
    /// </summary>
    [Header("Screenshot Panels")]

    public GameObject pnl_SaveScreenshot;

    public GameObject pnl_ssAndroid;
    public GameObject pnl_ssIOS;
    public GameObject pnl_ssPC;
    public GameObject pnl_ssAndroid_location_buttons;
    public Text lbl_ssAndroid_location;
    public Text lbl_ssAndroid_size;
    public Text lbl_ssAndroid_transparency_toggle;

    

    public Text lbl_ssIOS_transparency_toggle;

    public GameObject pnl_ssPC_location_buttons;
    public Text lbl_ssPC_location;
    public Text lbl_ssPC_size;
    public Text lbl_ssPC_transparency_toggle;


    [Header("Animation")]

    public GameObject pnl_AnimationMenu;

    /// <summary>
    /// Scroll view of the animation list. OpenAnimationMenu restores its vertical position from the
    /// value it is given, where 0 is the bottom and 1 is the top.
    /// </summary>
    public UnityEngine.UI.ScrollRect pnl_AnimationMenu_Grid;

    /// <summary>
    /// Loop toggle, whose on and off images are kept opposite by SetAnimationMenu_LoopOn.
    /// </summary>
    public Button btn_AnimationMenu_LoopOnOff;
    public Image img_AnimationMenu_LoopOn;
    public Image img_AnimationMenu_LoopOff;

    public Button btn_AnimationMenu_Previous;
    public Button btn_AnimationMenu_Next;
    /// <summary>
    /// Play and pause images share one button. SetAnimationMenu_PlayOn shows the pause image while
    /// playing and the play image otherwise.
    /// </summary>
    public Button btn_AnimationMenu_PlayPause;
    public Image img_AnimationMenu_Play;
    public Image img_AnimationMenu_Pause;

    /// <summary>
    /// Swipe control tagged 24 in SetButtonIDs. OpenAnimationMenu labels it "Frame Control".
    /// </summary>
    public Button btn_AnimationMenu_SpeedControl;
    public Text lbl_AnimationMenu_SpeedControl;



    /// <summary>
    /// Adjustable-features panel and reset button, opened by activate_adjustable_features_menu and
    /// closed by DeactivateAllButtons.
    /// </summary>
    [Header("Adjustable Features")]

    public Button btn_reset_all_adjf;

    public GameObject pnl_adjustable_features;

    /// <summary>
    /// Color picker panel and hue and saturation sliders, set to unit scale in
    /// InitializeAllButtons.
    /// </summary>
    [Header("Color Menu")]
    public GameObject pnl_color_picker;
    public Slider sli_hue_slider;
    public Slider sli_saturation_slider;


    [Header("Options Menus")]

    public GameObject pnl_Credits;

    /// <summary>
    /// Battery-saver panel with two FPS sliders and their value labels, for the touching and
    /// not-touching cases.
    /// </summary>
    public GameObject pnl_BatterySaver;
    public Text txt_fps_touching_value;
    public Text txt_fps_notouching_value;

    public Slider sli_touching_fps_slider;
    public Slider sli_notouching_fps_slider;





    /// <summary>
    /// Interstitial-style panel whose label text is filled in by FastAddInitialize.
    /// </summary>
    [Header("Ads Stuff")]
    public GameObject pnl_FakeAd;

    public Text lbl_FakeAd;

    /// <summary>
    /// No-ads purchase panel. It is set to unit scale in InitializePurchaseMenu and hidden in
    /// CloseAllMenus.
    /// </summary>
    public GameObject pnl_PurchaseNoAds;
    public Image img_PurchaseNoAds_ProductImage;
    public Button btn_PurchaseNoAds_Buy;
    public Text lbl_PurchaseNoAds_Buy;

    /// <summary>
    /// Panel hidden by CloseAllMenus and set to unit scale in InitializeRewardedVideoAdsMenu.
    /// </summary>
    [Header("Rewarded Video Ads Menu")]
    public GameObject pnl_CoinsDepleted;


    /// <summary>
    /// Consent panel with on and off checkmark images and an affirm button, all set to unit scale
    /// in InitializeGDPRMenu.
    /// </summary>
    [Header("GDPR Menu")]
    public GameObject pnl_GDPRConsentMenu;
    public Image img_RelevantAdsOnCheckmark;
    public Image img_RelevantAdsOffCheckmark;
    public Button btn_GDPRConsent_Affirm;
    public Text lbl_GDPRConsent_Affirm;


    [Header("Edit Scene")]

    public GameObject pnl_MarketingScreenshots;

    /// <summary>
    /// Panel with three joint-visibility toggles. UpdateJointPanel shows it and sets the toggle
    /// images from GameLoop's static flags.
    /// </summary>
    public GameObject pnl_JointOptions;
    public Button btn_UnselectedJoint;
    public Button btn_SelectedJoint;
    public Button btn_MultiSelectionJoint;

    public Image img_UnselectedJointToggle;
    public Image img_SelectedJointToggle;
    public Image img_MultiSelectionJointToggle;


    /// <summary>
    /// Selection-info and notification elements. DeactivateAllButtons hides the notification image
    /// and asks GameLoop to close selection info.
    /// </summary>
    public Image img_selection_info;
	public Image img_information_notification;
	public Text lbl_information_notification;


	/// <summary>
	/// Edit-screen buttons. btn_Joint is both shown as a control and highlighted by
	/// UpdateJointPanel while the joint menu is open.
	/// </summary>
	public Button btn_SaveScreenshot;
	public Button btn_Deselect;
	public Button btn_Joint;
	public Button btn_grid;



    /// <summary>
    /// Shown in draw mode only when the app has a no-ads purchase that the user does not own.
    /// </summary>
    public Button btn_BuyNoAds;

    /// <summary>
    /// Label naming what is being adjusted, such as "Platform", "Body" or a light name, written by
    /// the Activate/Display methods.
    /// </summary>
    public Text lbl_Adjust_Selected;





    /// <summary>
    /// Background and platform selector buttons. deselect_all_selectable_buttons resets their
    /// highlight colors.
    /// </summary>
    public Button btn_background;
    public Button btn_platform;

    //----STANDARD SKIN AND TUTORIAL DIALOGUE BOXS----//
    public Button btn_skin_option_1;
    public Button btn_skin_option_2;
    public Button btn_skin_option_3;
    public Text lbl_skin_option_1;
    public Text lbl_skin_option_2;
    public Text lbl_skin_option_3;


    //----UNDO----//
    public Button btn_UndoBackwards;
    /// <summary>
    /// Undo buttons. They are hidden by CloseAllAdjustSelectedButtons and set to unit scale in
    /// InitializeAllAdjustSelectedButtons.
    /// </summary>
    public Button btn_UndoForwards;


	//----CAMERA CONTROL----//
	public Button btn_CameraZoom;
	/// <summary>
	/// Camera swipe buttons. SetButtonIDs gives them the numbers 14, 15, 16, 18 and 19.
	/// </summary>
	public Button btn_CameraMoveAround;
    public Button btn_CameraRoll;
    public Button btn_CameraPan;
    public Button btn_CameraDistance;

    //----LIGHT MENU SELECTION----//
	public Button btn_light_0;
	/// <summary>
	/// Light selector buttons 0 to 3. The Display light methods highlight one of them based on the
	/// selection number 2 to 5.
	/// </summary>
	public Button btn_light_1;
	public Button btn_light_2;
	public Button btn_light_3;

	/// <summary>
	/// Icons on the four light buttons, set to unit scale in InitializeAllButtons.
	/// </summary>
	public Image img_light_0;
	public Image img_light_1;
	public Image img_light_2;
	public Image img_light_3;

	//----CHARACTER SCENE EDIT MENU----//
	public Button btn_ModelSelect; 

    /// <summary>
    /// Shared adjust buttons reused across limbs, body, platform and lights. Each mode shows a
    /// subset and swaps which icon image is visible on them.
    /// </summary>
    public Button btn_AdjustSelectedUniversal;
    public Button btn_AdjustSelectedAlignedAxis;
    public Button btn_AdjustSelectedHorizontalAxis;
    public Button btn_AdjustSelectedVerticalAxis;
    public Button btn_AdjustSelectedFree;
    public Button btn_AdjustSelectedScale;
    public Button btn_AdjustSelectedFlip;
    public Button btn_AdjustSelectedAdvancedOptions;
    public Button btn_AdjustSelectedMoveVertical;
    public Button btn_AdjustSelectedMoveBoneAligned;
    public Button btn_AdjustSelectedMoveBoneHorizontal;
    public Button btn_AdjustSelectedMoveBoneVertical;
    public Button btn_link_model_to_platform_on_off;
    
    /// <summary>
    /// Icon variants for the universal adjust button. Each Activate/Display method opens only the
    /// ones it needs, after CloseAllAdjustSelectedButtons has hidden them all.
    /// </summary>
    public Image img_AdjustSelectedUniversal;
    public Image img_AdjustSelectedUniversal_Lever;
    public Image img_AdjustSelectedUniversal_Distance;
    public Image img_AdjustSelectedUniversal_Small;
    public Image img_AdjustSelectedUniversal_Lever_Small;
    public Image img_AdjustSelectedUniversal_Distance_Small;
    public Image img_AdjustSelectedUniversal_Model;
    public Image img_AdjustSelectedUniversal_Water;
    public Image img_AdjustSelectedUniversal_Platform;
    public Image img_AdjustSelectedUniversal_Position;

    /// <summary>
    /// Aligned-axis icon, plus a brightness variant that the light modes show instead.
    /// </summary>
    public Image img_AdjustSelectedAlignedAxis;
    public Image img_AdjustSelectedAlignedAxis_LightBrightness;
    
    /// <summary>
    /// Horizontal-axis icon, plus the variant shown for platforms.
    /// </summary>
    public Image img_AdjustSelectedHorizontalAxis;
    public Image img_AdjustSelectedHorizontalAxis_Platform;
    
    public Image img_AdjustSelectedVerticalAxis;
    public Image img_AdjustSelectedVerticalAxis_Model; //RESIZE
    public Image img_AdjustSelectedVerticalAxis_Platform;

    /// <summary>
    /// Scale icons. The bone icon is shown in advanced limb options and the model icon in body
    /// mode.
    /// </summary>
    public Image img_AdjustSelectedScale_Bone; //RESIZE
    public Image img_AdjustSelectedScale_Model;




    //----BACKGROUND/PLATFORM SCENE EDIT MENU----//
    public GameObject pnl_background;
    /// <summary>
    /// Panel and skin-option panels, closed by MinimizeAllSelectableButtonsAndPanels.
    /// </summary>
    public GameObject pnl_platform;
	public GameObject pnl_skin_option_1;
	public GameObject pnl_skin_option_2;
	public GameObject pnl_skin_option_3;

    /// <summary>
    /// Text inside the selection-info area, set to unit scale in InitializeAllButtons.
    /// </summary>
    public Text lbl_selection_info;

	


	//----COLOR PICKERS----//
	

    [Header("Color Pickers")]
	public GameObject pnl_background_color_picker;


    /// <summary>
    /// Color button shown by both light modes with the label "Color".
    /// </summary>
    public Button btn_color_change;
    public Image spr_color_change;
    public Text lbl_color_change;

    /// <summary>
    /// Background color button, tagged in SetButtonIDs with type 0 and ID 3, after the three preset
    /// color buttons with IDs 0 to 2.
    /// </summary>
    public Button btn_background_color;
    public Image spr_background_color;
    public Text lbl_background_color;

    /// <summary>
    /// Images on the background color picker, set to unit scale in InitializeAllButtons.
    /// </summary>
    public Image spr_value_color_background;
    public Image spr_saturation_color_background;

    public Image spr_color_previous;

    public Image spr_color_brightness;

    /// <summary>
    /// Sky color button, tagged with type 2 and ID 0.
    /// </summary>
    public Button btn_BackgroundSkyColor;
    public Image spr_BackgroundSkyColor;
    public Text lbl_BackgroundSkyColor;
    
    /// <summary>
    /// Ground color control, stored as a GameObject. It is hidden with CloseMenu and its
    /// SelectBackground is fetched directly, not through a Button.
    /// </summary>
    public GameObject btn_BackgroundGroundColor;
    public Image spr_BackgroundGroundColor;
    public Text lbl_BackgroundGroundColor;
    


    /// <summary>
    /// Revert image and label on the background color picker.
    /// </summary>
    public Image spr_background_color_revert;
    public Text lbl_background_color_revert;



    /// <summary>
    /// Slider objects that must carry a ColorSlider component, because
    /// SetSliderPositionWithoutAlteringValue fetches it.
    /// </summary>
    public GameObject sli_background_hue_slider;
	public GameObject sli_background_saturation_slider;
	public GameObject sli_background_value_slider;







    //----BACKGROUND BUTTONS----//

    [Header("Background Panel")]
    public Button btn_background_color_0;
	/// <summary>
	/// Preset background color buttons. SetButtonIDs tags them with type 0 and IDs 0 to 2.
	/// </summary>
	public Button btn_background_color_1;
	public Button btn_background_color_2;

	/// <summary>
	/// Skybox buttons. SetButtonIDs tags them with type 3 and IDs 0 to 2, with the third value
	/// equal to the ID.
	/// </summary>
	public Button btn_background_skybox_0;
	public Button btn_background_skybox_1;
	public Button btn_background_skybox_2;

    //----SCREEN MOVE OPTIONS----//
    [Header("Screen Move")]
    public Button btn_ScreenMoveReset;
    /// <summary>
    /// Screen-move controls. Position, scale, rotate and stretch are swipe buttons numbered 20 to
    /// 23 in SetButtonIDs.
    /// </summary>
    public Button btn_ScreenMovePosition;
    /// <summary>
    /// Grid and background images. OpenGridMenu and OpenBackgroundSizeMenu show one and hide the
    /// other.
    /// </summary>
    public Image spr_ScreenMoveGrid;
    public Image spr_ScreenMoveBackground;
    public GameObject spr_ScreenMove4arrows;
    public Button btn_ScreenMoveScale;
    public Image spr_ScreenMoveScale;
    public Button btn_ScreenMoveOff;
    public Button btn_ScreenMovePickImage;
    public Image spr_ScreenMovePickImage;
    public Image spr_ScreenMovePickImageFolder;

    /// <summary>
    /// Rotate and stretch buttons, shown only by OpenBackgroundSizeMenu and hidden by
    /// CloseScreenMoveMenu.
    /// </summary>
    public Button btn_ScreenMoveRotate90;
    public Button btn_ScreenMoveRotate;
    public Button btn_ScreenMoveStretch;






    //----DRAW SCENE----//
    [Header("Draw Scene")]
    public Button btn_HideButtons;
    /// <summary>
    /// Label and panel for draw mode's hide-buttons control. SetReferences opens the panel at the
    /// end of setup.
    /// </summary>
    public Text lbl_HideButtons;
	public GameObject pnl_MinimizeMainScreenButtons;

    //----LOAD STATE PANEL----//


    public GameObject pnl_LoadState;
    /// <summary>
    /// Description panel for saved scenes, hidden each time a matching save's button is created.
    /// </summary>
    public GameObject pnl_LoadStateDescription;

    /// <summary>
    /// Confirmation panel and image after saving, hidden by CloseAllMenus.
    /// </summary>
    public GameObject pnl_SaveSuccess;
    public Image spr_SaveSuccess;



    /// <summary>
    /// Delete and load buttons. They are enabled only while SetSelectedLoadState has a real ID and
    /// disabled when it is given -1.
    /// </summary>
    public Button btn_LoadStateDelete;
    public Button btn_LoadStateGo;

    /// <summary>
    /// Load-state buttons currently on screen, in display order. The list position and
    /// ButtonLoadState ID match right after CreateLoadStateButtons.
    /// </summary>
    private List<GameObject> savedState = new List<GameObject>();



    /// <summary>
    /// Link on and off images for the model-to-platform link button, set to unit scale in
    /// FastAddInitialize.
    /// </summary>
    public GameObject img_link_link_on;
    public GameObject img_link_link_off;


    #region INITIALIZERS

    /// <summary>
    /// Calls InitializeMenu on each sub-menu component in a fixed order. Any of them being
    /// unassigned throws at that call.
    /// </summary>
    public void InitializeMenus()
    {
        Menu_UseCoins.InitializeMenu();
        Menu_RewardedAds.InitializeMenu();
        Menu_PurchaseMenu.InitializeMenu();
        Menu_Options.InitializeMenu();
        Menu_ShowcaseSkins.InitializeMenu();
        Menu_ShowcaseAnimations.InitializeMenu();
    }

    /// <summary>
    /// Sets each listed element to local scale (1, 1, 1), overwriting whatever scale it had in the
    /// scene.
    /// </summary>
    public void InitializePurchaseMenu()
    {
        pnl_PurchaseSuccess.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_PurchaseSuccess_DescriptionA.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_PurchaseSuccess_DescriptionB.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_PurchaseSuccess_DescriptionC.transform.localScale = new Vector3(1f, 1f, 1f);

        pnl_PurchaseNoAds.transform.localScale = new Vector3(1f, 1f, 1f);
        img_PurchaseNoAds_ProductImage.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_PurchaseNoAds_Buy.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_PurchaseNoAds_Buy.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_UnlockTime.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_UnlockTime.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_WatchRewardedAd_Watch.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_WatchRewardedAd_Ad.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Same unit-scale reset for the rewarded-ad button and the coins-depleted panel.
    /// </summary>
    public void InitializeRewardedVideoAdsMenu()
    {
        btn_WatchRewardedAd.transform.localScale = new Vector3(1f, 1f, 1f);
        
        pnl_CoinsDepleted.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Same unit-scale reset for the consent panel and its checkmarks and affirm button.
    /// </summary>
    public void InitializeGDPRMenu()
    {
        pnl_GDPRConsentMenu.transform.localScale = new Vector3(1f, 1f, 1f);

        img_RelevantAdsOnCheckmark.transform.localScale = new Vector3(1f, 1f, 1f);
        img_RelevantAdsOffCheckmark.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_GDPRConsent_Affirm.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_GDPRConsent_Affirm.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    #endregion

    /// <summary>
    /// Zeroing the stored size makes the first Update see a change and lay out the screen.
    /// </summary>
    void Start()
    {
        screenWidth = 0;
        screenHeight = 0;
    }

    /// <summary>
    /// Polls the screen size every frame and only acts when the width or height differs from the
    /// last stored value. On a rotation or resize it updates this layout and then GameLoop's grid
    /// in the same frame.
    /// </summary>
    void Update()
    {
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;
            UpdateScreenSize();

            GameLoop.persistant.UpdateGridScreenSize();
        }
    }

    /// <summary>
    /// Sets the top inset of pnl_ScreenAdjustment. When width is greater than height (landscape),
    /// there is no inset. When width equals or is less than height, a 150-unit gap is left at the
    /// top only if banner ads are in the app and the no-ads purchase is either not offered or not
    /// owned. For example, portrait, banners on, no-ads offered but not bought gives offsetMax (0,
    /// -150), which lowers the panel's top edge by 150. offsetMin stays (0, 0) in every branch.
    /// </summary>
    public void UpdateScreenSize()
    {
        if (Screen.width > Screen.height)
        {
            pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
            pnl_ScreenAdjustment.offsetMax = new Vector2(0, 0);
        }
        else
        {
            if (AppData.appData.appContains_BannerAds == true)
            {
                if(AppData.appData.appContainsIAP_NoAds == true)
                {

                    if (AppData.appData.iAPOwn_NoAds == true)
                    {
                        pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                        pnl_ScreenAdjustment.offsetMax = new Vector2(0, 0);
                    }
                    else
                    {
                        pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                        pnl_ScreenAdjustment.offsetMax = new Vector2(0, -150);
                    }
                }
                else
                {
                    pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                    pnl_ScreenAdjustment.offsetMax = new Vector2(0, -150);
                }
            }
            else
            {
                pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                pnl_ScreenAdjustment.offsetMax = new Vector2(0, 0);
            }
        }
    }

    /// <summary>
    /// Runs the menu, rewarded-ad and consent initializers and then sets more panels and buttons to
    /// unit scale. It is called from SetReferences after InitializeAllButtons.
    /// </summary>
    public void FastAddInitialize()
    {
        InitializeMenus();
        InitializeRewardedVideoAdsMenu();
        InitializeGDPRMenu();
        





        pnl_FakeAd.transform.localScale = new Vector3(1f, 1f, 1f);
        // Fixed text placed on the fake-ad panel each time this runs.
        lbl_FakeAd.text = "Be sure to sign up for the 3D Mannequins Newsletter to be notified of new or updated apps, and promotions!";
        img_DeskBackgroundScene.transform.localScale = new Vector3(1f, 1f, 1f);


        btn_UnselectedJoint.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_SelectedJoint.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_MultiSelectionJoint.transform.localScale = new Vector3(1f, 1f, 1f);
        img_UnselectedJointToggle.transform.localScale = new Vector3(1f, 1f, 1f);
        img_SelectedJointToggle.transform.localScale = new Vector3(1f, 1f, 1f);
        img_MultiSelectionJointToggle.transform.localScale = new Vector3(1f, 1f, 1f);
        img_link_link_on.transform.localScale = new Vector3(1f, 1f, 1f);
        img_link_link_off.transform.localScale = new Vector3(1f, 1f, 1f);


        btn_LoadStateDelete.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_LoadStateGo.transform.localScale = new Vector3(1f, 1f, 1f);

        spr_SaveSuccess.transform.localScale = new Vector3(1f, 1f, 1f);

        pnl_LoadState.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_LoadStateDescription.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_SaveSuccess.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    #region JOINT PANEL

    /// <summary>
    /// Mirrors GameLoop's static joint flags into the interface. When the joint menu is open, it
    /// shows the panel, highlights btn_Joint and sets each of the three toggle images to checkmark
    /// or x. When it is closed, it hides the panel and un-highlights the button, and the toggle
    /// images keep their last sprites.
    /// </summary>
    public void UpdateJointPanel()
    {
        if (GameLoop.joint_menu_is_open == true)
        {
            OpenMenu(pnl_JointOptions);
            SelectButton(btn_Joint, true);

            if (GameLoop.showUnselectedJoints == true)
            {
                SetSprite(img_UnselectedJointToggle, sprite_checkmark);
            }
            else
            {
                SetSprite(img_UnselectedJointToggle, sprite_x);
            }

            if (GameLoop.showSelectedJoints == true)
            {
                SetSprite(img_SelectedJointToggle, sprite_checkmark);
            }
            else
            {
                SetSprite(img_SelectedJointToggle, sprite_x);
            }

            if (GameLoop.showMultiSelectionJoints == true)
            {
                SetSprite(img_MultiSelectionJointToggle, sprite_checkmark);
            }
            else
            {
                SetSprite(img_MultiSelectionJointToggle, sprite_x);
            }
        }
        else
        {
            CloseMenu(pnl_JointOptions);
            SelectButton(btn_Joint, false);
        }
    }

    #endregion

    #region SELECTABLES


    /// <summary>
    /// Replaces the image's sprite. A null sprite clears the image.
    /// </summary>
    public void SetSprite(Image _img, Sprite _spr)
    {
        _img.sprite = _spr;
    }

    #endregion


    #region LOAD STATE BUTTONS


    public void ReorganizeLoadStateButtons()
    {
    }
    #endregion


    #region BUTTONS

    #region PlatformButtons

    /// <summary>
    /// Resets only the platform counter. The platformButton list is left as it is.
    /// </summary>
    public void InitializePlatform()
    {
        platformIndex = 0;
    }

    /// <summary>
    /// Creates one platform button. It instantiates the prefab, appends it, passes type and IDs to
    /// SelectPlatform, parents it under pnl_platform, names it and loads its thumbnail from
    /// Resources. For example, the third call after InitializePlatform uses index 2, giving
    /// "btn_plat1_2" with child "spr_plat1_2". If the Resources path does not resolve,
    /// Resources.Load returns null and the thumbnail is blank.
    /// </summary>
    public void AddPlatformButton(int pType, int pID, int pnID, string _thumbURL)
    {
        tempCreatedPrefab = Instantiate(prefabPlatformButton);
        platformButton.Add(tempCreatedPrefab);
        platformButton[platformIndex].GetComponent<SelectPlatform>().SetTypeIDName(pType, pID, pnID);

        platformButton[platformIndex].transform.SetParent(pnl_platform.transform);
        // Scale is set after SetParent because SetParent keeps the world transform by default,
        // which can change the local scale under a scaled parent.
        platformButton[platformIndex].transform.localScale = new Vector3(1f, 1f, 1f);
        platformButton[platformIndex].name = "btn_plat1_" + platformIndex;
        platformButton[platformIndex].transform.GetChild(0).name = "spr_plat1_" + platformIndex;

        platformButton[platformIndex].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(_thumbURL);
        // Moving the counter forward last keeps it equal to the list position of the next new
        // button.
        platformIndex = platformIndex + 1;
    }


    #endregion


    #region BackgroundButtons


    /// <summary>
    /// Starts a new background list and resets the counter. Buttons from a previous list are no
    /// longer referenced here but are not destroyed.
    /// </summary>
    public void InitializeBackground()
    {
        backgroundButton = new List<GameObject>();

        backgroundIndex = 0;
    }

    /// <summary>
    /// Creates one background button under grid_background. Type 5 uses the custom-image prefab and
    /// gets no Resources thumbnail. Every other type uses the standard prefab and loads _thumbURL
    /// into child 0. The button is named by its index, for example "btn_bg1_0" for the first one.
    /// </summary>
    public void AddBackgroundButton(int bType, int bID, int nID, string _thumbURL)
    {
        if(bType == 5)
        {
            tempCreatedPrefab = Instantiate(prefabCustomImageButton);
        }
        else
        {
            tempCreatedPrefab = Instantiate(prefabBackgroundButton);
        }
        backgroundButton.Add(tempCreatedPrefab);
        // SelectBackground receives type, ID and name index. The same triple format is used for
        // the fixed buttons in SetButtonIDs.
        backgroundButton[backgroundIndex].GetComponent<SelectBackground>().SetTypeIDName(bType, bID, nID);
        backgroundButton[backgroundIndex].transform.SetParent(grid_background.transform);
        backgroundButton[backgroundIndex].transform.localScale = new Vector3(1f, 1f, 1f);
        backgroundButton[backgroundIndex].name = "btn_bg1_" + backgroundIndex;
        backgroundButton[backgroundIndex].transform.GetChild(0).name = "spr_bg1_" + backgroundIndex;

        if(bType != 5)
        {
            backgroundButton[backgroundIndex].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(_thumbURL);
        }
        backgroundIndex = backgroundIndex + 1;
    }

    #endregion
    #region CreditsButtons


    /// <summary>
    /// Must be called before either AddCreditButton overload, because it creates the list they
    /// append to.
    /// </summary>
    public void InitializeCredits()
    {
        creditButton = new List<GameObject>();

        creditIndex = 0;
    }


    public void LoadCredits()
    {
    }

    /// <summary>
    /// Adds a credit whose thumbnail is copied from an existing button. Type 1 reads
    /// backgroundButton[_id] and any other type reads platformButton[_id], so that button must
    /// already exist or the index throws. The description is either the given text or a template.
    /// For example, "A" becomes "Created by: A", a blank line, then "Please consult A for
    /// commercial use.".
    /// </summary>
    public void AddCreditButton(int _type, string _title, bool _customDescription, string _descriptionOrCreatedBy, string _linkURL, int _id)
    {
        tempCreatedPrefab = Instantiate(prefabCreditResource);
        creditButton.Add(tempCreatedPrefab);
        // The entry is sized 20 by 100 through sizeDelta before being parented.
        creditButton[creditIndex].transform.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 100);
        // Child 3's ButtonCredit receives the link for this entry.
        creditButton[creditIndex].transform.GetChild(3).GetComponent<ButtonCredit>().SetCreditURL(_linkURL);
        creditButton[creditIndex].transform.SetParent(grid_CreditButtons.transform);
        creditButton[creditIndex].transform.localScale = new Vector3(1f, 1f, 1f);
        creditButton[creditIndex].name = "btn_credit_" + creditIndex;
        creditButton[creditIndex].transform.GetChild(0).GetComponent<Text>().text = _title;

        if (_customDescription == true)
        {
            creditButton[creditIndex].transform.GetChild(1).GetComponent<Text>().text = _descriptionOrCreatedBy;
        }
        else
        {
            creditButton[creditIndex].transform.GetChild(1).GetComponent<Text>().text = "Created by: " + _descriptionOrCreatedBy + "\n\nPlease consult " + _descriptionOrCreatedBy + " for commercial use.";
        }

        if(_type == 1)
        {
            Debug.Log(_id);
            // Copies the Image sprite reference from the background button's child 0 into this
            // entry's thumbnail slot.
            creditButton[creditIndex].transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = backgroundButton[_id].transform.GetChild(0).GetComponent<Image>().sprite;
        }
        else
        {
            creditButton[creditIndex].transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = platformButton[_id].transform.GetChild(0).GetComponent<Image>().sprite;
        }

        
        creditIndex = creditIndex + 1;
    }


    /// <summary>
    /// Adds a credit whose thumbnail comes from Resources. Type 0 uses the mannequin prefab at
    /// height 190, and types 1 and 2 use the resource prefab at height 100. _type must be 0, 1 or
    /// 2: with any other value nothing is appended and the indexing below throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void AddCreditButton(int _type, string _title, bool _customDescription, string _descriptionOrCreatedBy, string _linkURL, string _imgFileLocation)
    {
        if(_type == 0)
        {
            tempCreatedPrefab = Instantiate(prefabCreditMannequin);
            creditButton.Add(tempCreatedPrefab);
            creditButton[creditIndex].transform.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 190);
        }

        if(_type == 1)
        {
            tempCreatedPrefab = Instantiate(prefabCreditResource);
            creditButton.Add(tempCreatedPrefab);
            creditButton[creditIndex].transform.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 100);
        }

        if(_type == 2)
        {
            tempCreatedPrefab = Instantiate(prefabCreditResource);
            creditButton.Add(tempCreatedPrefab);
            creditButton[creditIndex].transform.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 100);
        }

        // From here on the steps match the other overload: link, parent, unit scale, name
        // "btn_credit_<n>", title and description.
        creditButton[creditIndex].transform.GetChild(3).GetComponent<ButtonCredit>().SetCreditURL(_linkURL);

        creditButton[creditIndex].transform.SetParent(grid_CreditButtons.transform);
        creditButton[creditIndex].transform.localScale = new Vector3(1f, 1f, 1f);
        creditButton[creditIndex].name = "btn_credit_" + creditIndex;
        creditButton[creditIndex].transform.GetChild(0).GetComponent<Text>().text = _title;

        if(_customDescription == true)
        {
            creditButton[creditIndex].transform.GetChild(1).GetComponent<Text>().text = _descriptionOrCreatedBy;
        }
        else
        {
            creditButton[creditIndex].transform.GetChild(1).GetComponent<Text>().text = "Created by: " + _descriptionOrCreatedBy + "\n\nPlease consult " + _descriptionOrCreatedBy + " for commercial use.";
        }
        
        

        // A Resources path that does not resolve leaves the thumbnail with a null sprite.
        creditButton[creditIndex].transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(_imgFileLocation);
        creditIndex = creditIndex + 1;
    }

    #endregion

    #region LoadStateButtons
    /// <summary>
    /// Rebuilds the saved-scene list. It reloads saves, destroys the old buttons, and walks
    /// SaveLoad.savedGames in reversed order. It makes a button only for saves whose mannequin
    /// count and each mannequin slug, position by position, equal the scene's. Buttons get IDs 0,
    /// 1, 2 in display order, so for five saves where the second and fourth match, those two get
    /// IDs 0 and 1. The shared list is reversed back afterwards, so its order is unchanged for
    /// LoadStateGo and DeleteLoadState, which search it by timestamp.
    /// </summary>
    public void CreateLoadStateButtons()
    {
        Debug.Log("CreateLoadStateButtons()");
        // Refreshes SaveLoad.savedGames from storage before any comparison.
        SaveLoad.LoadSavedStates();

        int currentIndex;
        currentIndex = 0;

        //DESTROY ALL CURRENT BUTTONS
        for (int i = 0; i < savedState.Count; i++)
        {
            Destroy(savedState[i]);
        }

        // Destroy is deferred to the end of the frame, so old buttons linger until then. Clear
        // drops them from savedState right away so new IDs start at 0.
        savedState.Clear();

        // Reverses the static list in place. The matching Reverse after the loop restores the
        // original order.
        SaveLoad.savedGames.Reverse();
        currentIndex = 0;
        Debug.Log("Saved Games: " + SaveLoad.savedGames.Count);
        for (int i = 0; i < SaveLoad.savedGames.Count; i++)
        {
            Debug.Log("Saved Game: " + i + " Number of Mannequins: " + SaveLoad.savedGames[i].models.Count);

            // Reset for each save. A save with zero models matches a zero-model scene on count,
            // but the inner loop never runs, so it stays false and gets no button.
            saveIsExactMatch = false;


            // Different mannequin counts rule a save out without comparing slugs.
            if (SaveLoad.savedGames[i].models.Count == GameLoop.persistant.modelData.Count)
            {

                Debug.Log("Number of Mannequins Match!");

                for (int j = 0; j < SaveLoad.savedGames[i].models.Count; j++)
                {



                    //Compare the mannequin in the scene to the mannequin in the save file to make sure they match.
                    if (SaveLoad.savedGames[i].models[j].mannequinSlug == GameLoop.persistant.modelData[j].GetmannequinSlug())
                    {
                        if(j == 0)
                        {
                            Debug.Log("1st Mannequin Match!");
                        }
                        else
                        {
                            Debug.Log("2nd Mannequin Match!");
                        }
                        

                        // Set true for each matching slug, and set false with an early break at
                        // the first mismatch, so true after the loop means every position matched.
                        saveIsExactMatch = true;
                    }
                    else
                    {
                        saveIsExactMatch = false;
                        break;
                    }
                }
            }

            //if the save file is a match for the current scene, then create a load state button and set definitions for all of its variables.
            if (saveIsExactMatch == true)
            {
                // The description panel is hidden again for each matching save created.
                CloseMenu(pnl_LoadStateDescription);
                GameObject loadStateButtonText = Instantiate(prefabLoadState);
                savedState.Add(loadStateButtonText);

                //PREPARE BUTTONS FOR DISPLAY
                loadStateButtonText.transform.SetParent(grid_LoadStateList.transform);
                loadStateButtonText.name = "btn_saved_scene_" + currentIndex;
                loadStateButtonText.transform.GetChild(0).GetChild(0).name = "image_saved_scene_" + currentIndex;
                // Aspect ratio 1 makes the thumbnail holder square before the real image is
                // applied.
                loadStateButtonText.transform.GetChild(0).GetChild(0).GetComponent<AspectRatioFitter>().aspectRatio = 1f;

                loadStateButtonText.transform.localScale = new Vector3(1f, 1f, 1f);

                // Button background starts at the shared normal color from Constants, so no button
                // looks selected after a rebuild.
                loadStateButtonText.GetComponent<Image>().color = Constants.button_modelselect_normal_color;
                // The timestamp is stored on the button. SetSelectedLoadState reads it back as the
                // key for loading and deleting.
                loadStateButtonText.GetComponent<ButtonLoadState>().SetTimeStamp(SaveLoad.savedGames[i].saveTimeStamp);
                 
                // Loads the thumbnail whose file name is this save's timestamp into the button's
                // image. If no file exists, the prefab's image is kept.
                Convert2Sprite(SaveLoad.savedGames[i].saveTimeStamp, loadStateButtonText.transform.GetChild(0).GetChild(0).gameObject);
                // The ID is the count of buttons made so far, so IDs are consecutive from 0 in
                // display order.
                loadStateButtonText.GetComponent<ButtonLoadState>().SetID(currentIndex);




                currentIndex = currentIndex + 1;
            }
        }

        SaveLoad.savedGames.Reverse();
        // Clears any selection, which disables the delete and load buttons.
        SetSelectedLoadState(-1);

        // With no matching saves the two buttons are also disabled here, which repeats the state
        // the call above already set.
        if (currentIndex == 0)
        {
            btn_LoadStateDelete.interactable = false;
            btn_LoadStateGo.interactable = false;
        }
    }
    /// <summary>
    /// Looks for "&lt;persistentDataPath&gt;/Thumbnails/&lt;gameName&gt;.jpg". If the file is
    /// there, it decodes it into a new texture and sets a sprite covering the whole texture on the
    /// target's Image. If the file is missing, nothing changes and the scratch fields keep their
    /// previous values.
    /// </summary>
    public void Convert2Sprite(string gameName, GameObject spriteboard)
    {


        if (File.Exists(Application.persistentDataPath + "/Thumbnails/" + gameName + ".jpg"))
        {
            bytes = File.ReadAllBytes(Application.persistentDataPath + "/Thumbnails/" + gameName + ".jpg");
            // Starts as a 2x2 placeholder. LoadImage resizes the texture to the decoded JPEG's
            // size, so the Rect below uses the real width and height.
            texture = new Texture2D(2, 2);


            texture.filterMode = FilterMode.Trilinear;
            ImageConversion.LoadImage(texture, bytes);
            // Pivot is the center (0.5, 0.5) and pixels per unit is 1. The UI Image scales the
            // sprite to its own rect anyway.
            sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f), 1);
            sprite.name = "sprite_" + gameName;
            spriteboard.GetComponent<Image>().sprite = sprite;



        }
    }

    /// <summary>
    /// -1 means no selection: it only disables delete and load, and keeps the stored ID, timestamp
    /// and index. Any other ID enables both buttons, marks the button with that ID as selected and
    /// the rest as unselected, and records that button's timestamp and list position. An ID that no
    /// button has still enables both buttons but highlights nothing and leaves the timestamp
    /// unchanged.
    /// </summary>
    public void SetSelectedLoadState(int stateID)
    {
        if (stateID == -1)
        {
            btn_LoadStateDelete.interactable = false;
            btn_LoadStateGo.interactable = false;
        }
        else
        {
            selectedLoadState = stateID;

            btn_LoadStateDelete.interactable = true;
            btn_LoadStateGo.interactable = true;

            // Visits every button so exactly one shows selected when the ID exists.
            for (int i = 0; i < savedState.Count; i++)
            {
                if (savedState[i].GetComponent<ButtonLoadState>().GetID() == selectedLoadState)
                {
                    savedState[i].GetComponent<ButtonLoadState>().Selected(true);
                    selectedTimeStamp = savedState[i].GetComponent<ButtonLoadState>().GetTimeStamp();
                    selectedSaveIndex = i;
                    Debug.Log(selectedTimeStamp);
                }
                else
                {
                    savedState[i].GetComponent<ButtonLoadState>().Selected(false);
                }
            }
        }
    }

    /// <summary>
    /// Finds the save in SaveLoad.savedGames whose timestamp equals the selected one. It makes that
    /// save the current game, clears the selection and asks GameLoop to reload. If no timestamp
    /// matches, nothing happens.
    /// </summary>
    public void LoadStateGo()
    {
        Debug.Log("Loading Scene: " + selectedLoadState + " TimeStamp: " + selectedTimeStamp);

        //Find and load the selected Save

        for (int i = 0; i < SaveLoad.savedGames.Count; i++)
        {
            if (SaveLoad.savedGames[i].saveTimeStamp == selectedTimeStamp)
            {
                // Game.current now refers to the list entry itself, before
                // GameLoop.persistant.ReLoadGame runs.
                Game.current = SaveLoad.savedGames[i];
                SetSelectedLoadState(-1);
                GameLoop.persistant.ReLoadGame();
                break;
            }
        }
    }

    /// <summary>
    /// Removes the selected saved scene in three steps: its button, its thumbnail file, then its
    /// entry in SaveLoad.savedGames. It finishes by calling SaveLoad.SaveAfterDelete. The remaining
    /// buttons keep their IDs; they are renumbered only on the next CreateLoadStateButtons.
    /// </summary>
    public void DeleteLoadState()
    {
        Debug.Log("Deleting Scene: " + selectedLoadState);

        //destroy the game object that the user selected.
        Destroy(savedState[selectedSaveIndex]);
        // The button is found by its stored list position. Remove then drops the first list
        // element equal to it.
        savedState.Remove(savedState[selectedSaveIndex]);


        // The save entry is found by timestamp, not by position, because the button list and the
        // save list are ordered differently.
        for (int i = 0; i < SaveLoad.savedGames.Count; i++)
        {
            if (SaveLoad.savedGames[i].saveTimeStamp == selectedTimeStamp)
            {
                // The thumbnail path follows the same pattern Convert2Sprite reads.
                FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/Thumbnails/" + selectedTimeStamp + ".jpg");

                // FileInfo.Delete does not throw for a missing file. An IOException, such as the
                // file being in use, is caught and ignored so the save entry is still removed.
                try
                {
                    fileInfo.Delete();
                }
                catch (IOException)
                {
                }

                // Removing inside the loop is followed by break, so the loop does not go on over
                // the shortened list.
                SaveLoad.savedGames.Remove(SaveLoad.savedGames[i]);
                SetSelectedLoadState(-1);
                break;
            }
        }

        // Run again outside the loop so the buttons are disabled even when no save matched the
        // timestamp.
        SetSelectedLoadState(-1);


        // Writes the reduced save list back through SaveLoad after the in-memory removal.
        SaveLoad.SaveAfterDelete();
    }

    #endregion
    #endregion

    #region PUBLIC FUNCTIONS


    /// <summary>
    /// One-time setup. It initializes the tutorial, sets every interface group to unit scale,
    /// assigns the swipe and background IDs, and then shows the minimize-buttons panel. The order
    /// matters only in that FastAddInitialize is where InitializeMenus runs.
    /// </summary>
    public void SetReferences()
    {
        Debug.Log("GuiManager: SetReferences()");
        GameLoop.persistant.tutorial.TutorialInitialize();
        InitializeAllButtons();
        FastAddInitialize();
        InitializeAllAdjustSelectedButtons();

        SetButtonIDs();



        OpenMenu(pnl_MinimizeMainScreenButtons);

    }

    /// <summary>
    /// Shows or hides purchase and ad buttons according to AppData's feature flags: no-ads, the
    /// three purchase types, and rewarded ads for both the relevant-ads and watch-ad options. When
    /// appType is 1 the upgrade option is hidden; for other values its visibility is left as it
    /// was.
    /// </summary>
    public void DeactivateUnusedButtons()
    {
        //DEACTIVATE AND RESIZE UNUSED BUTTONS
        Debug.Log("DeactivateUnusedPurchaseButtons()");

        Menu_Options.btn_OptionsNoAds.gameObject.SetActive(AppData.appData.appContainsIAP_NoAds);
        btn_BuyNoAds.gameObject.SetActive(AppData.appData.appContainsIAP_NoAds);



        Menu_PurchaseMenu.btn_PurchaseMenu_MannequinFull.gameObject.SetActive(AppData.appData.appContainsIAP_MannequinFull);
        Menu_PurchaseMenu.btn_PurchaseMenu_Subscription.gameObject.SetActive(AppData.appData.appContainsIAP_Subscription);
        Menu_PurchaseMenu.btn_PurchaseMenu_FullVersion.gameObject.SetActive(AppData.appData.appContainsIAP_OldFullVersion);


        Menu_Options.btn_OptionsRelevantAds.gameObject.SetActive(AppData.appData.appContains_RewardedAds);
        Menu_Options.btn_OptionsWatchAd.gameObject.SetActive(AppData.appData.appContains_RewardedAds);


        if (AppData.appData.appType == 1)
        {
            Menu_Options.btn_OptionsUpgrade.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gives each swipe button a fixed number through ButtonSwipe.SetID, with no two buttons
    /// sharing one. It also gives the fixed background buttons a (type, ID, name) triple through
    /// SelectBackground. The numbers must match what those components do with them.
    /// </summary>
    public void SetButtonIDs()
    {
        btn_AdjustSelectedAlignedAxis.gameObject.GetComponent<ButtonSwipe>().SetID(4);
        btn_AdjustSelectedHorizontalAxis.gameObject.GetComponent<ButtonSwipe>().SetID(5);
        btn_AdjustSelectedVerticalAxis.gameObject.GetComponent<ButtonSwipe>().SetID(6);

        btn_AdjustSelectedUniversal.gameObject.GetComponent<ButtonSwipe>().SetID(3);
        btn_AdjustSelectedFree.gameObject.GetComponent<ButtonSwipe>().SetID(7);
        btn_AdjustSelectedScale.gameObject.GetComponent<ButtonSwipe>().SetID(8);
        btn_AdjustSelectedMoveVertical.gameObject.GetComponent<ButtonSwipe>().SetID(9);


        btn_AdjustSelectedMoveBoneAligned.gameObject.GetComponent<ButtonSwipe>().SetID(12);
        btn_AdjustSelectedMoveBoneHorizontal.gameObject.GetComponent<ButtonSwipe>().SetID(11);
        btn_AdjustSelectedMoveBoneVertical.gameObject.GetComponent<ButtonSwipe>().SetID(13);

        //AnimationMenu ButtonSwipe
        btn_AnimationMenu_SpeedControl.gameObject.GetComponent<ButtonSwipe>().SetID(24);


        //CAMERA BUTTONS
        btn_CameraMoveAround.gameObject.GetComponent<ButtonSwipe>().SetID(15);
        btn_CameraZoom.gameObject.GetComponent<ButtonSwipe>().SetID(16);
		btn_CameraPan.gameObject.GetComponent<ButtonSwipe>().SetID(14);
        btn_CameraRoll.gameObject.GetComponent<ButtonSwipe>().SetID(18);
        btn_CameraDistance.gameObject.GetComponent<ButtonSwipe>().SetID(19);

        //For ScreenMove
        btn_ScreenMovePosition.gameObject.GetComponent<ButtonSwipe>().SetID(20);
        btn_ScreenMoveScale.gameObject.GetComponent<ButtonSwipe>().SetID(21);
        btn_ScreenMoveRotate.gameObject.GetComponent<ButtonSwipe>().SetID(22);
        btn_ScreenMoveStretch.gameObject.GetComponent<ButtonSwipe>().SetID(23);


        //Background Buttons
        btn_BackgroundSkyColor.gameObject.GetComponent<SelectBackground>().SetTypeIDName(2, 0, 0);
        // The ground control is a GameObject, so SelectBackground is fetched from it directly.
        btn_BackgroundGroundColor.GetComponent<SelectBackground>().SetTypeIDName(2, 1, 0);

        btn_background_color_0.gameObject.GetComponent<SelectBackground>().SetTypeIDName(0, 0, 0);
        btn_background_color_1.gameObject.GetComponent<SelectBackground>().SetTypeIDName(0, 1, 0);
        btn_background_color_2.gameObject.GetComponent<SelectBackground>().SetTypeIDName(0, 2, 0);
        btn_background_color.gameObject.GetComponent<SelectBackground>().SetTypeIDName(0, 3, 0);

        btn_background_skybox_0.gameObject.GetComponent<SelectBackground>().SetTypeIDName(3, 0, 0);
        btn_background_skybox_1.gameObject.GetComponent<SelectBackground>().SetTypeIDName(3, 1, 1);
        btn_background_skybox_2.gameObject.GetComponent<SelectBackground>().SetTypeIDName(3, 2, 2);
    }


    /// <summary>
    /// Grid mode of the screen-move controls. It shows position, scale, reset and off, highlights
    /// the grid button, and shows the grid image while hiding the background image.
    /// </summary>
    public void OpenGridMenu()
    {

        OpenButton(btn_ScreenMovePosition);
        OpenButton(btn_ScreenMoveScale);
        OpenButton(btn_ScreenMoveReset);
        OpenButton(btn_ScreenMoveOff);
        SelectButton(btn_grid, true);
        OpenImage(spr_ScreenMoveGrid);
        CloseImage(spr_ScreenMoveBackground);
    }

    /// <summary>
    /// Background-image mode of the screen-move controls. It shows position, scale, reset, rotate,
    /// rotate-90 and stretch, and shows the background image instead of the grid image. It leaves
    /// the off button and the grid highlight as they were.
    /// </summary>
    public void OpenBackgroundSizeMenu()
    {

        OpenButton(btn_ScreenMovePosition);
        OpenButton(btn_ScreenMoveScale);
        OpenButton(btn_ScreenMoveReset);
        CloseImage(spr_ScreenMoveGrid);
        OpenImage(spr_ScreenMoveBackground);
        OpenButton(btn_ScreenMoveRotate);
        OpenButton(btn_ScreenMoveRotate90);
        OpenButton(btn_ScreenMoveStretch);
    }

    /// <summary>
    /// Hides all eight screen-move buttons, including pick-image, and un-highlights the grid
    /// button. The grid and background images are left as they are.
    /// </summary>
    public void CloseScreenMoveMenu()
    {

        CloseButton(btn_ScreenMoveOff);
        CloseButton(btn_ScreenMovePosition);
        CloseButton(btn_ScreenMoveScale);
        CloseButton(btn_ScreenMoveReset);
        CloseButton(btn_ScreenMovePickImage);
        CloseButton(btn_ScreenMoveRotate);
        CloseButton(btn_ScreenMoveRotate90);
        CloseButton(btn_ScreenMoveStretch);
        SelectButton(btn_grid, false);
    }

    public void FastAddClose()
    {
    }



    public void SetImageColor(Image _img, Color color)
    {
        _img.color = color;
    }

    /// <summary>
    /// The button's GameObject must carry an Image, or GetComponent returns null and the color
    /// assignment throws.
    /// </summary>
    public void SetImageColor(Button _btn, Color color)
    {
        _btn.GetComponent<Image>().color = color;
    }

    /// <summary>
    /// Replaces the button's whole ColorBlock with one of two shared presets from GlobalInfo. This
    /// is how the class marks a button as highlighted or normal.
    /// </summary>
    public void SelectButton(Button _btn, bool isActive)
    {
        if (isActive)
            _btn.colors = GlobalInfo.buttonActive;
        else
            _btn.colors = GlobalInfo.buttonStandard;
    }

    /// <summary>
    /// The Close and Open helpers call SetActive on the GameObject. A hidden object's children and
    /// scripts go inactive with it.
    /// </summary>
    public void CloseMenu(GameObject obj)
    {
        obj.SetActive(false);
    }

    public void CloseButton(Button _btn)
    {
        _btn.gameObject.SetActive(false);
    }

    public void CloseImage(Image _img)
    {
        _img.gameObject.SetActive(false);
    }

    public void OpenMenu(GameObject obj)
    {
        obj.SetActive(true);
    }

    public void OpenButton(Button _btn)
    {
        _btn.gameObject.SetActive(true);
    }

    public void OpenImage(Image _img)
    {
        _img.gameObject.SetActive(true);
    }

    public void SetText(Text obj, string str)
    {
        obj.text = str;
    }


    public void SetTextColor(Text obj, Color color)
    {
        obj.color = color;
    }

    /// <summary>
    /// Picks white or black text from the brightness V of the background, where V is the largest of
    /// the R, G and B channels. For example, (0.2, 0.3, 0.4) has V = 0.4, which is below 0.5, so
    /// the text is white. Pure yellow (1, 1, 0) and pure blue (0, 0, 1) both have V = 1 and get
    /// black text. V exactly 0.5 gives black.
    /// </summary>
    public void SetTextColorBasedOnBackground(Text _text, Color _bgcolor)
    {
        float H;
        float S;
        float V;

        Color.RGBToHSV(_bgcolor, out H, out S, out V);

        if (V < 0.5f)
        {
            SetTextColor(_text, Color.white);
        }
        else
        {
            SetTextColor(_text, Color.black);
        }
    }
    public void SetSliderValue(Slider _slider, float _value)
    {
        _slider.value = _value;
    }

    /// <summary>
    /// Passes the value to the ColorSlider component on the given object instead of setting a
    /// Slider directly.
    /// </summary>
    public void SetSliderPositionWithoutAlteringValue(GameObject sliderObj, float value)
    {
        sliderObj.GetComponent<ColorSlider>().SetSliderValue(value);
    }

    #region ANIMATION MENU CONTROLS


    /// <summary>
    /// True shows the pause image and hides the play image. False does the reverse.
    /// </summary>
    public void SetAnimationMenu_PlayOn(bool _b)
    {
		if (_b == true)
		{
            CloseImage(img_AnimationMenu_Play);
            OpenImage(img_AnimationMenu_Pause);
        }
		else
		{
            OpenImage(img_AnimationMenu_Play);
            CloseImage(img_AnimationMenu_Pause);
        }
    }




    /// <summary>
    /// Keeps the loop images of this menu and of the showcase-animations menu in step, so both show
    /// the same state.
    /// </summary>
    public void SetAnimationMenu_LoopOn(bool _b)
    {
        if (_b == true)
        {
            OpenImage(Menu_ShowcaseAnimations.img_ShowcaseAnimations_LoopOn);
            CloseImage(Menu_ShowcaseAnimations.img_ShowcaseAnimations_LoopOff);

            OpenImage(img_AnimationMenu_LoopOn);
            CloseImage(img_AnimationMenu_LoopOff);
        }
        else
        {
            CloseImage(img_AnimationMenu_LoopOn);
            OpenImage(img_AnimationMenu_LoopOff);

            CloseImage(Menu_ShowcaseAnimations.img_ShowcaseAnimations_LoopOn);
            OpenImage(Menu_ShowcaseAnimations.img_ShowcaseAnimations_LoopOff);
        }
    }




    public void ResetLoadIndex()
    {
    }

    #endregion


    #region MARKETING SCREENSHOT PANELS

    /// <summary>
    /// Opens the container, hides every child, then shows only the child at _index. _index must be
    /// a valid child index or GetChild throws.
    /// </summary>
    public void DisplayMarketingScreenshotPanel(int _index)
    {
        OpenMenu(pnl_MarketingScreenshots);

        for (int i = 0; i < pnl_MarketingScreenshots.transform.childCount; i++)
        {
            CloseMenu(pnl_MarketingScreenshots.transform.GetChild(i).gameObject);
        }


        OpenMenu(pnl_MarketingScreenshots.transform.GetChild(_index).gameObject);


    }

    #endregion

    #region EDIT CHARACTER 
    #region AdjustableFeatures

    public void activate_adjustable_features_menu(float adjustable_features_scroll_position)
    {
        // Starts from a closed interface and then opens the adjustable-features panel, the edit
        // toolbar and the camera controls. The features button's label becomes "Done".
        DeactivateAllButtons();
        OpenButton(btn_AdjustableFeatures);
        OpenButton(btn_reset_all_adjf);
        SetText(lbl_AdjustableFeatures, "Done");
        
        OpenMenu(pnl_adjustable_features);
        // Restores the panel's scroll position from the given normalized value, where 0 is the
        // bottom and 1 is the top.
        pnl_adjustable_features.GetComponent<ScrollRect>().verticalNormalizedPosition = adjustable_features_scroll_position;

        OpenButton(btn_Options);
        OpenButton(btn_DrawEdit);
        SetText(lbl_DrawEdit, "Draw");
        OpenButton(btn_Animate);
        SetText(lbl_Animate, "Animate");

        OpenButton(btn_CameraZoom);
        OpenButton(btn_CameraMoveAround);
        OpenButton(btn_CameraRoll);
        OpenButton(btn_CameraDistance);
        OpenButton(btn_CameraPan);



        // GameLoop decides whether the rewarded-ad button is shown after this menu opens.
        GameLoop.persistant.DisplayWatchRewardedAdButton();


    }
    #endregion


    //------------------------------------------------------------------------------
    //-- DISPLAY ALL BUTTONS AND SPRITES REQUIRED FOR EDIT CHARACTER SCENE MENU --//
    //------------------------------------------------------------------------------
    //AdjustSelectedFree is ADDITIVE. IMAGES LIKE UNIVERSAL ARE SWAPPED
    public void DisplayAdjustButtonsForLimbs(bool _free, bool _lever, bool _distance)
    {
        // Shows the controls for a selected limb. If exactly one of _free, _lever, _distance is
        // true, jointsHaveMultipleTypes becomes false and that kind's large icon appears. If more
        // than one is true, or none is, the flag stays true and a small icon appears for each true
        // kind. Lever or distance add the Free button in both cases. For example, free and lever
        // true shows the small universal and small lever icons plus Free. All false shows the
        // universal button with no icon.
        CloseAllAdjustSelectedButtons();

        OpenButton(btn_Joint);

        OpenButton(btn_AdjustSelectedAlignedAxis);
        OpenImage(img_AdjustSelectedAlignedAxis);


        OpenButton(btn_AdjustSelectedHorizontalAxis);
        OpenImage(img_AdjustSelectedHorizontalAxis);


        OpenButton(btn_AdjustSelectedVerticalAxis);
        OpenImage(img_AdjustSelectedVerticalAxis);

        jointsHaveMultipleTypes = true;

        OpenButton(btn_AdjustSelectedUniversal);

        if (_free == true && _lever == false && _distance == false)
        {
            jointsHaveMultipleTypes = false;
            OpenImage(img_AdjustSelectedUniversal);
        }

        if (_free == false && _lever == true && _distance == false)
        {
            jointsHaveMultipleTypes = false;
            OpenImage(img_AdjustSelectedUniversal_Lever);
            OpenButton(btn_AdjustSelectedFree);
        }

        if (_free == false && _lever == false && _distance == true)
        {
            jointsHaveMultipleTypes = false;
            OpenImage(img_AdjustSelectedUniversal_Distance);
            OpenButton(btn_AdjustSelectedFree);
        }

        if (jointsHaveMultipleTypes == true)
        {
            if (_free == true)
            {
                OpenImage(img_AdjustSelectedUniversal_Small);
            }
            if (_lever == true)
            {
                OpenImage(img_AdjustSelectedUniversal_Lever_Small);
                OpenButton(btn_AdjustSelectedFree);
            }
            if (_distance == true)
            {
                OpenImage(img_AdjustSelectedUniversal_Distance_Small);
                OpenButton(btn_AdjustSelectedFree);
            }
        }

        OpenButton(btn_AdjustSelectedAdvancedOptions);

        // Applies the current GameLoop advanced-options setting after the basic limb buttons are
        // shown.
        UpdateAdvancedLimbOptions();
    }


    

    /// <summary>
    /// Shows or hides the bone scale and bone-move buttons according to GameLoop's
    /// showAdvancedLimbOptions.
    /// </summary>
    public void UpdateAdvancedLimbOptions()
    {
        if (GameLoop.persistant.showAdvancedLimbOptions == true)
        {
            ActivateAdvancedLimbOptions();
        }
        else
        {
            DeactivateAdvancedLimbOptions();
        }
    }

    /// <summary>
    /// Highlights the advanced-options button and shows bone scale with its icon and the three
    /// bone-move buttons.
    /// </summary>
    public void ActivateAdvancedLimbOptions()
    {
        SelectButton(btn_AdjustSelectedAdvancedOptions, true);

        OpenButton(btn_AdjustSelectedScale);
        OpenImage(img_AdjustSelectedScale_Bone);

        OpenButton(btn_AdjustSelectedMoveBoneAligned);
        OpenButton(btn_AdjustSelectedMoveBoneHorizontal);
        OpenButton(btn_AdjustSelectedMoveBoneVertical);
    }

    /// <summary>
    /// Reverses ActivateAdvancedLimbOptions: it un-highlights the button and hides the same four
    /// buttons and the bone icon.
    /// </summary>
    public void DeactivateAdvancedLimbOptions()
    {
        SelectButton(btn_AdjustSelectedAdvancedOptions, false);


        CloseButton(btn_AdjustSelectedScale);
        CloseImage(img_AdjustSelectedScale_Bone);

        CloseButton(btn_AdjustSelectedMoveBoneAligned);
        CloseButton(btn_AdjustSelectedMoveBoneHorizontal);
        CloseButton(btn_AdjustSelectedMoveBoneVertical);

    }

    //------------------------------------------------------------------------------
    //-- DISPLAY ALL BUTTONS AND SPRITES REQUIRED FOR EDIT PLATFORM SCENE MENU --//
    //------------------------------------------------------------------------------
    public void ActivatePlatformAdjustButtons()
    {
        // Opens only the platform subset and hides nothing, so controls already open stay open. It
        // pairs with CloseAllAdjustSelectedButtons before it to get a clean platform set.
        OpenButton(btn_AdjustSelectedUniversal);

        OpenButton(btn_AdjustSelectedHorizontalAxis);
        OpenButton(btn_AdjustSelectedVerticalAxis);

        OpenImage(img_AdjustSelectedUniversal_Platform);
        OpenImage(img_AdjustSelectedHorizontalAxis_Platform);
        OpenImage(img_AdjustSelectedVerticalAxis_Platform);

        SetText(lbl_Adjust_Selected, "Platform");
        OpenButton(btn_link_model_to_platform_on_off);
    }

    //------------------------------------------------------------------------------
    //-- DISPLAY ALL BUTTONS AND SPRITES REQUIRED FOR EDIT BODY SCENE MENU --//
    //------------------------------------------------------------------------------
    public void ActivateBodyAdjustButtons()
    {
        // Opens the body subset: universal with the position icon, the three axes with the model
        // vertical icon, scale with the model icon, move vertical and flip. It labels the
        // selection "Body", highlights the model button and shows the platform button. It does not
        // close other controls first.
        OpenButton(btn_AdjustSelectedUniversal);
        OpenImage(img_AdjustSelectedUniversal_Position);
        OpenButton(btn_AdjustSelectedAlignedAxis);
        OpenImage(img_AdjustSelectedAlignedAxis);
        OpenButton(btn_AdjustSelectedHorizontalAxis);
        OpenImage(img_AdjustSelectedHorizontalAxis);
        OpenButton(btn_AdjustSelectedVerticalAxis);
        OpenImage(img_AdjustSelectedVerticalAxis_Model);
        OpenButton(btn_AdjustSelectedScale);
        OpenImage(img_AdjustSelectedScale_Model);
        OpenButton(btn_AdjustSelectedMoveVertical);
        OpenButton(btn_AdjustSelectedFlip);

        SetText(lbl_Adjust_Selected, "Body");
        SelectButton(btn_ModelSelect, true);

        OpenButton(btn_platform);
    }

    /// <summary>
    /// Sets the adjust buttons and their icons to unit scale. The exception is the position icon,
    /// whose x scale of -1 mirrors it horizontally.
    /// </summary>
    public void InitializeAllAdjustSelectedButtons()
    {
        btn_AdjustSelectedAlignedAxis.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedHorizontalAxis.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedVerticalAxis.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedUniversal.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedFree.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedScale.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedMoveVertical.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedAdvancedOptions.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedMoveBoneAligned.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedMoveBoneHorizontal.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedMoveBoneVertical.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustSelectedFlip.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_link_model_to_platform_on_off.transform.localScale = new Vector3(1f, 1f, 1f);




        img_AdjustSelectedUniversal.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Small.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Distance.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Distance_Small.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Lever.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Lever_Small.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Model.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Platform.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Water.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedUniversal_Position.transform.localScale = new Vector3(-1f, 1f, 1f);

        img_AdjustSelectedAlignedAxis.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedAlignedAxis_LightBrightness.transform.localScale = new Vector3(1f, 1f, 1f);
        
        img_AdjustSelectedHorizontalAxis.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedHorizontalAxis_Platform.transform.localScale = new Vector3(1f, 1f, 1f);
        
        img_AdjustSelectedVerticalAxis_Platform.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedVerticalAxis.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedVerticalAxis_Model.transform.localScale = new Vector3(1f, 1f, 1f);
        

        img_AdjustSelectedScale_Bone.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AdjustSelectedScale_Model.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_UndoBackwards.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_UndoForwards.transform.localScale = new Vector3(1f, 1f, 1f);

    }


	#endregion


	#region BACKGROUND/PLATFORM SCENE EDIT MENU
	
	/// <summary>
	/// Hides the skin options, the background controls and color picker, lights 1 to 3 and the
	/// platform button with its panel. btn_light_0 is not touched here.
	/// </summary>
	public void MinimizeAllSelectableButtonsAndPanels()
	{
        Debug.Log("MinimizeAllSelectableButtonsAndPanels");
        CloseButton(btn_skin_option_1);
		CloseMenu(pnl_skin_option_1);

		CloseButton(btn_skin_option_2);
		CloseMenu(pnl_skin_option_2);

		CloseButton(btn_skin_option_3);
		CloseMenu(pnl_skin_option_3);


		CloseButton(btn_background);
        CloseButton(btn_background_color);
        CloseButton(btn_BackgroundSkyColor);
        CloseMenu(btn_BackgroundGroundColor);
        CloseMenu(pnl_background);
        CloseMenu(pnl_background_color_picker);

		CloseButton(btn_light_1);
		CloseButton(btn_light_2);
		CloseButton(btn_light_3);

		CloseButton(btn_platform);
		CloseMenu(pnl_platform);
	}

	/// <summary>
	/// Shows the controls for a directional light after clearing every selector's highlight. It
	/// shows universal with its icon, aligned axis with the brightness icon, lights 1 to 3, the
	/// platform button and the color button. Selection 2 to 5 sets the label and highlights light
	/// button 0 to 3, so 3 gives "Directional Light 2" and btn_light_1. Any other value leaves the
	/// label unchanged and no light highlighted.
	/// </summary>
	public void DisplayAllDirectionalLightButtons(int currentSelection)
	{
        Debug.Log("DisplayAllLightButtons");
        deselect_all_selectable_buttons();
		OpenButton(btn_AdjustSelectedUniversal);
        OpenButton(btn_AdjustSelectedAlignedAxis);
        OpenImage(img_AdjustSelectedUniversal);
        OpenImage(img_AdjustSelectedAlignedAxis_LightBrightness);

        OpenButton(btn_light_1);
		OpenButton(btn_light_2);
		OpenButton(btn_light_3);


		OpenButton(btn_platform);

        SetText(lbl_color_change, "Color");
        OpenButton(btn_color_change);

        switch (currentSelection)
		{
		case 2:
			SetText(lbl_Adjust_Selected, "Directional Light 1");
			SelectButton(btn_light_0, true);
			break;
		case 3:
			SetText(lbl_Adjust_Selected, "Directional Light 2");
			SelectButton(btn_light_1, true);
			break;
		case 4:
			SetText(lbl_Adjust_Selected, "Lamp Light 1");
			SelectButton(btn_light_2, true);
			break;
		case 5:
			SetText(lbl_Adjust_Selected, "Lamp Light 2");
			SelectButton(btn_light_3, true);
			break;
		}
	}

	/// <summary>
	/// Like the directional version, but it uses the position icon on universal and also shows the
	/// move-vertical button. The same 2 to 5 mapping sets the label and highlight.
	/// </summary>
	public void DisplayAllPointLightButtons(int currentSelection)
	{
        Debug.Log("DisplayAllLightButtons");
        deselect_all_selectable_buttons();
        OpenButton(btn_AdjustSelectedUniversal);
        OpenButton(btn_AdjustSelectedAlignedAxis);
        OpenImage(img_AdjustSelectedUniversal_Position);
        OpenImage(img_AdjustSelectedAlignedAxis_LightBrightness);
        OpenButton(btn_AdjustSelectedMoveVertical);

        OpenButton(btn_light_1);
        OpenButton(btn_light_2);
        OpenButton(btn_light_3);


        OpenButton(btn_platform);

        SetText(lbl_color_change, "Color");
        OpenButton(btn_color_change);

        switch (currentSelection)
        {
            case 2:
                SetText(lbl_Adjust_Selected, "Directional Light 1");
                SelectButton(btn_light_0, true);
                break;
            case 3:
                SetText(lbl_Adjust_Selected, "Directional Light 2");
                SelectButton(btn_light_1, true);
                break;
            case 4:
                SetText(lbl_Adjust_Selected, "Lamp Light 1");
                SelectButton(btn_light_2, true);
                break;
            case 5:
                SetText(lbl_Adjust_Selected, "Lamp Light 2");
                SelectButton(btn_light_3, true);
                break;
        }
    }


    /// <summary>
    /// Resets the highlight colors of every light, model, platform, background and skin button. It
    /// changes colors only, not visibility.
    /// </summary>
    public void deselect_all_selectable_buttons()
    {
        Debug.Log("deselect_all_selectable_buttons");
        SelectButton(btn_light_0, false);
        SelectButton(btn_light_1, false);
        SelectButton(btn_light_2, false);
        SelectButton(btn_light_3, false);
        SelectButton(btn_ModelSelect, false);
        SelectButton(btn_platform, false);
        SelectButton(btn_background, false);
        SelectButton(btn_skin_option_1, false);
        SelectButton(btn_skin_option_2, false);
        SelectButton(btn_skin_option_3, false);

    }

    #endregion

    /// <summary>
    /// Opens the animation menu showing the play image, the "OK" label on the animate button, the
    /// "Frame Control" label and the loop state given. It also restores the list's scroll position
    /// and shows the camera, grid and options buttons.
    /// </summary>
    public void OpenAnimationMenu(bool animation_is_looping, float animation_scroll_position)
    {
        Debug.Log("OpenAnimationMenu");
        SetText(lbl_Animate, "OK");
		OpenImage(img_AnimationMenu_Play);
        CloseImage(img_AnimationMenu_Pause);


        SetText(lbl_AnimationMenu_SpeedControl, "Frame Control");

		SetAnimationMenu_LoopOn(animation_is_looping);

        OpenMenu(pnl_AnimationMenu);
        OpenButton(btn_Animate);
        OpenButton(btn_AnimationMenu_Cancel);
        pnl_AnimationMenu_Grid.verticalNormalizedPosition = animation_scroll_position;

        OpenButton(btn_CameraZoom);
        OpenButton(btn_CameraMoveAround);
        OpenButton(btn_CameraRoll);
        OpenButton(btn_CameraDistance);
        OpenButton(btn_CameraPan);
        OpenButton(btn_grid);
        OpenButton(btn_Options);

        GameLoop.persistant.DisplayWatchRewardedAdButton();
    }

    /// <summary>
    /// Rebuilds edit mode. GameLoop's deactivate_all_buttons runs first, then this opens the edit
    /// toolbar, camera, lights, model and platform buttons. The features button appears only when
    /// GlobalInfo.uses_adjustable_features is set, and the unlock-time control only while the user
    /// is using coins.
    /// </summary>
    public void activate_edit_mode_buttons()
    {
        Debug.Log("activate_edit_mode_buttons");
        GameLoop.persistant.deactivate_all_buttons(); //GLOBAL VAR
        SetText(lbl_DrawEdit, "Draw");
        SetText(lbl_Animate, "Animate");

        OpenButton(btn_Animate);
        OpenButton(btn_grid);
        OpenButton(btn_DrawEdit);
        OpenButton(btn_Options);

        OpenButton(btn_CameraZoom);
        OpenButton(btn_CameraMoveAround);
        OpenButton(btn_CameraRoll);
        OpenButton(btn_CameraDistance);
        OpenButton(btn_CameraPan);


        OpenButton(btn_light_0);
        OpenButton(btn_light_1);
        OpenButton(btn_light_2);
        OpenButton(btn_light_3);

        OpenButton(btn_ModelSelect);

        OpenButton(btn_platform);

        if(GlobalInfo.uses_adjustable_features == true)
        {
            OpenButton(btn_AdjustableFeatures);
        }
        GameLoop.persistant.DisplayWatchRewardedAdButton();

        if (AdsMaster.adsMaster.GetUserIsUsingCoins())
        {
            btn_UnlockTime.SetActive(true);
        }
        else
        {
            btn_UnlockTime.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the draw-mode toolbar. It shows buy no-ads only when that purchase exists and is not
    /// owned. When the purchase does not exist, it also hides the no-ads entry in the options menu.
    /// It does not close edit controls itself.
    /// </summary>
    public void activate_draw_mode_buttons()
    {
        Debug.Log("activate_draw_mode_buttons");
        SetText(lbl_DrawEdit, "Edit");
        OpenButton(btn_DrawEdit);
        OpenButton(btn_SaveScreenshot);
        OpenButton(btn_HideButtons);
        OpenButton(btn_Options);
        OpenButton(btn_grid);

        OpenButton(btn_CameraZoom);


        if (AppData.appData.appContainsIAP_NoAds == true)
        {
            if (AppData.appData.iAPOwn_NoAds == true)
            {
                CloseButton(btn_BuyNoAds);
            }
            else
            {
                OpenButton(btn_BuyNoAds);
            }
        }
        else
        {
            CloseButton(btn_BuyNoAds);
            CloseButton(Menu_Options.btn_OptionsNoAds);
        }

        GameLoop.persistant.DisplayWatchRewardedAdButton();

        if (AdsMaster.adsMaster.GetUserIsUsingCoins())
        {
            btn_UnlockTime.SetActive(true);
        }
        else
        {
            btn_UnlockTime.SetActive(false);
        }
    }



    /// <summary>
    /// Delegates to the tutorial component held by GameLoop.
    /// </summary>
    public void TutorialCloseAll()
    {
        GameLoop.persistant.tutorial.CloseTutorial();
    }

    /// <summary>
    /// Hides every edit-mode control. btn_UnlockTime is a GameObject, so it is closed with
    /// CloseMenu.
    /// </summary>
    public void CloseEditMenu()
    {
        
        CloseButton(btn_Options);
        CloseButton(btn_DrawEdit);
        CloseButton(btn_Animate);
        CloseButton(btn_WatchRewardedAd);
        CloseMenu(btn_UnlockTime);
        

        CloseButton(btn_AdjustableFeatures);

        CloseButton(btn_BuyNoAds);

        CloseButton(btn_grid);
        CloseButton(btn_Joint);

        CloseButton(btn_CameraZoom);
        CloseButton(btn_CameraMoveAround);
        CloseButton(btn_CameraRoll);
        CloseButton(btn_CameraDistance);
        CloseButton(btn_CameraPan);

        CloseButton(btn_light_0);
        CloseButton(btn_light_1);
        CloseButton(btn_light_2);
        CloseButton(btn_light_3);

        CloseButton(btn_ModelSelect);
        CloseButton(btn_platform);
    }

    /// <summary>
    /// Hides the draw-mode toolbar, including the buy no-ads button.
    /// </summary>
    public void CloseDrawMenu()
    {
        CloseButton(btn_HideButtons);
        CloseButton(btn_DrawEdit);
        CloseButton(btn_SaveScreenshot);
        CloseButton(btn_Options);
        CloseButton(btn_grid);
        CloseButton(btn_CameraZoom);

        CloseButton(btn_BuyNoAds);
    }

    /// <summary>
    /// Hides the full-screen panels and sub-menus. The sub-menu components are hidden through their
    /// gameObjects.
    /// </summary>
    public void CloseAllMenus()
    {
        CloseMenu(img_DeskBackgroundScene);
        CloseMenu(Menu_Options.gameObject);
        CloseMenu(pnl_LoadState);
        CloseMenu(pnl_BatterySaver);
        CloseMenu(Menu_PurchaseMenu.gameObject);
        CloseMenu(pnl_PurchaseSuccess);
        CloseMenu(pnl_SaveSuccess);
        CloseMenu(Menu_ShowcaseAnimations.gameObject);
        CloseMenu(Menu_ShowcaseSkins.gameObject);
        CloseMenu(pnl_Credits);
        CloseMenu(pnl_PurchaseNoAds);

        CloseMenu(Menu_RewardedAds.gameObject);
        CloseMenu(pnl_CoinsDepleted);

        CloseMenu(Menu_UseCoins.gameObject);

        CloseMenu(pnl_GDPRConsentMenu);
    }


    /// <summary>
    /// Hides every adjust button and every icon variant that the Activate/Display methods can open,
    /// plus the joint and undo buttons. This gives those methods a clean starting set.
    /// </summary>
    public void CloseAllAdjustSelectedButtons()
    {
        Debug.Log("CloseAllAdjustSelectedButtons");
        //CLOSE DEFAULT BUTTONS AND SPRITES
        CloseButton(btn_Joint);
        CloseButton(btn_AdjustSelectedUniversal);
        CloseImage(img_AdjustSelectedUniversal);
        CloseImage(img_AdjustSelectedUniversal_Small);
        CloseImage(img_AdjustSelectedUniversal_Distance);
        CloseImage(img_AdjustSelectedUniversal_Distance_Small);
        CloseImage(img_AdjustSelectedUniversal_Lever);
        CloseImage(img_AdjustSelectedUniversal_Lever_Small);
        CloseImage(img_AdjustSelectedUniversal_Model);
        CloseImage(img_AdjustSelectedUniversal_Platform);
        CloseImage(img_AdjustSelectedUniversal_Water);
        CloseImage(img_AdjustSelectedUniversal_Position);

        CloseButton(btn_AdjustSelectedFree);

        CloseButton(btn_AdjustSelectedAlignedAxis);
        CloseImage(img_AdjustSelectedAlignedAxis_LightBrightness);
        CloseImage(img_AdjustSelectedAlignedAxis);

        CloseButton(btn_AdjustSelectedHorizontalAxis);
        CloseImage(img_AdjustSelectedHorizontalAxis);
        CloseImage(img_AdjustSelectedHorizontalAxis_Platform);

        CloseButton(btn_AdjustSelectedVerticalAxis);
        CloseImage(img_AdjustSelectedVerticalAxis_Model);
        CloseImage(img_AdjustSelectedVerticalAxis_Platform); 
        CloseImage(img_AdjustSelectedVerticalAxis); 
        CloseButton(btn_link_model_to_platform_on_off);

        CloseButton(btn_AdjustSelectedScale);
		CloseImage(img_AdjustSelectedScale_Bone);
        CloseImage(img_AdjustSelectedScale_Model);

        CloseButton(btn_AdjustSelectedMoveVertical);

        CloseButton(btn_AdjustSelectedAdvancedOptions);
        CloseButton(btn_AdjustSelectedMoveBoneAligned);
        CloseButton(btn_AdjustSelectedMoveBoneHorizontal);
        CloseButton(btn_AdjustSelectedMoveBoneVertical);
        CloseButton(btn_AdjustSelectedFlip);

        CloseButton(btn_UndoBackwards);
        CloseButton(btn_UndoForwards);
    }

    /// <summary>
    /// Broadest reset. It runs the draw, edit, screen-move, menus and adjust-button closers, closes
    /// the tutorial and screenshot panels, asks GameLoop to close selection info, and hides the
    /// remaining loose controls and the animation and features panels.
    /// </summary>
    public void DeactivateAllButtons()
    {
        Debug.Log("DeactivateAllButtons()");
        CloseDrawMenu();
        CloseEditMenu();
        CloseScreenMoveMenu();
        CloseAllMenus();
        CloseAllAdjustSelectedButtons();

        GameLoop.persistant.tutorial.CloseTutorial();


        CloseMenu(pnl_SaveScreenshot);

        CloseMenu(pnl_ssIOS);
        CloseMenu(pnl_ssAndroid);
        CloseMenu(pnl_ssPC);

        CloseMenu(pnl_tutorial);

        GameLoop.persistant.CloseSelectionInfo(false);
        CloseImage(img_information_notification);

        CloseButton(btn_Deselect);

        CloseMenu(pnl_JointOptions);


        CloseButton(btn_link_model_to_platform_on_off);
        CloseButton(btn_background);
        CloseButton(btn_background_color);
        CloseButton(btn_skin_option_1);
        CloseButton(btn_skin_option_2);
        CloseButton(btn_skin_option_3);

        CloseButton(btn_reset_all_adjf);
        
        CloseMenu(pnl_AnimationMenu);
        CloseButton(btn_AnimationMenu_Cancel);
        CloseMenu(pnl_adjustable_features);

        CloseButton(btn_WatchRewardedAd);



        FastAddClose(); //MAYBE TEMPORARY


    }
    #endregion



    #region LOCAL FUNCTIONS
    /// <summary>
    /// Sets the animation menu's panel, scroll view, buttons, labels and loop and play images to
    /// unit scale.
    /// </summary>
    public void InitializeAnimationMenu()
    {
        pnl_AnimationMenu.transform.localScale = new Vector3(1f, 1f, 1f);

        pnl_AnimationMenu_Grid.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_Animate.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_AnimationMenu_LoopOnOff.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AnimationMenu_Previous.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AnimationMenu_Next.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_AnimationMenu_PlayPause.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AnimationMenu_SpeedControl.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AnimationMenu_Cancel.transform.localScale = new Vector3(1f, 1f, 1f);
        

        lbl_AnimationMenu_SpeedControl.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_Animate.transform.localScale = new Vector3(1f, 1f, 1f);


        img_AnimationMenu_LoopOn.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AnimationMenu_LoopOff.transform.localScale = new Vector3(1f, 1f, 1f);

        img_AnimationMenu_Play.transform.localScale = new Vector3(1f, 1f, 1f);
        img_AnimationMenu_Pause.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Sets the screenshot panels, their location button groups and their labels to unit scale for
    /// each platform variant.
    /// </summary>
    public void InitializeScreenshotPanels()
    {
        pnl_SaveScreenshot.transform.localScale = new Vector3(1f, 1f, 1f);

        pnl_ssAndroid.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_ssIOS.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_ssPC.transform.localScale = new Vector3(1f, 1f, 1f);

        pnl_ssAndroid_location_buttons.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_ssPC_location_buttons.transform.localScale = new Vector3(1f, 1f, 1f);

        lbl_ssAndroid_transparency_toggle.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ssIOS_transparency_toggle.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ssPC_transparency_toggle.transform.localScale = new Vector3(1f, 1f, 1f);

        lbl_ssAndroid_location.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ssPC_location.transform.localScale = new Vector3(1f, 1f, 1f);

        lbl_ssAndroid_size.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ssPC_size.transform.localScale = new Vector3(1f, 1f, 1f);

    }

    /// <summary>
    /// Bulk unit-scale setup, called first in SetReferences after the tutorial. It runs the
    /// purchase, animation and screenshot initializers, then resets the remaining panels, buttons,
    /// images, labels and sliders one by one.
    /// </summary>
    public void InitializeAllButtons()
    {

        InitializePurchaseMenu();
        InitializeAnimationMenu();
        InitializeScreenshotPanels();

        pnl_MinimizeMainScreenButtons.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_TopRightButtons.transform.localScale = new Vector3(1f, 1f, 1f);




        pnl_MarketingScreenshots.transform.localScale = new Vector3(1f, 1f, 1f);
        // The marketing container is hidden here at setup. DisplayMarketingScreenshotPanel is what
        // opens it.
        CloseMenu(pnl_MarketingScreenshots);

        btn_ScreenMoveStretch.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ScreenMoveRotate90.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ScreenMoveRotate.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_HideButtons.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_HideButtons.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ScreenMovePickImage.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_ScreenMovePickImage.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_ScreenMovePickImageFolder.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_ScreenMoveOff.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ScreenMoveReset.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ScreenMovePosition.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_ScreenMoveGrid.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_ScreenMoveBackground.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_ScreenMove4arrows.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ScreenMoveScale.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_ScreenMoveScale.transform.localScale = new Vector3(1f, 1f, 1f);




        sli_background_hue_slider.transform.localScale = new Vector3(1f, 1f, 1f);
        sli_background_saturation_slider.transform.localScale = new Vector3(1f, 1f, 1f);
        sli_background_value_slider.transform.localScale = new Vector3(1f, 1f, 1f);

        spr_background_color_revert.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_background_color_revert.transform.localScale = new Vector3(1f, 1f, 1f);






        btn_background_skybox_0.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_background_skybox_1.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_background_skybox_2.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_background_color_0.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_background_color_1.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_background_color_2.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_background_color.transform.localScale = new Vector3(1f, 1f, 1f);


        spr_BackgroundSkyColor.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_BackgroundSkyColor.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_BackgroundSkyColor.transform.localScale = new Vector3(1f, 1f, 1f);


        spr_BackgroundGroundColor.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_BackgroundGroundColor.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_BackgroundGroundColor.transform.localScale = new Vector3(1f, 1f, 1f);


        pnl_background.transform.localScale = new Vector3(1f, 1f, 1f);


        pnl_background_color_picker.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_color_brightness.transform.localScale = new Vector3(1f, 1f, 1f);


        spr_color_previous.transform.localScale = new Vector3(1f, 1f, 1f);


        img_light_0.transform.localScale = new Vector3(1f, 1f, 1f);
        img_light_1.transform.localScale = new Vector3(1f, 1f, 1f);
        img_light_2.transform.localScale = new Vector3(1f, 1f, 1f);
        img_light_3.transform.localScale = new Vector3(1f, 1f, 1f);


        spr_value_color_background.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_saturation_color_background.transform.localScale = new Vector3(1f, 1f, 1f);
        spr_background_color.transform.localScale = new Vector3(1f, 1f, 1f);



        pnl_tutorial.transform.localScale = new Vector3(1f, 1f, 1f);


        img_selection_info.transform.localScale = new Vector3(1f, 1f, 1f);

        img_information_notification.transform.localScale = new Vector3(1f, 1f, 1f);

        pnl_Credits.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_BatterySaver.transform.localScale = new Vector3(1f, 1f, 1f);


        btn_SaveScreenshot.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_DrawEdit.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_Deselect.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_Joint.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_JointOptions.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_grid.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_Options.transform.localScale = new Vector3(1f, 1f, 1f);

        txt_fps_touching_value.transform.localScale = new Vector3(1f, 1f, 1f);

        txt_fps_notouching_value.transform.localScale = new Vector3(1f, 1f, 1f);

		sli_touching_fps_slider.transform.localScale = new Vector3(1f, 1f, 1f);
		sli_notouching_fps_slider.transform.localScale = new Vector3(1f, 1f, 1f);



        sli_hue_slider.transform.localScale = new Vector3(1f, 1f, 1f);

        sli_saturation_slider.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_background.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_platform.transform.localScale = new Vector3(1f, 1f, 1f);

        lbl_skin_option_1.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_skin_option_2.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_skin_option_3.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_skin_option_1.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_skin_option_2.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_skin_option_3.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_skin_option_1.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_skin_option_2.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_skin_option_3.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_CameraZoom.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_CameraMoveAround.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_CameraRoll.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_CameraPan.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_CameraDistance.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_light_0.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_light_1.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_light_2.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_light_3.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_ModelSelect.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_reset_all_adjf.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_AdjustableFeatures.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_adjustable_features.transform.localScale = new Vector3(1f, 1f, 1f);

        spr_color_change.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_information_notification.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_Adjust_Selected.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_color_change.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_AdjustableFeatures.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_DrawEdit.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_platform.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_selection_info.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_color_picker.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_color_change.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_background_color.transform.localScale = new Vector3(1f, 1f, 1f);

    }
    #endregion
}
