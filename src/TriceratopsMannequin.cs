/*
 * Keeps one persistent instance that configures the triceratops app and routes per-mannequin calls
 * to one of three components. GetAppInfo writes titles, folder, ad IDs and product image paths
 * into AppData, GlobalInfo and AdsMaster. GetMannequinSlugByID and GetNumberOfMannequins describe
 * IDs 0 to 2. GetMainInfo and SetAllReferences_LoadAllData switch on GlobalInfo.mannequinSlug,
 * which must hold one of those slugs before they are called.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriceratopsMannequin : MonoBehaviour {

    //this class helps keep track of which Mannequin is being used

    public static TriceratopsMannequin triceratopsMannequin;


    //triceratops
    public TriceratopsBa triceratopsba;
    public TriceratopsMu triceratopsmu;
    public StyracosaurusMu styracosaurusmu;

    //methods
    public void GetAppInfo() {
        //setup all the data for menus

        //global info
        AppData.appData.appTitle = "Triceratops Mannequins";
        AppData.appData.appSubTitle = "Adjustable 3D Triceratops for Drawing";
        AppData.appData.appIAPComCompanyAppName = "com.mivomex.triceratopsmannequin.";
        AppData.appData.appComLink = "com.mivoMex.TriceratopsMannequin";
        GlobalInfo.AppTheme = 1;

        //folder stuff
        GlobalInfo.folderAppName = "TriceratopsMannequin/";

        //Ad System
        AdsMaster.adsMaster.adID_Android_GoogleAds_App = "YOUR_ADMOB_APP_ID";
        AdsMaster.adsMaster.adID_Android_GoogleAds_Rewarded = "YOUR_ADMOB_REWARDED_ID";
        AdsMaster.adsMaster.adID_Android_UnityAds_App = "YOUR_UNITY_ADS_GAME_ID_ANDROID";
        AdsMaster.adsMaster.adID_Android_UnityAds_Rewarded = "AdmobRewardedMediation";

        AdsMaster.adsMaster.adID_IOS_GoogleAds_App = "";
        AdsMaster.adsMaster.adID_IOS_GoogleAds_Rewarded = "";
        AdsMaster.adsMaster.adID_IOS_UnityAds_App = "YOUR_UNITY_ADS_GAME_ID_IOS";
        AdsMaster.adsMaster.adID_IOS_UnityAds_Rewarded = "";

        AdsMaster.adsMaster.advertisingPlatform = 1;

        //info for DatabaseController
        GlobalInfo.productImageSubscription = "App/" + GlobalInfo.folderAppName + "Products/img_subscription";
        // folderAppName is assigned above, before these paths are built from it. Here the
        // download-pass path becomes App/TriceratopsMannequin/Products/img_downloadpass.
        GlobalInfo.productImageDownloadPass = "App/" + GlobalInfo.folderAppName + "Products/img_downloadpass";
        // The full-version image uses a file name specific to this app, while the subscription and
        // download-pass names match the dinosaur app's.
        GlobalInfo.productImageFullVersion = "App/" + GlobalInfo.folderAppName + "Products/img_triceratopsfullversion";
        GlobalInfo.productImageNoAds = "App/AllApps/Products/img_noads";

        // AppType receives 4 and the default recommended product is 7. Unlike DinosaurMannequins,
        // no tag buttons are added.
        AppData.appData.AppType(4);

        GlobalInfo.appDefaultRecommendedProduct = 7;


        //setup starting info message
        GlobalInfo.AppStartingInfoMessage("Hello!");

    }

    /// <summary>
    /// Same singleton setup as the dinosaur app: the first instance stays in triceratopsMannequin,
    /// later ones destroy their GameObject, and the survivor persists across scene loads.
    /// </summary>
    private void Awake() {
        if(!triceratopsMannequin) {
            triceratopsMannequin = this;
        } else {
            Destroy(this.gameObject);
        }
        DontDestroyOnLoad(this.gameObject);
    }

    public string GetMannequinSlugByID(int tempID) {

        // Maps 0 to triceratopsba, 1 to triceratopsmu and 2 to styracosaurusmu. Any other ID
        // yields this empty string, the end marker for GetNumberOfMannequins.
        string tempString = "";

        switch(tempID) {
            case 0:
            tempString = "triceratopsba";
            break;
            case 1:
            tempString = "triceratopsmu";
            break;
            case 2:
            tempString = "styracosaurusmu";
            break;
        }

        return tempString;
    }

    public void GetMainInfo() {

        //reset some stuff first
        GlobalInfo.mannequinIAP_Full_IsFree = false;

        // This reset is the only change this method makes to the links and the free flag, since no
        // case below touches them.
        GlobalInfo.assetBundleAndroid("");
        GlobalInfo.assetBundleIOSappl("");

        switch(GlobalInfo.mannequinSlug) {
            case "styracosaurusmu":
            styracosaurusmu.GetMainInfo();
            break;
            case "triceratopsba":
            triceratopsba.GetMainInfo();
            break;
            case "triceratopsmu":
            triceratopsmu.GetMainInfo();
            break;
            // Any slug outside these three, including ones valid in DinosaurMannequins, only logs
            // an error.
            default:
            Debug.LogError("Warning: mannequin slug unaccounted for!");
            break;
        }
    }

    public void SetAllReferences_LoadAllData(GameObject _model) {

        switch(GlobalInfo.mannequinSlug) {
            case "styracosaurusmu":
            styracosaurusmu.SetAllReferences(_model);
            styracosaurusmu.GetAllData();
            break;
            case "triceratopsba":
            triceratopsba.SetAllReferences(_model);
            triceratopsba.GetAllData();
            break;
            case "triceratopsmu":
            triceratopsmu.SetAllReferences(_model);
            triceratopsmu.GetAllData();
            break;
            default:
            Debug.LogError("Warning: mannequin slug unaccounted for!");
            break;
        }
    }

    /// <summary>
    /// Probes IDs from 0. ID 3 is the first without a slug, so this returns 3.
    /// </summary>
    public int GetNumberOfMannequins() {
        for(var a = 0; a < 100; a++) {
            if(GetMannequinSlugByID(a) == "") {
                return a;
            }
        }
        return 100;
    }
}
