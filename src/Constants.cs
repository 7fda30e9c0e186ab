/*
 * Holds the app's shared fixed values: store product slugs, key strings for saved data, integer
 * codes for app variants, menus, selections and statuses, on-screen labels and sales text, gesture
 * sensitivities, file names, and skin resource names. Nearly every member is a public const, which
 * C# copies into each place that reads it at compile time, so callers write Constants.X with no
 * instance. The only changeable members are six static Color fields shared by all code, so a write
 * to one from anywhere changes the value every later reader sees. The integer groups act as
 * hand-written enums: within each group the values are distinct, and code that switches on them
 * depends on those exact numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;


/// <summary>
/// Derives from MonoBehaviour, yet every member is static or const, so reading them needs no
/// instance or scene object.
/// </summary>
public class Constants : MonoBehaviour
{
	/// <summary>
	/// Product slugs. The full slug starts with an underscore, so it reads as a suffix joined onto
	/// another identifier, while the others stand alone; for example, an id x plus this slug gives
	/// x_full.
	/// </summary>
	public const string PURCHASE_SLUG_FULL = "_full";
	public const string PURCHASE_SLUG_SUBSCRIPTION = "subscription";
	public const string PURCHASE_SLUG_DOWNLOADPASS = "downloadpass";
	public const string PURCHASE_SLUG_NOADS = "noads";
	public const string PURCHASE_SLUG_OLDFULLVERSION = "fullversion";
	/// <summary>
	/// Both begin with an underscore, so they are shaped to be appended to a name; a name rex would
	/// become rex_version and rex_assetbundle.
	/// </summary>
	public const string PLAYERPREFS_DOWNLOADED_VERSION_ONFILE = "_version";
	public const string ASSETBUNDLE_POSTFIX = "_assetbundle";
	
	/// <summary>
	/// App variant codes run 0 to 6 in order, and the trailing comments repeat each value. Because
	/// these are const, any switch on them compares against these literal numbers, so renumbering
	/// one changes behavior wherever that number is tested.
	/// </summary>
	public const int AppType_MannequinFull_DLC_SUB = 0; //0
	public const int AppType_OldFullVersion_BannerAds = 1; //1
	public const int AppType_Free_With_ADS = 2; //2
	public const int AppType_NewAggregate_NoSubscription = 3; //3
	public const int AppType_OldFullVersion_RewardedAds = 4; //4
	public const int AppType_MannequinFull_DLC_SUB_RewardedAds = 5; //5
	public const int AppType_Subscription_DLC_RewardedAds = 6; //6
	
	/// <summary>
	/// Ad modes 0 to 2. They are kept separate from the variant codes above, even though several
	/// variant names also mention banner or rewarded ads.
	/// </summary>
	public const int AppAdType_None = 0;
	public const int AppAdType_Banner = 1;
	public const int AppAdType_RewardedAds = 2;

	/// <summary>
	/// These are key strings, not values. If the text of a key changes, any entry stored under the
	/// old text is no longer found through the new one.
	/// </summary>
	public const string PPTotal_Coin3dm = "3DMCoins";
	public const string PPTotal_CoinDownload = "DownloadCoins";
	public const string PPGDPR_GivenConsent = "GivenConsent";
	public const string PPGDPR_ShowRelevantAds = "ShowRelevantAds";
	
	/// <summary>
	/// Timing and touch thresholds. No unit is stated here, so check the code that reads them
	/// before changing them.
	/// </summary>
	public const float TimeTransition = 0.8f;
	public const float BorderTouchDistance = 30.0f;
	
	/// <summary>
	/// The folder name ends in a slash so a file name can follow directly. Save_Folder_Thumbnails
	/// plus Save_FileName_SaveRecentImage gives Thumbnails/LoadRecentThumb.jpg.
	/// </summary>
	public const string Save_Folder_Thumbnails = "Thumbnails/";
	public const string Save_FileName_SaveRecentImage = "LoadRecentThumb.jpg";
	public const string Save_FileName_SavedState = "SavedGames.gd";
	public const string Save_FileName_SaveRecent = "SaveRecent.gd";

	/// <summary>
	/// Button and status labels. DOWNLOADED and ONFILE hold the same text, Ready, so those two
	/// states look the same on screen.
	/// </summary>
	public const string OWNALL = "Own All";
	public const string OWNMANNEQUINFULL = "Owned";
	public const string DELETE = "Delete";
	public const string FREE = "Free";
	public const string BUY = "Buy";
	public const string DOWNLOAD = "Download";
	public const string DOWNLOADED = "Ready";

	public const string DOWNLOADING = "Downloading";

	public const string ONFILE = "Ready";
	public const string UPDATE = "Update";
	public const string UPDATING = "Updating";

	public const string SUBSCRIBED = "Subscribed";
	public const string SUBSCRIBE = "Subscribe";
	public const string OWNFULLVERSION = "Full Version Owned";
	public const string ADSDISABLED = "Ads Disabled";
	public const string CoinDownloadMenu_Description = "Get more Download Coins by watching ads.";

	/// <summary>
	/// The one-minute and five-minute figures are wording only. No constant in this class holds
	/// those durations, so this text must be edited by hand if the timing changes.
	/// </summary>
	public const string RewardedAds_Description = "Watch ads to get 3DM Coins and unlock app!\nWhen in game, each 3DM Coin will automatically unlock the app for 1 minute.\nAds can be viewed every 5 minutes. ";
	public const string RewardedAds_WatchAdNow = "Watch Ad\n Now";

	public const string CoinsDepleted_Description = "You have no coins to unlock the app.\nGet more coins by watching an ad,\nor upgrade with a purchase. ";

	/// <summary>
	/// Three alternate banner texts, A to C. They are plain strings with no ad data.
	/// </summary>
	public const string FakeBannerLabelA ="Be sure to sign up for the 3D Mannequins Newsletter to be notified of new or updated apps, and promotions!";
	public const string FakeBannerLabelB ="Like this app? Let us know by giving us a rating and review on the store, we appreciate it!";
	public const string FakeBannerLabelC = "Hey, Thanks for your support! :)\n Visit bridaTix.com for more apps!";

	public const string REQUIRESDOWNLOADPASS = "Requires Download Pass";

	public const string PURCHASEMENU_ViewSkins_Full = "View Skins";
	public const string PURCHASEMENU_ViewAnimations_Full = "View Animations";

	/// <summary>
	/// Sales copy comes in top and bottom pairs. The embedded newlines set the line breaks, so the
	/// label showing them must allow two lines.
	/// </summary>
	public const string app_purchase_salescopy_top_full = "Unlocks All Skins and All Animations\nfor this Mannequin with just one purchase!";
	public const string app_purchase_salescopy_top_subscription = "Unlocks ALL Mannequins, with\nAll Skins, and All Animations!";

	public const string SalesCopy_InGamePurchaseMenu_FullVersion_A= "Unlocks ALL Mannequins, with\nAll Skins, and All Animations!";
	public const string SalesCopy_SellingPoint_NoMoreAds = "No more ads!";

	public const string app_purchase_salescopy_bottom_full = "Gives you more Detail, Realism,\nand more Natural Movements.";
	public const string app_purchase_salescopy_bottom_subscription = "Best Value!";

	/// <summary>
	/// Product labels come in pairs: the Available text applies before purchase and the Bought text
	/// after, one pair per product.
	/// </summary>
	public const string ProductSelect_DownloadPass_Available = "Download Pass";
	public const string ProductSelect_DownloadPass_Bought = "Download Pass Owned";
	
	public const string ProductSelect_MannequinFull_Available = "Full Version";
	public const string ProductSelect_MannequinFull_Bought = "Owned";

	public const string ProductSelect_FullVersion_Available = "Full Version";
	public const string ProductSelect_FullVersion_Bought = "Full Version Owned";

	public const string ProductSelect_Subscription_Available = "Subscription";
	public const string ProductSelect_Subscription_Bought = "Subscription Active";

	public const string ProductSelect_NoAds_Available = "No Ads";
	public const string ProductSelect_NoAds_Bought = "Ads Removed";

	/// <summary>
	/// Buy button labels put Buy on its own line, with \n before the product name.
	/// </summary>
	public const string BuyButton_DownloadPass_Available = "Buy\nDownload Pass";
	public const string BuyButton_DownloadPass_Bought = "Download Pass Owned";

	public const string BuyButton_Subscription_Available = "Buy\nSubscription";
	public const string BuyButton_Subscription_Bought = "Subscribed";

	public const string BuyButton_NoAds_Available = "Buy\nNo Ads";
	public const string BuyButton_NoAds_Bought = "Ads Removed!";

	public const string BuyButton_FullVersion_Available = "Buy\nFull Version";
	public const string BuyButton_FullVersion_Bought = "Full Version Owned!";

	public const string BuyButton_OwnAll = "Own All";

	public const string ButtonPackageMenuDelete = "Delete";
	public const string ButtonPackageMenuGo = "Start";

	/// <summary>
	/// The success message comes in two halves. The text reads correctly when the purchased
	/// product's name sits between DescriptionSuccessMenuA and DescriptionSuccessMenuB.
	/// </summary>
	public const string TitleSuccessMenu = "Purchase Successful";
	public const string DescriptionSuccessMenuA = "Your purchase of:";
	public const string DescriptionSuccessMenuB = "was a success!";
	public const string ButtonSuccessMenu = "OK";

	/// <summary>
	/// Recommended product codes are not listed in value order, and 1 is not assigned. Sorted, they
	/// run 0, 2, 3, 4, 5, 6, 7, 8, so compare them by name and not by their position in this list.
	/// </summary>
	public const int RecommendedProduct_DownloadPass = 0;
	public const int RecommendedProduct_MannequinFull = 2;
	public const int RecommendedProduct_Subscription = 3;
	public const int RecommendedProduct_NoAds = 6;
	public const int RecommendedProduct_BoughtAll = 4;
	public const int RecommendedProduct_EverythingFree = 5;
	public const int RecommendedProduct_FullVersion = 7;
	public const int RecommendedProduct_BoughtNoAds = 8;

	/// <summary>
	/// Download state codes 0 to 3. Value 3 marks an app with no downloadable content at all, not a
	/// step in a download.
	/// </summary>
	public const int DownloadStatus_Downloaded = 0;
	public const int DownloadStatus_Downloading = 1;
	public const int DownloadStatus_UpdateReady = 2;
	public const int DownloadStatus_AppDoesntUseDLC = 3;

	/// <summary>
	/// TitlePurchaseMannequinFull and TitlePurchaseFullVersion share the text Full Version, so only
	/// the code that picks between them tells the two products apart.
	/// </summary>
	public const string TitlePurchaseDownloadPass = "Download Pass";
	public const string TitlePurchaseMannequinFull = "Full Version";
	public const string TitlePurchaseFullVersion = "Full Version";
	public const string TitlePurchaseSubscription = "Subscription";
	public const string TitlePurchaseNoAds = "No Ads";
	public const string TitlePurchaseOwnAll = "Owned";

	public const string InfoProduct_Title_DownloadPass = "Download Pass";
	public const string InfoProduct_Title_MannequinFull = "Full Version";
	/// <summary>
	/// The subscription title starts with a newline, which pushes it one line lower than the other
	/// titles.
	/// </summary>
	public const string InfoProduct_Title_Subscription = "\nMonthly Subscription";
	public const string InfoProduct_Title_OwnAll = "Owned";
	public const string InfoProduct_Title_NoAds = "No Ads";
	public const string InfoProduct_Title_FullVersion = "Full Version";


	/// <summary>
	/// Descriptions use \n for line breaks and runs of spaces before each dash to indent list
	/// items, so they rely on the text field keeping whitespace.
	/// </summary>
	public const string InfoProduct_Description_DownloadPass = "Lets you download all Mannequins.\n\n  Great Value!";
	public const string InfoProduct_Description_MannequinFull = "Unlocks this Mannequin with\nAll its Skins, and All Animations.\n\nGives you more realism, detail, and more natural movements.";
	public const string InfoProduct_Description_Subscription = "Subscribing unlocks:\n     - All Mannequins\n     - All Skins\n     - All Animations\n\n  Best Value!";
	public const string InfoProduct_Description_FullVersion = "Full Version unlocks:\n     - All Mannequins\n     - All Skins\n     - All Animations\n\n  Best Value!";
	public const string InfoProduct_Description_OwnAll = "You have purchased everything for this mannequin.\n\nThanks for your Support!";
	public const string InfoProduct_Description_NoAds = "Removes all ads from the app.";

	/// <summary>
	/// Menu ids 0 to 9, one per menu. Each menu needs its own number, because two menus sharing a
	/// value could not be told apart.
	/// </summary>
	public const int IDMenuTitle = 0;
	public const int IDMenuPackage = 1;
	public const int IDMenuPurchase = 2;
	public const int IDMenuSuccess = 3;
	public const int IDMenuLoadSaved = 4;
	public const int IDMenuInfo = 5;
	public const int IDMenuCoinDownload = 6;
	public const int IDMenuRewardedAds = 7;
	public const int IDMenuGDPRConsent = 8;
	public const int IDMenuConfirmDelete = 9;

	/// <summary>
	/// Ends with a space, so an appended name reads as Are you sure you want to delete, followed by
	/// that name.
	/// </summary>
	public const string ConfirmDelete_AreYouSure = "Are you sure you want to delete ";

	// general
	public const string bought_nothing = "Buy or Subscribe";
	/// <summary>
	/// General labels for each combination of purchase states. The small_ set below covers the same
	/// states with shorter text.
	/// </summary>
	public const string bought_full = "Owned";
	public const string bought_full_subscription = "Owned";
	public const string bought_subscription_and_nothing = "Buy";

	//small
	public const string small_bought_nothing = "Buy";
	public const string small_bought_full = "Owned";
	public const string small_bought_full_subscription = "Owned";
	public const string small_bought_subscription_and_nothing = "Subscribed";
	/// <summary>
	/// Only the small set has a Free label.
	/// </summary>
	public const string small_free_full = "Free";

	public const int PlatformAndroid = 0;
	public const int PlatformIOS = 1;
	public const int PlatformPC = 2;
	
	/// <summary>
	/// Button tints, white with varying alpha. They are static fields rather than const because C#
	/// cannot make a Color struct const, so any code can reassign them and every reader then sees
	/// the new value. Normal, menu and disabled all use 0.5 alpha; only highlighted differs, at
	/// 0.7.
	/// </summary>
	public static Color button_normal_color = new Color (1, 1, 1, 0.5f);
	public static Color button_menu_color = new Color (1, 1, 1, 0.5f);
	public static Color button_highlighted_color = new Color (1, 1, 1, 0.7f);
	public static Color button_disabled_color = new Color (1, 1, 1, 0.5f);

	/// <summary>
	/// Model select tints use 0.3 alpha when unselected and 0.7 when selected, a 0.4 gap that sets
	/// the selected button apart.
	/// </summary>
	public static Color button_modelselect_normal_color = new Color (1, 1, 1, 0.3f);
	public static Color button_modelselect_selected_color = new Color (1, 1, 1, 0.7f);

	public const float DoubleClickTime = 0.5f;



	/// <summary>
	/// Storage location codes 0 to 6.
	/// </summary>
	public const int Location_Gallery = 0;
	public const int Location_Local = 1;
	public const int Location_AppFolder = 2;
	public const int Location_Download = 3;
	public const int Location_Camera = 4;
	public const int Location_MyPictures = 5;
	public const int Location_MyDocuments = 6;

	/// <summary>
	/// Joint kinds 0 to 2. Each has a matching hint below: selected_Free says any direction, while
	/// selected_limb_lever and selected_limb_distance say up or down.
	/// </summary>
	public const int JointType_Free = 0;
	public const int JointType_Lever = 1;
	public const int JointType_Distance = 2;

	/// <summary>
	/// Sensitivity factors are kept per gesture so each control can be tuned on its own. Values
	/// range from 0.0025 for grid movement to 1.0 for camera scroll.
	/// </summary>
	public const float Sensitivity_CameraScroll = 1.0f;
	public const float Sensitivity_CameraZoom = 0.05f;
	public const float Sensitivity_CameraPan = .25f;
	public const float Sensitivity_CameraMoveAround = 0.25f; 
	public const float Sensitivity_CameraDistance = 0.2f;
	public const float Sensitivity_CameraAngle = .3f;
	public const float Sensitivity_CameraRoll = .05f;

	public const float Sensitivity_DrawScenePan = .3f;

	public const float Sensitivity_DrawSceneZoom = .3f;

	public const float Sensitivity_LightRotateAround = 0.3f;
	/// <summary>
	/// Light intensity uses 0.005, far below the 0.3 used to rotate a light. If both are multiplied
	/// by the swipe amount, a swipe of the same length changes brightness sixty times less than
	/// angle.
	/// </summary>
	public const float Sensitivity_LightIntensity = 0.005f;

	public const float Sensitivity_MoveLimb = .6f;

	public const float Sensitivity_AdjustSelectedAlignedAxis = 0.6f;
	public const float Sensitivity_AdjustSelectedHorizontalAxis = 0.6f;
	public const float Sensitivity_AdjustSelectedVerticalAxis = 0.6f;

	public const float Sensitivity_BackgroundZoom = 0.5f;
	public const float Sensitivity_BackgroundMove = 0.6f;
	public const float Sensitivity_BackgroundRotate = 0.02f;
	public const float Sensitivity_BackgroundStretch = .55f;

	public const float Sensitivity_BodyAngle = .25f;
	public const float Sensitivity_BodyBarrelRoll = .5f;

	public const float Sensitivity_RotateBodyOnPlatform = .25f;

	/// <summary>
	/// The grid factors are the smallest in the class, 0.005 and 0.0025.
	/// </summary>
	public const float Sensitivity_GridZoom = 0.005f;
	public const float Sensitivity_GridMove = 0.0025f;

	public const string DrawEditDraw = "Draw";

	/// <summary>
	/// Request codes 0 to 4 for data lookups.
	/// </summary>
	public const int DATA_GETMAINMENUINFO = 0;
	public const int DATA_GETSTARTINGDEFAULTS = 1;
	public const int DATA_GETALLDATA = 2;

	public const int DATA_GET_PREFAB_NAME = 3;
	public const int DATA_GET_DEFAULT_DATA = 4;


	/// <summary>
	/// Menu state codes 0 to 16, with 0 as the none state.
	/// </summary>
	public const int MENU_STATE_NONE = 0;
	public const int MENU_STATE_LOAD = 1;
	public const int MENU_STATE_BATTERYSAVER = 2;
	public const int MENU_STATE_CREDITS = 3;

	public const int MENU_STATE_PURCHASEMENU = 4;
	public const int MENU_STATE_VIEWANIMATIONS = 5;
	public const int MENU_STATE_VIEWSKINS = 6;
	public const int MENU_STATE_CONFIRMEXIT = 7;
	public const int MENU_STATE_SAVESUCCESS = 8;
	public const int MENU_STATE_OPTIONS = 9;
	public const int MENU_STATE_PURCHASESUCCESS = 10;
	public const int MENU_STATE_PURCHASE_NOADS = 11;

	public const int MENU_STATE_WATCHREWARDEDAD = 12;

	public const int MENU_STATE_COINSDEPLETED = 13;

	public const int MENU_STATE_GDPRCONSENT = 14;
	public const int MENU_STATE_GDPRCONSENTOPTIONS = 15;
	public const int MENU_STATE_USECOINS = 16;

	/// <summary>
	/// Thumbnail save purposes, codes 0 to 3.
	/// </summary>
	public const int SAVE_THUMB_FOR_SAVEANDCONTINUE = 0;
	public const int SAVE_THUMB_FOR_DRAW = 1;
	public const int SAVE_THUMB_FOR_SAVEANDEXIT = 2;
	public const int SAVE_THUMB_FOR_SAVEFORRECENT = 3;

	/// <summary>
	/// Selection codes. The four lights take 2 to 5 in order, so subtracting 2 gives a light index:
	/// LIGHT2 = 4 gives 2. The three skins take 9 to 11 the same way, so SKIN3 = 11 gives 11 - 9 =
	/// 2 as a zero-based index.
	/// </summary>
	public const int SELECTEDTOADJUST_NOTHING = 0;
	public const int SELECTEDTOADJUST_LIMB = 1;
	public const int SELECTEDTOADJUST_LIGHT0 = 2;
	public const int SELECTEDTOADJUST_LIGHT1 = 3;
	public const int SELECTEDTOADJUST_LIGHT2 = 4;
	public const int SELECTEDTOADJUST_LIGHT3 = 5;
	public const int SELECTEDTOADJUST_BODY = 6;
	public const int SELECTEDTOADJUST_PLATFORM = 7;
	public const int SELECTEDTOADJUST_BACKGROUND = 8;

	public const int SELECTEDTOADJUST_SKIN1 = 9;
	public const int SELECTEDTOADJUST_SKIN2 = 10;
	public const int SELECTEDTOADJUST_SKIN3 = 11;

	/// <summary>
	/// Background kinds 0 to 5. The two custom kinds come last, at 4 and 5, after the built-in
	/// ones.
	/// </summary>
	public const int BACKGROUND_TYPE_SOLIDCOLOR = 0;
	public const int BACKGROUND_TYPE_IMAGE = 1;
	public const int BACKGROUND_TYPE_SKYCOLOR = 2;
	public const int BACKGROUND_TYPE_SKYBOX = 3;
	public const int BACKGROUND_TYPE_CUSTOMSKYCOLOR = 4;
	public const int BACKGROUND_TYPE_CUSTOMIMAGE = 5;

	/// <summary>
	/// Credit strings, plain display text.
	/// </summary>
	public const string CREDIT_4T = "4Toon Studios";
	public const string CREDIT_JS = "Jordan Sample";
	public const string CREDIT_Ta = "Techarts";
	public const string CREDIT_Ba = "Bram Example";
	public const string CREDIT_Mu = "Morgan Demo";

	/// <summary>
	/// Camera hints: the first line names the control and the second says which swipe direction
	/// drives it.
	/// </summary>
	public const string camera_roll = "Camera Roll\nSwipe Button Up or Down.";
	public const string camera_movearound = "Camera Move Around\nSwipe Button in any Direction.";
	public const string camera_pan = "Camera Pan\nSwipe Button in any Direction.";
	public const string camera_angle = "Camera Angle\nSwipe Button in any Direction.";
	public const string camera_distance = "Camera Distance\nSwipe Button Up or Down.";
	public const string camera_zoom = "Camera Zoom\nSwipe Button Left or Right.";
	public const string camera_zoom_two_finger = "Camera Zoom";

	/// <summary>
	/// These start with a newline, so they read as a second line under whatever label is placed
	/// before them.
	/// </summary>
	public const string selected_Free = "\nSwipe Button in any Direction.";
	public const string selected_limb_lever = "\nSwipe Button Up or Down.";
	public const string selected_limb_distance = "\nSwipe Button Up or Down.";




	public const string selected_AlignedAxis = "\nSwipe Button Left or Right.";
	public const string selected_VerticalAxis = "\nSwipe Button Left or Right.";
	public const string selected_HorizontalAxis = "\nSwipe Button Up or Down.";

	/// <summary>
	/// These begin with a space, so a bone name placed before them becomes, for example, that name
	/// followed by Scale on the first line.
	/// </summary>
	public const string selected_bone_Scale = " Scale\nSwipe Button Up or Down.";
	public const string selected_bone_position_AlignedAxis = " Aligned Position\nSwipe Button Up or Down.";
	public const string selected_bone_position_HorizontalAxis = " Horizontal Position\nSwipe Button Up or Down.";
	public const string selected_bone_position_VerticalAxis = " Vertical Position\nSwipe Button Up or Down.";



	/// <summary>
	/// These follow the same leading-space pattern as the bone hints, with a light's name placed
	/// before them.
	/// </summary>
	public const string selected_light_angle = " Angle\nSwipe Button in any Direction.";
	public const string selected_light_brightness = " Brightness\nSwipe Button Left or Right.";
	public const string selected_light_position = " Horizontal Position\nSwipe Button in any Direction.";
	public const string selected_light_vertical = " Vertical Position\nSwipe Button Up or Down.";

	public const string selected_body_Height = "Body Height\nSwipe Button Up or Down.";
	public const string selected_body_Move = "Move Body Around\nSwipe Button in any Direction.";
	public const string selected_body_Angle = "Body Angle\nSwipe Button in any Direction.";
	public const string selected_body_Scale = "Scale Body Size\nSwipe Button Left or Right.";

	public const string selected_body_AlignedAxis = "Do a Barrel Roll\nSwipe Button Left or Right.";
	public const string selected_body_HorizontalAxis = "Roll Forwards or Backwards\nSwipe Button Up or Down.";
	public const string selected_body_OnPlatform = "Turn Body On Platform\nSwipe Button Left or Right.";

	/// <summary>
	/// Most platform hints have a with_model form for when the body moves together with the
	/// platform. The two roll texts are identical.
	/// </summary>
	public const string selected_platform_angle = "Plaform Angle\nSwipe Button in any Direction.";
	public const string selected_platform_angle_with_model = "Platform + Body Angle\nSwipe Button in any Direction.";
	public const string selected_platform_height = "Platform Height\nSwipe Button Up or Down.";
	public const string selected_platform_height_with_model = "Platform + Body Height\nSwipe Button Up or Down.";
	public const string selected_platform_rotate = "Platform Roll\nSwipe Button in any Direction.";
	public const string selected_platform_rotate_with_model = "Platform Roll\nSwipe Button in any Direction.";

	public const string SwipeBackgroundScale = "Background Size\nSwipe Button Left or Right.";
	public const string SwipeBackgroundPosition = "Background Position\nSwipe Button in any Direction.";
	public const string SwipeBackgroundRotate = "Background Rotate\nSwipe Button Left or Right.";
	public const string SwipeBackgroundStretch = "Background Stretch\nSwipe Button Up or Down.";
	public const string HitBackgroundReset = "Reset Background.";

	public const string SwipeGridPosition = "Grid Position\nSwipe Button in any Direction.";
	public const string SwipeGridScale = "Grid Size\nSwipe Button Left or Right.";
	public const string HitGridReset = "Reset Grid.";

	//water

	public const string selected_platform_water_depth = "Water Depth\nSwipe Button Up or Down.";
	public const string selected_platform_water_body_height = "Water + Body Height\nSwipe Button Up or Down.";

	/// <summary>
	/// These use the same leading newline pattern as the selected_ hints, so each one follows a
	/// label.
	/// </summary>
	public const string animation_speed = "\nSwipe Button Left or Right.";
	public const string animation_frame = "\nSwipe Button Left or Right.";
	public const string adjustable_features_info = "\nSwipe Button Left or Right.";

	/// <summary>
	/// Feature captions numbered 0 to 7 in their names, eight in all.
	/// </summary>
	public const string screenshot_feature_state_0 = "Fully Adjustable Model";
	public const string screenshot_feature_state_1 = "Use Animations to Easily Get the Position you Want!";
	public const string screenshot_feature_state_2 = "Display a Grid to Help you Draw in Proportion!";
	public const string screenshot_feature_state_3 = "Choose from Many Skin options!";
	public const string screenshot_feature_state_4 = "Choose from Many Platform options!";
	public const string screenshot_feature_state_5 = "Choose from Many Background options!";
	public const string screenshot_feature_state_6 = "Add Water and Control Depth!";
	public const string screenshot_feature_state_7 = "Adjust 4 Light Sources, Brightness, and Colors!";


	/// <summary>
	/// Mannequin family codes start at 1; no family here has code 0.
	/// </summary>
	public const int DinosaurMannequins = 1;
	public const int AnimalMannequins = 2;

	//skins

	public const string SetSkin = "Skin: ";

	/// <summary>
	/// Skin resource names in lowercase with underscores. SetSkin above ends with a space so a skin
	/// name can follow it, as in Skin: gold.
	/// </summary>
	public const string CommonSmooth = "common_smooth";
	public const string SkinMannequin = "mannequin";
	public const string SkinMetallic = "metallic";
	public const string SkinGold = "gold";
	public const string SkinBaW = "blackandwhite";


	/// <summary>
	/// Shared skin names carry the common_ prefix. The numeric suffixes are part of the names, not
	/// values this class reads.
	/// </summary>
	public const string CommonNone = "common_transparent";
	public const string CommonSilhouette = "common_silhouette";
	public const string CommonToon_0 = "common_toon_1";
	public const string CommonToon_1 = "common_toon_1";
	public const string CommonToon_2 = "common_toon_2";
	public const string CommonToon_3 = "common_toon_3";
	public const string CommonToon_4 = "common_toon_4";
	public const string CommonToon_5 = "common_toon_5";
	public const string CommonToon_9 = "common_toon_9";
	public const string CommonToon_10 = "common_toon_10";
	public const string CommonToon_20 = "common_toon_20";
	public const string CommonToon_35 = "common_toon_35";
	public const string CommonToon_60 = "common_toon_60";
	public const string CommonToon_120 = "common_toon_120";
	public const string CommonMetallic = "common_metallic";
	public const string CommonGold = "common_gold";
	/// <summary>
	/// A background image name, kept apart from the skin names above.
	/// </summary>
	public const string BGIMG_Pyramids = "pyramids";
}
