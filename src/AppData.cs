/*
 * Holds one app's configuration, purchase ownership, coin totals and sorting tags in a singleton
 * that survives scene loads. Awake makes the first instance the shared appData and resets it with
 * SetDefaults; AppType then switches on the feature set for a numeric app type and pushes
 * rewarded-ad timing into AdsMaster. GetAppInfo builds the store product IDs from
 * appIAPComCompanyAppName, and those IDs double as PlayerPrefs keys for
 * CheckPlayerPrefsForPurchases and the UserPurchased_ handlers. Each handler records ownership,
 * saves a 1 under its key, and notifies MainMenuManager when build index 0 is active, otherwise
 * GameLoop.persistant.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AppData : MonoBehaviour
{
    //Singelton
    public static AppData appData;

    //Services & Utilities
    public DinosaurMannequins app;
    /// <summary>
    /// Used only by IsSubscriptionActive, which forwards to it.
    /// </summary>
    public Purchaser purchaser;
    /// <summary>
    /// GetAppInfo rebuilds the four product IDs only while this static flag is false.
    /// </summary>
    public static bool appInitialized = false;

    //Basic Info
    public string appTitle;
    public string appSubTitle;    
    //in this scene ("TransformersPLUSAR") it also serves as the de facto "app id" for the sake of file control
    public string appIAPComCompanyAppName;
    public string appComLink;

    //Flexible Model Features
    //0=  3DM, 1=  Dino, 2=  Prime, 3=  Model3D, 4=  Classic, 5=  Release, 6=  Freemium 
    public int appType;
    public bool appContainsIAP_MannequinFull;
    public bool appContainsIAP_DownloadPass;
    public bool appContainsIAP_Subscription;
    public bool appContainsIAP_OldFullVersion;
    public bool appContainsIAP_NoAds;
    public bool appContains_AssetBundles;

    /// <summary>
    /// An appContains_ flag says the app ships the feature; the matching appFeatureIsOn_ flag says
    /// it is active now, and owning NoAds or a subscription turns the active flag off.
    /// </summary>
    public bool appContains_RewardedAds;
    public bool appFeatureIsOn_RewardedAds;
    public bool appContains_CoinDownload;
    public bool appFeatureIsOn_AutoUseCoins;
    public bool appContains_BannerAds;
    public bool appFeatureIsOn_BannerAds;

    //Ownership Data
    public bool iAPOwn_DownloadPass;
    public bool iAPOwn_Subscription;
    public bool iAPOwn_OldFullVersion;
    public bool iAPOwn_NoAds;

    public string appIAPComID_Subscription;
    public string appIAPComID_DownloadPass;
    public string appIAPComID_NoAds;
    public string appIAPComID_OldFullVersion;

    //Currency & Purchase Workarounds
    public int appTotal_Coin3dm;         //Scoring points, or unlock currency
    /// <summary>
    /// Both totals are mirrored in PlayerPrefs under "3DMCoins" and "DownloadCoins";
    /// CheckPlayerPrefsForPurchases reloads them and the ChangeTotal_ methods write them.
    /// </summary>
    public int appTotal_CoinDownload;

    public int appRewardAmount_Coin3dm;         //Scoring points, or unlock currency
    public int appRewardAmount_CoinDownload;
    public int appCost_CoinDownload;
    public int appCost_CoinUnlock;

    public int appRewardAmount_MinutesUnlock;

    public List<string> assetBundleSlug = new List<string>();
    public List<AssetBundle> assetBundles = new List<AssetBundle>();

    //Content Tagging (Sorting)
    public bool appContainsTags;

    //"Gold Stars Mannequin Navigator" / "Select A Dinosaur!"
    public string appSelectMannequinTitle = "Choose A Model!";
    /// <summary>
    /// Parallel lists: AddTagButton appends to both, so index i in tagSlugs pairs with index i in
    /// tagNames.
    /// </summary>
    public List<string> tagSlugs = new List<string>();
    public List<string> tagNames = new List<string>();

    public bool testingApp = false;

    /// <summary>
    /// Returns every feature and ownership flag to false, coin totals to zero, and costs to 8 for a
    /// download and 5 for an unlock. It writes into AdsMaster.adsMaster, so that singleton must
    /// already exist when Awake runs.
    /// </summary>
    public void SetDefaults()
    {
        testingApp = false;

        if (testingApp == true)
        {
            Debug.LogError("AppData TESTING APP turned on!");
        }

        Debug.Log("Set AppData Defaults");

        //Default Contains
        appContainsIAP_MannequinFull = false;
        appContainsIAP_DownloadPass = false;
        appContainsIAP_Subscription = false;
        appContainsIAP_OldFullVersion = false;
        appContainsIAP_NoAds = false;
        appContains_AssetBundles = false;

        appContains_RewardedAds = false;
        appFeatureIsOn_RewardedAds = false;
        appFeatureIsOn_AutoUseCoins = false;
        appContains_CoinDownload = false;


        appContains_BannerAds = false;
        appFeatureIsOn_BannerAds = false;

        //Default Ownership
        iAPOwn_DownloadPass = false;
        iAPOwn_Subscription = false;
        iAPOwn_OldFullVersion = false;
        iAPOwn_NoAds = false;

        //IAP Com IDs
        appIAPComID_Subscription = "";
        appIAPComID_DownloadPass = "";
        appIAPComID_NoAds = "";
        appIAPComID_OldFullVersion = "";

        //Default Coins
        appTotal_Coin3dm = 0;
        appTotal_CoinDownload = 0;

        //Coin Settings
        appRewardAmount_Coin3dm = 1;
        appRewardAmount_CoinDownload = 1;
        appCost_CoinDownload = 8;
        appCost_CoinUnlock = 5;
        
        //Time Features
        appRewardAmount_MinutesUnlock = 5;
        //Rewarded Ad Defaults Breakdown
        AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd = 3.0f;
        
    }

    /// <summary>
    /// Only ever turns flags on, so it relies on SetDefaults having cleared them first; calling it
    /// twice with different types leaves the union of both feature sets.
    /// </summary>
    public void AppType(int _appType)
    {
        appType = _appType;

        if (appType == 0) //Transformers
        {
            appContainsIAP_MannequinFull = true;
            appContainsIAP_DownloadPass = true;
            appContainsIAP_Subscription = true;
            appContains_AssetBundles = true;
        }
        else if (appType == 5) //Release
        {
            appContainsIAP_MannequinFull = true;
            appContainsIAP_DownloadPass = true;
            appContainsIAP_Subscription = true;
            appContains_AssetBundles = true;

            appContains_RewardedAds = true;
            appFeatureIsOn_RewardedAds = true;

            appContains_CoinDownload = true;

            appRewardAmount_MinutesUnlock = 5;
            AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd = 3.0f;
            AdsMaster.adsMaster.RewardedAd_GraceTime = 5.0f;
        }
        else if (appType == 1)
        {
            appContainsIAP_NoAds = true;
            appContainsIAP_OldFullVersion = true;

            appContains_BannerAds = true;
            appFeatureIsOn_BannerAds = true;
        }
        else if (appType == 2) //Prime
        {
            appContainsIAP_NoAds = true;
            appContains_BannerAds = true;
            appFeatureIsOn_BannerAds = true;

        }
        else if (appType == 4) //CLASSIC
        {
            appContainsIAP_OldFullVersion = true;
            appContains_RewardedAds = true;
            appFeatureIsOn_RewardedAds = true;
        }
        else if (appType == 6) //FREEMIUM
        {
            appContainsIAP_Subscription = true;
            appContains_AssetBundles = true;

            appContains_RewardedAds = true;
            appFeatureIsOn_RewardedAds = true;

            appContains_CoinDownload = true;

            appRewardAmount_MinutesUnlock = 5;
            AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd = 3.0f;
            AdsMaster.adsMaster.RewardedAd_GraceTime = 5.0f;
        }

        // Converts the unlock reward to seconds with one extra second; the default of 5 minutes
        // gives 5 * 60 + 1 = 301.
        AdsMaster.adsMaster.RewardedAd_TimeUnlock = appRewardAmount_MinutesUnlock * 60 + 1;


        //TESTING OVERRIDE
        if (testingApp == true)
        {
            Debug.LogError("AppData TESTING, setting test variables");
            AdsMaster.adsMaster.adID_Android_GoogleAds_Rewarded = "ca-app-pub-3940256099942544/5224354917";
            AdsMaster.adsMaster.RewardedAd_TimeUntilNewAd = 5.0f;
            AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd = 0.5f;
            AdsMaster.adsMaster.RewardedAd_TimeUnlock = 10.0f;
            AdsMaster.adsMaster.RewardedAd_GraceTime = 3.0f;
            appCost_CoinDownload = 1;
            appCost_CoinUnlock = 1;
        }
    }


    /// <summary>
    /// The first instance calls SetDefaults and then becomes appData; any later instance finds
    /// appData already set and destroys its own object.
    /// </summary>
    private void Awake()
    {
        if (!appData)
        {
           
            SetDefaults();
            appData = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }



    /// <summary>
    /// Delegates to purchaser and returns nothing itself.
    /// </summary>
    public void IsSubscriptionActive()
    {
        purchaser.IsSubscriptionActive();
    }
    /// <summary>
    /// The menu is notified only when scene 0 is active; in other scenes nothing else is told about
    /// the pass.
    /// </summary>
    public void UserPurchased_DownloadPass()
    {
        GrantUser_DownloadPass();
        PlayerPrefs.SetInt(appIAPComID_DownloadPass, 1);
        PlayerPrefs.Save();
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            MainMenuManager.mmManager.UserPurchasedID_DownloadPass();
        }
    }

    /// <summary>
    /// The product ID itself is the PlayerPrefs key, so each mannequin purchase is stored under its
    /// own key; a full mannequin also grants the download pass.
    /// </summary>
    public void UserPurchased_MannequinIDFull(string _purchaseID)
    {
        GrantUser_DownloadPass();
        Debug.Log(_purchaseID);
        PlayerPrefs.SetInt(_purchaseID, 1);
        PlayerPrefs.Save();
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            MainMenuManager.mmManager.UserPurchasedID_Full(_purchaseID);
        }
        else
        {
            GameLoop.persistant.UserPurchasedID_Full(_purchaseID);
        }
    }
    /// <summary>
    /// A subscription also grants the download pass, and UserOwns_Subscription(true) turns off any
    /// ads the app contains.
    /// </summary>
    public void UserPurchased_Subscription()
    {
        GrantUser_DownloadPass();
        UserOwns_Subscription(true);

        Debug.Log(appIAPComID_Subscription);
        PlayerPrefs.SetInt(appIAPComID_Subscription, 1);
        PlayerPrefs.Save();
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            MainMenuManager.mmManager.UserPurchasedID_Subscription();
        }
        else
        {
            GameLoop.persistant.UserPurchasedID_Subscription();
        }
    }
    /// <summary>
    /// Saves 1 or 0 under the subscription key to match the store status. Only a lapse in scene 0
    /// triggers a menu refresh, and the download pass granted at purchase is left in place.
    /// </summary>
    public void UpdateSubscriptionStatus(bool _subscriptionIsActive)
    {
        UserOwns_Subscription(_subscriptionIsActive);
        if (iAPOwn_Subscription == true)
        {
            PlayerPrefs.SetInt(appIAPComID_Subscription, 1);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt(appIAPComID_Subscription, 0);
            PlayerPrefs.Save();
            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                MainMenuManager.mmManager.UpdateAllPackageStatus();
            }
        }
    }
    public void UserPurchased_NoAds()
    {
        GrantUser_NoAds();
        Debug.Log(appIAPComID_NoAds);
        PlayerPrefs.SetInt(appIAPComID_NoAds, 1);
        PlayerPrefs.Save();
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            MainMenuManager.mmManager.UserPurchasedID_NoAds();
        }
        else
        {
            GameLoop.persistant.UserPurchasedID_NoAds();
        }
    }
    /// <summary>
    /// Saved under the fixed key "bought_full_version", not under appIAPComID_OldFullVersion, which
    /// is the key CheckPlayerPrefsForPurchases reads back.
    /// </summary>
    public void UserPurchased_OldFullVersion()
    {
        UserOwns_OldFullVersion();
        //Appied App Feature Paywall
        PlayerPrefs.SetInt("bought_full_version", 1);
        PlayerPrefs.Save();
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            MainMenuManager.mmManager.UserPurchasedID_OldFullVersion();
        }
        else
        {
            GameLoop.persistant.UserPurchasedID_OldFullVersion();
        }
    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, so a purchase that was never saved skips its
    /// branch. Run it after GetAppInfo, because the product-ID keys are built there.
    /// </summary>
    public void CheckPlayerPrefsForPurchases()
    {
        Debug.Log("Check PP for Purchases");
        if (PlayerPrefs.GetInt(appIAPComID_Subscription) == 1)
        {
            //Subscription Owned
            UserOwns_Subscription(true);
            appFeatureIsOn_RewardedAds = false;
            appFeatureIsOn_BannerAds = false;
        }
        if (PlayerPrefs.GetInt(appIAPComID_DownloadPass) == 1)
        {
            //DownloadPass Owned
            GrantUser_DownloadPass();
        }
        // Checked under a fixed key apart from the prefixed pass ID, so either key grants the
        // pass.
        if (PlayerPrefs.GetInt("downloadpass") == 1)
        {
            GrantUser_DownloadPass();
        }
        // Sets the flags directly instead of calling GrantUser_NoAds, so AdsMaster is not told
        // here.
        if (PlayerPrefs.GetInt(appIAPComID_NoAds) == 1)
        {
            //No Ads IAP Owned
            iAPOwn_NoAds = true;
            appFeatureIsOn_RewardedAds = false;
            appFeatureIsOn_BannerAds = false;
        }
        if (PlayerPrefs.GetInt("bought_full_version") == 1)
        {
            //Full Version Owned
            UserOwns_OldFullVersion();
        }
        //Total Coins checkPP
        appTotal_Coin3dm = PlayerPrefs.GetInt("3DMCoins", 0);
        appTotal_CoinDownload = PlayerPrefs.GetInt("DownloadCoins", 0);

    }
    /// <summary>
    /// Rewarded ads are switched off through AdsMaster, while the banner flag is cleared here; each
    /// happens only if the app contains that ad type.
    /// </summary>
    public void GrantUser_NoAds()
    {
        iAPOwn_NoAds = true;
        if (appContains_RewardedAds == true)
        {
            AdsMaster.adsMaster.RewardedAds_UpdateFeatureIsOn(false);
        }
        if (appContains_BannerAds == true)
        {
            appFeatureIsOn_BannerAds = false;
        }
        AdsMaster.adsMaster.UserPurchasedID_NoAds();
    }
    public void GrantUser_DownloadPass()
    {
        iAPOwn_DownloadPass = true;
    }
    /// <summary>
    /// Also reverses: passing false turns contained rewarded and banner ads back on, which is how
    /// UpdateSubscriptionStatus undoes a lapsed subscription.
    /// </summary>
    public void UserOwns_Subscription(bool _isTrue)
    {
        iAPOwn_Subscription = _isTrue;
        if (appContains_RewardedAds == true)
        {
            AdsMaster.adsMaster.RewardedAds_UpdateFeatureIsOn(!_isTrue);
        }
        if (appContains_BannerAds == true)
        {
            appFeatureIsOn_BannerAds = !_isTrue;
        }
    }
    /// <summary>
    /// The legacy full version implies both the download pass and no ads.
    /// </summary>
    public void UserOwns_OldFullVersion()
    {
        iAPOwn_OldFullVersion = true;
        GrantUser_DownloadPass();
        GrantUser_NoAds();
    }

    /// <summary>
    /// _change may be negative to spend coins; the sum is saved at once, e.g. 3 plus -5 stores -2,
    /// since nothing here bounds it.
    /// </summary>
    public void ChangeTotal_Coin3dm(int _change)
    {
        appTotal_Coin3dm = appTotal_Coin3dm + _change;
        PlayerPrefs.SetInt("3DMCoins", appTotal_Coin3dm);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Ignored entirely unless the app contains coin downloads, so the stored total stays unchanged
    /// for other app types.
    /// </summary>
    public void ChangeTotal_CoinDownload(int _change)
    {
        if (appContains_CoinDownload == true)
        {
            appTotal_CoinDownload = appTotal_CoinDownload + _change;
            PlayerPrefs.SetInt("DownloadCoins", appTotal_CoinDownload);
            PlayerPrefs.Save();
        }
    }
 
    /// <summary>
    /// Clears the tag lists before app.GetAppInfo runs, so tags from an earlier call do not pile
    /// up.
    /// </summary>
    public void GetAppInfo()
    {
        Debug.Log("GetAppInfo()");

        TagsInitialize();

        app.GetAppInfo();

        // Get Platform Specific Data //
        GlobalInfo.GetPlatformSpecificData();

        if (!appInitialized)
        {
            //Make Purchase Variables //Defaults in SetDefaults(), here for easy changes by Developer                    
            appIAPComID_Subscription =  appIAPComCompanyAppName + "subscription";
            appIAPComID_DownloadPass = appIAPComCompanyAppName + "downloadpass";
            appIAPComID_NoAds =        appIAPComCompanyAppName + "noads";
            appIAPComID_OldFullVersion =       appIAPComCompanyAppName + "fullversion";            
        }
    }

    //Model Exclusives
    public string GetMannequinSlugByID(int tempID)
    {
        return app.GetMannequinSlugByID(tempID);
    }
    /// <summary>
    /// The slug is stored in GlobalInfo before app.GetMainInfo is called.
    /// </summary>
    public void GetMainInfo(string mannequinSlug)
    {
        GlobalInfo.mannequinSlug = mannequinSlug;
        app.GetMainInfo();
    }
    public void SetAllReferences_LoadAllData(GameObject _model)
    {      
        app.SetAllReferences_LoadAllData(_model);
    }  
    /// <summary>
    /// Probes IDs from 0 upward and returns the first one with an empty slug; if IDs 0 to 11 have
    /// slugs and 12 does not, the count is 12. The probe is capped at 100.
    /// </summary>
    public int GetNumberOfMannequins()
    {
        for (int i = 0; i < 100; i++)
        {
            string getSlug = GetMannequinSlugByID(i);
            if (getSlug == "")
            {
                return i;
            }
        }
        return 100;
    }

    //Tag Data (for sorting)
    public void TagsInitialize()
    {
        appContainsTags = false;
        tagNames.Clear();
        tagSlugs.Clear();
    }
    /// <summary>
    /// Appends to both lists together, keeping the name and slug at the same index.
    /// </summary>
    public void AddTagButton(string _tagName, string _tagSlug)
    {
        appContainsTags = true;
        tagNames.Add(_tagName);
        tagSlugs.Add(_tagSlug);
    }
}
