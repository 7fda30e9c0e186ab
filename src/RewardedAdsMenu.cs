/*
 * Drives the rewarded-ads menu. InitializeMenu resets widget scales and, when the app has rewarded
 * ads, builds the description from AppData costs and reward amounts plus AdsMaster's ad cooldown.
 * The button handlers forward to GameLoop. All state lives in the AppData, AdsMaster and GameLoop
 * singletons; the class holds only Inspector-assigned widget references.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardedAdsMenu : MonoBehaviour
{
    public Text lbl_WatchRewardedAds_Description;
    public Text lbl_WatchRewardedAds_SuccessMessage;
    public Text lbl_WatchRewardedAds_WatchAdNow;
    public GameObject pnl_WatchRewardedAds_Reward_CoinDownload;
    public Text lbl_WatchRewardedAds_Total;
    public Image img_WatchRewardedAds_Total_Coin3dm;
    public Text lbl_WatchRewardedAds_Total_Coin3dm;
    public Image img_WatchRewardedAds_Total_CoinDownload;
    public Text lbl_WatchRewardedAds_Total_CoinDownload;
    public Text lbl_WatchRewardedAds_Reward_Coin3dm;
    public Text lbl_WatchRewardedAds_Reward_CoinDownload;
    public Button btn_WatchRewardedAds_RelevantAds;
    public Image img_WatchRewardedAds_RelevantAdsCheckmark;
    public Button btn_WatchRewardedAds_UseCoins;
    public Button btn_WatchRewardedAds_Upgrade;
    public Text lbl_WatchRewardedAds_Or;

    /// <summary>
    /// The scale reset runs first. The description is written only when appContains_RewardedAds is
    /// true; otherwise it keeps its previous text. The watch-ad label is set in every case.
    /// </summary>
    public void InitializeMenu()
    {
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_WatchRewardedAds_RelevantAds.transform.localScale = new Vector3(1f, 1f, 1f);
        img_WatchRewardedAds_RelevantAdsCheckmark.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_SuccessMessage.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Total.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Description.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_WatchAdNow.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Reward_Coin3dm.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Reward_CoinDownload.transform.localScale = new Vector3(1f, 1f, 1f);
        pnl_WatchRewardedAds_Reward_CoinDownload.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Total.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Total_Coin3dm.transform.localScale = new Vector3(1f, 1f, 1f);
        img_WatchRewardedAds_Total_CoinDownload.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Total_CoinDownload.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_WatchRewardedAds_UseCoins.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_WatchRewardedAds_Upgrade.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_WatchRewardedAds_Or.transform.localScale = new Vector3(1f, 1f, 1f);

        if (AppData.appData.appContains_RewardedAds)
        {
            // App types 5 and 6 get the description; any other type logs an error and leaves the
            // text as it was. The text is concatenated from live values. For example,
            // appCost_CoinUnlock 10 and appRewardAmount_MinutesUnlock 30 give "Get 10 x 3DM Coins
            // to unlock the app for 30 minutes!". That is followed by the download cost line, the
            // per-ad reward line and the cooldown from RewardedAd_MinutesUntilNewAd.
            if (AppData.appData.appType == 5)
            { lbl_WatchRewardedAds_Description.text = "Get " + AppData.appData.appCost_CoinUnlock + " x 3DM Coins to unlock the app for " + AppData.appData.appRewardAmount_MinutesUnlock + " minutes!" + "\nGet " + AppData.appData.appCost_CoinDownload + " x Download Coins to download a mannequin!" + "\n\nWatch an ad to get: " + AppData.appData.appRewardAmount_Coin3dm + " x 3DM Coins, " + AppData.appData.appRewardAmount_CoinDownload + " x Download Coins.\nAn ad can be viewed every " + AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd + " minutes."; }
            else if (AppData.appData.appType == 6)
            { lbl_WatchRewardedAds_Description.text = "Get " + AppData.appData.appCost_CoinUnlock + " x 3DM Coins to unlock the app for " + AppData.appData.appRewardAmount_MinutesUnlock + " minutes!" + "\nGet " + AppData.appData.appCost_CoinDownload + " x Download Coins to download a mannequin!" + "\n\nWatch an ad to get: " + AppData.appData.appRewardAmount_Coin3dm + " x 3DM Coins, " + AppData.appData.appRewardAmount_CoinDownload + " x Download Coins.\nAn ad can be viewed every " + AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd + " minutes."; }
            else { Debug.LogError("Warning: no contingency for app type."); }
        }

        lbl_WatchRewardedAds_WatchAdNow.text = "Watch Ad\n Now";
    }

    public void Button_UseCoins()
    {
        GameLoop.persistant.OpenMenu_UseCoins("Use Coins");
    }

    public void Button_Upgrade()
    {
        // These are the same two steps as OptionButtons.Clicked_Upgrade: the recommended product
        // is chosen first, then the purchase menu opens.
        GameLoop.persistant.productIAPChoice = GlobalInfo.appDefaultRecommendedProduct;
        GameLoop.persistant.OpenPurchaseMenu();
    }

    public void Button_WatchAdNow()
    {
        // The watch request is handed entirely to GameLoop; this menu does not check the ad
        // cooldown itself.
        GameLoop.persistant.UserHit_WatchRewardedVideoAdsMenu_WatchAdNow();
    }

    public void Button_GDPRConsentForm()
    {
        // Goes through RewardedAd_OpenGDPRConsentMenu, not the OpenOptionsMenuGDPRConsent used by
        // the options menu.
        GameLoop.persistant.RewardedAd_OpenGDPRConsentMenu();
    }

    public void Button_Back()
    {
        GameLoop.persistant.BackButton();
    }
}
