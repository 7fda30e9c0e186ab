/*
 * Static fields hold app-wide settings: the current mannequin's name and resource paths, feature
 * flags, free-item counts, default platform, background, grid and light values, link strings, and
 * the button color blocks. The static methods copy their arguments into these fields or build
 * strings from them, so readers see whatever the last call wrote, and nothing enforces an order.
 * Fields with no initializer stay null, false or zero until something assigns them.
 * buttonStandard, buttonActive and buttonScrollBar keep default ColorBlock values until
 * InitializeGlobalAppVariables runs, and currentPlatform, appRate and app_website_collection stay
 * unset until GetPlatformSpecificData runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalInfo
{
	public static int AppTheme = 0;

	public static int appDefaultRecommendedProduct = 0;

	public static string iap_full_version = "";

	public static int mannequinVersion = 1;

	public static string mannequinName = "Default";

	public static string mannequinSlug = "default";

	public static string mannequinAssetBundleSlug = "default";

	public const int appVersionNumber = 3;

	public static string assetBundleURL = "";

	public static string mannequinImage_Full = "img_full_version";

	public static string folderAppName = "AppName/";

	public static string folderMannequinName = "Mannequin/";

	public static bool mannequinIAP_Full_IsFree;

	/// <summary>
	/// Null until LoadMannequinInfo builds it from the slug.
	/// </summary>
	public static string mannequinPrefabSlug;

	/// <summary>
	/// Only assetBundleAndroid changes this flag.
	/// </summary>
	public static bool mannequinUsesAssetBundle = false;

	public static string[] mannequinTags;

	public const string folderAppMannequinThumbs = "MannequinThumbs/";

	public const string folderAppProducts = "Products/";

	public const string folderMainMannequins = "Mannequins/";

	public const string folderAssets = "AssetBundle/";

	public const string folderMaterials = "Materials/";

	public const string folderThumbs = "Thumbs/";

	public const string folderPrefab = "Prefab/";

	public static string productImageSubscription;

	public static string productImageDownloadPass;

	public static string productImageNoAds;

	public static string productImageFullVersion;

	public static string mannequinCreditCreatedBy;

	public static string mannequinCreditLink;

	public static bool mannequinUpdateRequired = false;

	public static string app_website = "http://figure-app.example/";

	public static string app_website_button = "figure-app.example";

	public static string app_facebook = "https://www.facebook.com/FigureApp/";

	public static string app_website_tutorial = "http://figure-app.example/tutorial/";

	public static string app_website_collaborate = "http://figure-app.example/collaborate/";

	public static string app_website_lessons = "http://figure-app.example/drawing-lessons/";

	public static string app_website_community = "http://figure-app.example/community/";

	public static string appRate;

	public static string app_website_collection;

	public static string appContact = "http://figure-app.example/contact/";

	public static string appNewsletter = "http://figure-app.example/newsletter/";

	public static string app_subscription_list = "http://figure-app.example/newsletter/";

	public static string appPrivacyPolicy = "http://figure-app.example/privacy-policy/";

	public static string appCreatorWebsite = "http://figure-artist.example";

	public const string app_save_folder = "/3DMannequins";

	public static string save_location_sdcard = "/sdcard";

	/// <summary>
	/// Evaluated once when the class is first initialized. DoNotVerify returns the folder path
	/// without checking that the folder exists, and a "/" is appended so a file name can follow
	/// directly.
	/// </summary>
	public static string save_location_mydocuments = System.Environment.GetFolderPath (System.Environment.SpecialFolder.MyDocuments, System.Environment.SpecialFolderOption.DoNotVerify) + "/";

	public static string save_location_mypictures = System.Environment.GetFolderPath (System.Environment.SpecialFolder.MyPictures, System.Environment.SpecialFolderOption.DoNotVerify) + "/";

	public static string app_purchase_product = "";

	public const string appMissionStatement = "Our mission is to create an ever expanding list of high quality 3D drawing mannequins with an easy-to-use interface so that you can draw your favorite things in any pose you want!";

	public static string[] model_prefab_name;

	/// <summary>
	/// Each numberOfAvailable* count pairs with a number_of_free_* count below. Skin options 2 and
	/// 3 have const free counts, while option 1, animations and adjustable features have static
	/// ones that can be reassigned.
	/// </summary>
	public static int numberOfAvailableSkin1 = 5;

	public static int numberOfAvailableSkin2 = 5;

	public static int numberOfAvailableSkin3 = 5;

	public static int numberOfAvailableAnimations = 5;

	public static int numberOfAvailableAdjustableFeatures = 5;

	public const int number_of_free_skin_option_2 = 1;

	public const int number_of_free_skin_option_3 = 1;

	public static int number_of_free_animations = 2;

	public static int number_of_free_skin_option_1 = 1;

	public static int number_of_free_adjustable_features = 2;

	public static bool lever_axis_flipped = false;

	public static bool uses_accessory_options = false;

	public static bool uses_platform_options = false;

	public static bool uses_adjustable_features = false;

	public static bool uses_background_image_from_file = false;

	public static bool uses_skin_showcase = false;

	public static bool uses_animation_showcase = false;

	public static int default_skin_option_1;

	public static int default_skin_option_2;

	public static int default_skin_option_3;

	public static float default_animation_speed = 0.5f;

	public const string folderPlatforms = "Platforms/";

	public const string prefixPlatformMat = "mat_platform_";

	public const string prefixPlatformThumb = "thumb_platform_";

	public static int default_platform = 0;

	/// <summary>
	/// Both platform arrays start null, and nothing in this class allocates them.
	/// </summary>
	public static string[] platform_material;

	public static string[] platform_material_name;

	public static bool uses_water = false;

	public static bool default_water_is_on = false;

	/// <summary>
	/// These mirror the shared Constants values, so currentPlatform can be compared against either
	/// name.
	/// </summary>
	public const int PLATFORM_ANDROID = Constants.PlatformAndroid;
	public const int PLATFORM_IOS = Constants.PlatformIOS;
	public const int PLATFORM_PC = Constants.PlatformPC;
	/// <summary>
	/// Stays 0 until GetPlatformSpecificData sets it.
	/// </summary>
	public static int currentPlatform;

	/// <summary>
	/// Single member whose value comes from Constants.
	/// </summary>
	public enum ScreenshotSaveLocation { GALLERY = Constants.Location_Gallery }

	public static float default_light_0_intensity = 2f;

	public static float default_light_1_intensity = 0f;

	public static float default_light_2_intensity = 0f;

	public static float default_light_3_intensity = 0.5f;

	//Current Model Title
	public static string model_name = "New Model";

	//Drawing Scene Background
	public const string folderBackgrounds = "Backgrounds/";

	public const string folderBackgroundThumbs = "Thumbs/";

	public const string prefixBackgroundImage = "img_background_";

	public const string prefixBackgroundSkybox = "skybox_";

	public const string prefixBackgroundThumbImage = "thumb_img_";

	public const string prefixBackgroundThumbSkybox = "thumb_skybox_";

	//default Grid Values
	public const float defaultGridTiling = 8f;

	/// <summary>
	/// GridControl.GridReset writes 0, 0 and 8 directly instead of reading these constants, so
	/// changing them here does not change what a reset restores.
	/// </summary>
	public const float defaultGridOffsetX = 0f;

	public const float defaultGridOffsetY = 0f;

	/// <summary>
	/// Overwritten by DefaultBackground, together with defaultBackgroundID.
	/// </summary>
	public static int defaultBackgroundType = 0;

	public static int defaultBackgroundID = 0;

	public static bool MAIN_MENU = false;

	public static int sceneState = 0;

	/// <summary>
	/// Every color keeps white RGB and varies only alpha, so the buttons differ only in opacity.
	/// </summary>
	public static Color buttonImageColorNormal = new Color (1f, 1f, 1f, 1f);

	public static Color buttonImageColorActive = new Color (1f, 1f, 1f, 1f);

	public static Color buttonImageScrollBack = new Color (1f, 1f, 1f, 0.5f);

	public static Color buttonColorScrollHandleNormalHighlighted = new Color (1f, 1f, 1f, 0.75f);

	public static Color buttonColorScrollHandlePressed = new Color (1f, 1f, 1f, 1f);

	public static Color buttonColorScrollHandleInactive = new Color (1f, 1f, 1f, 0.5f);

	public static Color buttonColorStandardNormalHighlighted = new Color (1f, 1f, 1f, 0.5f);

	public static Color buttonColorStandardPressed = new Color (1f, 1f, 1f, 0.75f);

	public static Color buttonColorStandardInactive = new Color (1f, 1f, 1f, 0.5f);

	public static Color buttonColorActiveNormalHighlighted = new Color (1f, 1f, 1f, 0.75f);

	public static Color buttonColorActivePressed = new Color (1f, 1f, 1f, 0.75f);

	public static Color buttonColorActiveInactive = new Color (1f, 1f, 1f, 0.5f);

	//variable to store button type
	int button_type;

	//Adjustable Colors for BUTTONS//
	ColorBlock cb;

	int a;

	public static int b;

	public static int c;

	//ColorBlocks for different types of Buttons
	public static ColorBlock buttonScrollBar;

	public static ColorBlock buttonStandard;

	public static ColorBlock buttonActive;

	public static float canvasWidth;

	public static float canvasHeight;

	/// <summary>
	/// Each derived field is built from the arguments plus the current folderAppName, so
	/// folderAppName must be set before this call. For example, with _slug "robot" and the default
	/// folderAppName, mannequinPrefabSlug becomes "3dx_robot" and mannequinImage_Full becomes
	/// "App/AppName/MannequinThumbs/img_robot_full".
	/// </summary>
	public static void LoadMannequinInfo (int _version, string _name, string _slug, string _mannequinFolderName)
	{
		mannequinVersion = _version;

		mannequinName = _name;

		mannequinSlug = _slug;

		// Reads mannequinSlug, so it must follow the assignment above.
		mannequinPrefabSlug = "3dx_" + mannequinSlug;

		folderMannequinName = _mannequinFolderName;

		mannequinImage_Full = "App/" + folderAppName + folderAppMannequinThumbs + "img_" + _slug + "_full";

		// Resets the bundle slug to the plain slug, replacing any value set before.
		mannequinAssetBundleSlug = mannequinSlug;
	}

	public static void assetBundleAndroid (string _appLink)
	{
		// Only an exact empty string turns bundle use off. Any other value, null included, fails
		// this comparison and turns it on. The link is then stored unchanged.
		if (_appLink == "") {
			mannequinUsesAssetBundle = false;
		} else {
			mannequinUsesAssetBundle = true;
		}

		assetBundleURL = _appLink;
	}

	public static void assetBundleIOSappl (string _appLink)
	{

	}

	public static void CreditInfo (string creator, string link)
	{
		mannequinCreditCreatedBy = creator;

		mannequinCreditLink = link;
	}

	/// <summary>
	/// Copies both defaults without range checks, so an out-of-range platform index is stored as
	/// given.
	/// </summary>
	public static void DefaultPlatform (int _platform, bool _waterIsOn)
	{
		default_platform = _platform;

		default_water_is_on = _waterIsOn;
	}

	public static void DefaultBackground (int _backgroundtype, int _backgroundID)
	{
		defaultBackgroundType = _backgroundtype;

		defaultBackgroundID = _backgroundID;
	}

	//Initialize the Three Different Buttons that are available in the app
	public static void InitializeGlobalAppVariables ()
	{

		//initialize the Buttons for on/off buttons
		buttonStandard.normalColor = buttonColorStandardNormalHighlighted;
		// ColorBlock is a struct, so its fields are set in place on the static field. Normal and
		// highlighted share one color, which means hovering makes no visible change.
		buttonStandard.highlightedColor = buttonColorStandardNormalHighlighted;
		buttonStandard.pressedColor = buttonColorStandardPressed;
		buttonStandard.disabledColor = buttonColorStandardInactive;
		// A multiplier of 1 leaves each state color unscaled.
		buttonStandard.colorMultiplier = 1;
		// Transitions between states fade over 0.1 seconds.
		buttonStandard.fadeDuration = 0.1f;

		//initialize the Buttons for on/off buttons
		buttonActive.normalColor = buttonColorActiveNormalHighlighted;
		// Same layout as the standard block, but with the active colors, so a toggled-on button is
		// drawn at a higher alpha (0.75 instead of 0.5).
		buttonActive.highlightedColor = buttonColorActiveNormalHighlighted;
		buttonActive.pressedColor = buttonColorActivePressed;
		buttonActive.disabledColor = buttonColorActiveInactive;
		buttonActive.colorMultiplier = 1;
		buttonActive.fadeDuration = 0.1f;

		//initialize the Buttons for scrollbar buttons
		buttonScrollBar.normalColor = buttonColorScrollHandleNormalHighlighted;
		// Scrollbar handles use 0.75 alpha at rest and full opacity when pressed.
		buttonScrollBar.highlightedColor = buttonColorScrollHandleNormalHighlighted;
		buttonScrollBar.pressedColor = buttonColorScrollHandlePressed;
		buttonScrollBar.disabledColor = buttonColorScrollHandleInactive;
		buttonScrollBar.colorMultiplier = 1;
		buttonScrollBar.fadeDuration = 0.1f;
	}

	public static void GetPlatformSpecificData ()
	{
		// Only Android and iPhone players are told apart. The editor, desktop and every other
		// runtime fall through to PLATFORM_PC.
		if (Application.platform == RuntimePlatform.Android) {
			currentPlatform = PLATFORM_ANDROID;
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			currentPlatform = PLATFORM_IOS;
		} else {
			currentPlatform = PLATFORM_PC;
		}
		// The store link is built from Application.identifier on every platform, including iOS and
		// PC, since it sits outside the branches above.
		appRate = "http://play.google.com/store/apps/details?id=" + Application.identifier;
		app_website_collection = "http://figure-app.example/collection/";
	}

	public static void AppStartingInfoMessage (string _str)
	{
	}

	/// <summary>
	/// The parameter defaults differ from the field initializers. A call with no arguments sets
	/// light 0 to 1.3 and light 3 to 0, whereas the initializers give 2 and 0.5. Lights 1 and 2 are
	/// 0 in both cases.
	/// </summary>
	public static void DefaultLightIntensity (float light0 = 1.3f, float light1 = 0, float light2 = 0, float light3 = 0)
	{
		default_light_0_intensity = light0;

		default_light_1_intensity = light1;

		default_light_2_intensity = light2;

		default_light_3_intensity = light3;
	}

}
