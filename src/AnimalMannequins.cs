using UnityEngine;

//supclass to each individual mannequin, put on each mannequin prefab
public class AnimalMannequins : MonoBehaviour {
    public static AnimalMannequins animalMannequins;

    public CompsognathusMu compsognathusmu;

    /// <summary>
    /// Fills the shared app, ads and purchase settings. AppData.appData and AdsMaster.adsMaster
    /// must already exist.
    /// </summary>
    public void GetAppInfo () {
        //Application Info to your project:
        AppData.appData.appTitle = "Animal Mannequins";      //Name of your project/app
        AppData.appData.appSubTitle = "Adjustable 3D Animals for Drawing";      //Second Line of your project/app-title, line 1 should be three-/fourword's long/short
        AppData.appData.appIAPComCompanyAppName = "com.mivomex.animalmannequins.";   //In-App-Purchase-Name from Google Play Console, without '.[IAP_NAME]'
        AppData.appData.appComLink = "com.mivoMex.AnimalsMannequins";      //App-Link-Name without 'https://play.google.com/store/apps/details?id='

        //General App Settings:
        GlobalInfo.AppTheme = 2;                //Differnt Styles: 2 = Animal/Default, 1 = CharacterArtist, 10 = Architect/Sketchup
        GlobalInfo.folderAppName = "AnimalMannequins/";

        //Advertising ID:
        AdsMaster.adsMaster.adID_Android_GoogleAds_App = "todo";     //Google Ads App ID, 
        AdsMaster.adsMaster.adID_Android_GoogleAds_Rewarded = "todo";     //Google Ads App ID, 
        AdsMaster.adsMaster.adID_Android_UnityAds_App = "todo";     //Unity Ads App-Store ID, 
        AdsMaster.adsMaster.adID_Android_UnityAds_Rewarded = "todo";     //Unity Ads App-Store ID, 

        AdsMaster.adsMaster.adID_IOS_GoogleAds_App = "";     //Google Ads App ID,
        AdsMaster.adsMaster.adID_IOS_GoogleAds_Rewarded = "";     //Google Ads App ID,
        AdsMaster.adsMaster.adID_IOS_UnityAds_App = "todo";     //Unity Ads App-Store ID,
        AdsMaster.adsMaster.adID_IOS_UnityAds_Rewarded = "";     //Unity Ads App-Store ID,

        //Advertising Settings:
        AdsMaster.adsMaster.advertisingPlatform = 1; //[0 = No Advertising], [1 = Use both Unity and Google Ads (Recommended)], [2 = Use Google Ads only], [3 = Use Unity Ads only]

        //in-App-Purchases:
        GlobalInfo.productImageSubscription = "App/" + GlobalInfo.folderAppName + "Products/img_subscription";       //no need to include the file format (.png, .jpg, .jpeg, etc.)
        // These paths are built from folderAppName, so that field must be set before them.
        GlobalInfo.productImageDownloadPass = "App/" + GlobalInfo.folderAppName + "Products/img_downloadpass";
        GlobalInfo.productImageFullVersion = "App/" + GlobalInfo.folderAppName + "Products/img_animalfullversion";
        GlobalInfo.productImageNoAds = "App/AllApps/Products/img_noads";
        AppData.appData.AppType(6);                 //1 = starcontrol, 2 = LogicGates, 3 = wires, 4 = awaken, 5 = Characters, 6 = Animals, 10 = Architect
        GlobalInfo.appDefaultRecommendedProduct = 3;

        //App-Startup-Message:
        GlobalInfo.AppStartingInfoMessage("Hello!");    //displays tt.Box or SMS from GameMaster at App-StartUp if not-empty
    }

    /// <summary>
    /// Keeps the first instance; later copies destroy their own GameObject.
    /// </summary>
    private void Awake () {
        //Singleton pattern
        if (!animalMannequins) {
            animalMannequins = this;
        } else {
            Destroy (gameObject);
        }

        // This also runs on a copy that was just destroyed, which is harmless because Destroy
        // takes effect at the end of the frame.
        DontDestroyOnLoad (gameObject);
    }


    /// <summary>
    /// IDs map to slugs; any unknown ID returns an empty string, which marks the end of the list.
    /// </summary>
    public string GetMannequinSlugByID (int tempID) {
        //switch
        if (tempID == 0) { return "compsognathusmu"; }

        return "";
    }


    /// <summary>
    /// Resets the shared data to defaults, then lets the chosen mannequin fill in its own info. An
    /// unknown slug only logs an error.
    /// </summary>
    public void GetMainInfo () {
        GlobalInfo.mannequinIAP_Full_IsFree = false;

        GlobalInfo.assetBundleAndroid("");
        GlobalInfo.assetBundleIOSappl("");

        string tempSlug = GlobalInfo.mannequinSlug;

        //switch, add the info by calling the mannequin
        if (tempSlug == "compsognathusmu") {
            compsognathusmu.GetMainInfo();
        }
        else {

            Debug.LogError("Warning: mannequin slug unaccounted for!");
        }
    }

    /// <summary>
    /// References must be set before GetAllData loads data into them.
    /// </summary>
    public void SetAllReferences_LoadAllData(GameObject _model) {
        string tempSlug = GlobalInfo.mannequinSlug;

        //switch, set all references to the chosen model, then load all the connected data for the model
        if (tempSlug == "compsognathusmu")   {
            compsognathusmu.SetAllReferences(_model);
            compsognathusmu.GetAllData();
        }
        else {
            Debug.LogError("Warning: mannequin slug unaccounted for!");
        }
    }

    /// <summary>
    /// Counts IDs until the first empty slug, up to 100. With one slug this returns 1.
    /// </summary>
    public int GetNumberOfMannequins () {
        for (int i = 0; i < 100; i++) {
            if(GetMannequinSlugByID(i) == "") {
                return i;
            }
        }
        return 100;
    }
}
