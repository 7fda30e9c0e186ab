/*
 * Holds the references of the rewarded-ads screen and forwards its buttons: watching an ad goes to
 * AdsMaster, while the consent form and back go to MainMenuGUIManager. Showing and hiding run
 * through transitionLRTB, which SetReferences places at its start location.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuRewardedAds : MonoBehaviour
{
    [Header("Script References")]
    public MainMenuGUIManager mmGuiManager;
    public TransitionLRTB transitionLRTB;

    [Header("Menus")]
    public Text lbl_WatchRewardedAdsMenu_Description;
    public Text lbl_WatchRewardedAdsMenu_SuccessMessage;
    public Text lbl_WatchRewardedAdsMenu_WatchAdNow;
    public GameObject pnl_WatchRewardedAdsMenu_Reward_CoinDownload;
    public Text lbl_WatchRewardedAdsMenu_Reward_Coin3dm;
    public Text lbl_WatchRewardedAdsMenu_Reward_CoinDownload;
    public Text lbl_WatchRewardedAdsMenu_Total;
    public Image img_WatchRewardedAdsMenu_Total_Coin3dm;
    public Text lbl_WatchRewardedAdsMenu_Total_Coin3dm;
    public Image img_WatchRewardedAdsMenu_Total_CoinDownload;
    public Text lbl_WatchRewardedAdsMenu_Total_CoinDownload;
    public Button btn_RelevantAds;
    public Image img_RelevantAdsCheckmark;

    public void SetReferences()
    {
        transitionLRTB.SetStartLocation();
    }

    ///////////////////////////////////////////////////////////////
    /// BUTTONS
    ///////////////////////////////////////////////////////////////
    
	public void Button_WatchRewardedAdsMenu_WatchAdNow() {
		// Unlike the purchase menu, these handlers do not check transition readiness, so clicks
		// during a slide are still forwarded.
		AdsMaster.adsMaster.UserHit_WatchAdNow();
	}

    public void Button_OpenGDPRConsentForm()
    {
        mmGuiManager.OpenGDPRConsentMenu();
    }

    public void Button_Back() {
        // Back calls Escape rather than opening a fixed menu, so where it leads is decided by
        // MainMenuGUIManager.
        mmGuiManager.Escape();
	}

    ///////////////////////////////////////////////////////////////
    /// TRANSITIONS
    ///////////////////////////////////////////////////////////////
    
    public void OpenMenu(int direction)
    {
        transitionLRTB.OpenTransition(direction, 1f);
    }
    public void CloseMenu(int direction)
    {
        transitionLRTB.CloseTransition(direction, 1f);
    }
    public void SetAside()
    {
        transitionLRTB.SetAside();
    }
    public void SetOpen()
    {
        transitionLRTB.SetOpen();
    }
}
