/*
 * Runs rewarded video ads and banner ads through either Unity Ads or the cross-platform AdMob
 * client, and keeps a coin-based timer that unlocks features. A single persistent instance polls
 * each frame from Update. Depending on AppData flags, it runs a coin countdown, a
 * platform-specific rewarded-ad cycle, the new-ad cooldown and the banner cycle. The rewarded and
 * banner cycles both read and write the integer adState, which holds one of the adState_*
 * constants. Most rewarded transitions go through ChangeAdStateTo, which refreshes the watch-now
 * button and raises newAdState for the next frame's cycle to consume. Every UI call is routed by
 * scene: build index 0 goes to MainMenuManager, and any other index goes to GameLoop.persistant.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using SA.Foundation.Templates;
using SA.Foundation.Patterns;
using SA.CrossPlatform.Advertisement;
using UnityEngine.SceneManagement;

/// <summary>
/// A singleton MonoBehaviour that survives scene loads and is reached through the static adsMaster
/// field.
/// </summary>
public class AdsMaster : MonoBehaviour {

	/// <summary>
	/// Set in Awake by the first instance; later instances destroy their own GameObject.
	/// </summary>
	public static AdsMaster adsMaster;

	/// <summary>
	/// Seconds spent in the current banner cycle. It is reset to 0 on each new load, and the cycle
	/// ends once it passes 30.
	/// </summary>
	float adCounter;
	/// <summary>
	/// Counts rewarded shows started from the AdMob cycle and banner shows started from the banner
	/// cycle.
	/// </summary>
	int adTotalDisplayed;

	/// <summary>
	/// Holds an adState_* value, or -1 where the banner placeholder cycle and UserPurchasedID_NoAds
	/// assign it directly; -1 matches no case in the per-frame cycles.
	/// </summary>
	public int adState;

    /// <summary>
    /// Raised by every ChangeAdStateTo. The rewarded cycles clear it in WatchAdNow, so the button
    /// refresh and the fail-count reset run once per entry into that state rather than every frame.
    /// </summary>
    bool newAdState;

    /// <summary>
    /// Banner readiness, copied from client.Banner.IsReady in LoadBannerAd's callback and polled by
    /// CycleUpdateBannerAds.
    /// </summary>
    bool adIsReady;
	/// <summary>
	/// Written by the AdMob load callback and polled in the LoadingAd state; RewardedAd_Show clears
	/// it so each show needs a fresh load.
	/// </summary>
	bool rewardedAdIsReady;

	/// <summary>
	/// Assigned only on the AdMob branch of InitializeAdService, so it stays null on the Unity Ads
	/// path; the banner methods check for null before using it.
	/// </summary>
	UM_iAdsClient client;
	UM_GoogleAdsSettings settingsGoogleAds;
	UM_UnityAdsSettings settingsUnityAds;

    /// <summary>
    /// Together with hideCount, a temporary hide timer started by HideBannerForFiveSeconds. It runs
    /// 5 seconds for a real banner and 10 for the placeholder, and the banner cycle shows the
    /// banner again once hideCount drops below zero.
    /// </summary>
    bool adCounterOn;
	float hideCount;

    /// <summary>
    /// Chooses between the real-banner and placeholder branches of CycleUpdateBannerAds and
    /// ShowFakeAd. Successful initialization or a banner load sets it true; failures set it false.
    /// </summary>
    bool showingRealAd;

    /// <summary>
    /// Becomes true only when initialization succeeds. Until then RewardedAd_Load initializes
    /// instead of loading, and InitializeAdsIfUses keeps taking its first-time branch.
    /// </summary>
    bool adServiceInitialized;

    /// <summary>
    /// Advanced once per 30-second placeholder cycle before it is passed to UpdateFakeLabel.
    /// Starting from 0, the values passed are 1, 2, 3; after 3 it resets to 0, so the next pass
    /// sends 1 again.
    /// </summary>
    int fakeAdLabelCycle;

    /// <summary>
    /// Reset to false by InitializeAdsIfUses. When true, a successful AdMob initialization is
    /// handled like a failure and shows the placeholder.
    /// </summary>
    bool testingFakeAds;

    /// <summary>
    /// Set as soon as a banner load is requested, whatever its outcome. UserPurchasedID_NoAds reads
    /// it to decide whether to hide and destroy the banner.
    /// </summary>
    bool bannerHasBeenLoaded;



    /// <summary>
    /// True while coin-unlocked time, including any grace period, is running.
    /// </summary>
    public bool userIsUsingCoins;

    /// <summary>
    /// Coin timer phase: 0 is idle, 1 is counting down unlocked time, and 2 is the grace period
    /// after that time runs out.
    /// </summary>
    int coinCountdownState;

    /// <summary>
    /// Seconds left in the current coin phase. Phase 1 counts down the unlock time and phase 2
    /// counts down the grace time.
    /// </summary>
    public float coinCountdownTime;

    /// <summary>
    /// Seconds until another rewarded ad may be watched. It is parked at -1 once expired, so any
    /// value above 0 means a cooldown is running.
    /// </summary>
    public float newAdCountdownTime;



    /// <summary>
    /// Set true when coin time and grace both run out with no coins left, and set false whenever
    /// coins are spent again.
    /// </summary>
    public bool kickUserOffUnlockedFeatures;


    /// <summary>
    /// Seconds of unlock bought by each coin in auto-use mode; Awake sets it to 60.
    /// </summary>
    public float RewardedAd_SecondsPerCoin;

    public float RewardedAd_TimeUntilNewAd;
    /// <summary>
    /// Extra seconds after unlocked time ends before features are removed; Awake sets it to 30.
    /// </summary>
    public float RewardedAd_GraceTime;
    /// <summary>
    /// Seconds granted by one manual coin unlock. Awake does not assign it, so it keeps its
    /// serialized value.
    /// </summary>
    public float RewardedAd_TimeUnlock;
    /// <summary>
    /// Cooldown after a completed ad, in minutes. For example, 3 becomes a 180-second countdown in
    /// RewardedAd_Success_RewardUser.
    /// </summary>
    public float RewardedAd_MinutesUntilNewAd;




    /// <summary>
    /// Maps adState to the text of the single watch-ad button. The three "Return" states are the
    /// ones where UserHit_WatchAdNow closes the menu. The default case also covers -1.
    /// </summary>
    public string GetWatchAdNowLabel()
    {

        string newstring;

        switch (adState)
        {
            case adState_Off:

                newstring = "Enable Ads";

                break;

            case adState_Initializing:

                newstring = "Initializing Ads";

                break;



            case adState_InitializeSuccess:

                newstring = "Initializing Succeeded";

                break;



            case adState_InitializeFailed:

                newstring = "Initializing Failed";

                break;

            case adState_WatchAdNow:

                newstring = "Watch Ad Now";

                break;


            case adState_LoadingAd:

                newstring = "Loading Ad..";

                break;

            case adState_ShowingAd:

                newstring = "Showing Ad..";

                break;

            case adState_ShowSuccess:

                newstring = "Return";

                break;

            case adState_ShowFailed:

                newstring = "Return";

                break;

            case adState_Return:

                newstring = "Return";

                break;

            case adState_AdNotReady:

                newstring = "Ad Not Ready";

                break;

            case adState_WaitingForNewAd:

                // Formats the remaining cooldown as minutes:seconds. For example, 125.4 seconds
                // gives Floor(2.09) = 2 and Floor(5.4) = 5, which displays as "2:05".
                newstring = "Ad Ready in: " + Mathf.Floor(newAdCountdownTime / 60).ToString("0") + ":" + Mathf.Floor(newAdCountdownTime % 60).ToString("00");

                break;



            default:

                newstring = "Ad Not Ready";

                break;
        }

        return newstring;

    }



    /// <summary>
    /// These ids are copied into the plugin's settings assets by InitializeAdService.
    /// </summary>
    public string adID_Android_GoogleAds_App;
    public string adID_Android_GoogleAds_Rewarded;

    public string adID_IOS_GoogleAds_App;
    public string adID_IOS_GoogleAds_Rewarded;


    public string adID_Android_UnityAds_App;
    public string adID_Android_UnityAds_Rewarded;

    public string adID_IOS_UnityAds_App;
    public string adID_IOS_UnityAds_Rewarded;

    /// <summary>
    /// Values for advertisingPlatform. Any value other than UnityAds takes the AdMob path in Update
    /// and InitializeAdService.
    /// </summary>
    public const int UnityAds = 0;
    public const int GoogleAdmob = 1;

    public int advertisingPlatform;


    /// <summary>
    /// Seconds spent in LoadingAd without a ready AdMob ad. Past 30, the state falls back to
    /// WatchAdNow, and the count is reset each time WatchAdNow is entered.
    /// </summary>
    float rewardedAdFailCount;

    /// <summary>
    /// Integer codes for adState, shared by the rewarded cycle, the banner cycle and the button
    /// label.
    /// </summary>
    public const int adState_Off = 0;

    public const int adState_Initializing = 1;

    public const int adState_InitializeSuccess = 2;

    public const int adState_InitializeFailed = 3;

    public const int adState_WatchAdNow = 4;

    public const int adState_LoadingAd = 5;

    public const int adState_ShowingAd = 6;

    public const int adState_ShowSuccess = 7;

    public const int adState_ShowFailed = 8;

    public const int adState_Return = 9;

    public const int adState_AdNotReady = 10;

    public const int adState_WaitingForNewAd = 11;




    /// <summary>
    /// The first instance claims the singleton and sets the default timings. Any later instance
    /// destroys its own GameObject, so exactly one copy persists.
    /// </summary>
    private void Awake()
    {



        if (!adsMaster)
        {

            

            // 0 is adState_Off.
            adState = 0;

            RewardedAd_SecondsPerCoin = 60;
            RewardedAd_TimeUntilNewAd = 180;
            RewardedAd_GraceTime = 30;

            kickUserOffUnlockedFeatures = false;

            userIsUsingCoins = false;

            adsMaster = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // be the one and only player master in every scene
        DontDestroyOnLoad(gameObject);
    }


    /// <summary>
    /// On the first call this decides from AppData whether to start the ad service. On later calls,
    /// after a successful initialization, it only restores the button state.
    /// </summary>
    public void InitializeAdsIfUses()
    {


        // Hides the placeholder banner while initialization runs; the failure paths show it again.
        HideFakeAd();

        if (!adServiceInitialized)
        {

            coinCountdownState = 0;  // idle, has not used coins

            testingFakeAds = false;


            // Rewarded-ad settings take precedence. If the app contains rewarded ads, the banner
            // flags are never checked here, even when the rewarded feature is off.
            if (AppData.appData.appContains_RewardedAds)
            {

                Debug.Log("App Contains Rewarded Ads.");

                if (AppData.appData.appFeatureIsOn_RewardedAds)
                {
                    InitializeAdService();
                }
            }
            else if(AppData.appData.appContains_BannerAds)
            {

                Debug.Log("App Contains Banner Ads.");

                if (AppData.appData.appFeatureIsOn_BannerAds)
                {
                    InitializeAdService();

                }
            }
            else
            {

                Debug.Log("AppContains no ads at all.");
            }






        }
        else
        {

            // Re-entry after the feature was switched off. The state resumes the cooldown if one
            // is still running, and otherwise returns straight to WatchAdNow.
            if(adState == adState_Off)
            {

                // adServiceType still exists from when we switched it on, so don't need to reset that.

                if(newAdCountdownTime > 0)
                {
                    ChangeAdStateTo(adState_WaitingForNewAd);
                }
                else
                {
                    ChangeAdStateTo(adState_WatchAdNow);
                }

            }

            RewardedAd_DisplayWatchRewardedAdButtonIfReady();

        }

    }


    /// <summary>
    /// Loads the consent choices from two PlayerPrefs keys, where a missing key reads as 0 and so
    /// as no consent. On AdMob it copies the relevant-ads choice into settingsGoogleAds.NPA, which
    /// InitializeAdService assigns before calling this.
    /// </summary>
    public void LoadPlayerPrefsGDPRConsent()
    {
        if (PlayerPrefs.GetInt("GivenConsent", 0) == 1)
        {
            userHasGivenGDPRConsent = true;
        }
        else
        {
            userHasGivenGDPRConsent = false;
        }


        if (PlayerPrefs.GetInt("ShowRelevantAds", 0) == 1)
        {
            userConsentsToRelevantAds = true;
        }
        else
        {
            userConsentsToRelevantAds = false;
        }


        if(advertisingPlatform == AdsMaster.GoogleAdmob)
        {

            settingsGoogleAds.NPA = userConsentsToRelevantAds;

        }

        UpdateGDPRConsentButtons();

    }


    /// <summary>
    /// Records the player's answer from the consent menu and saves it. Once userHasGivenGDPRConsent
    /// is true, UserHit_WatchAdNow loads ads instead of reopening the consent menu.
    /// </summary>
    public void UserChangedGDPRConsent(bool _showRelevantAds)
    {


        userHasGivenGDPRConsent = true;

        userConsentsToRelevantAds = _showRelevantAds;

        if (advertisingPlatform == AdsMaster.GoogleAdmob)
        {

            settingsGoogleAds.NPA = _showRelevantAds;

        }


        if (_showRelevantAds)
        {
            PlayerPrefs.SetInt("ShowRelevantAds", 1);

        }
        else
        {
            PlayerPrefs.SetInt("ShowRelevantAds", 0);
        }


        PlayerPrefs.SetInt("GivenConsent", 1);

        // Writes the keys to disk now, so the choice survives a crash or a forced quit.
        PlayerPrefs.Save();



        UpdateGDPRConsentButtons();

    }


    /// <summary>
    /// Forwards the refresh to whichever scene manager is active.
    /// </summary>
    public void UpdateGDPRConsentButtons()
    {

        if(SceneManager.GetActiveScene().buildIndex == 0)
        {

            MainMenuManager.mmManager.UpdateGDPRConsentButtons();

        }
        else
        {
            GameLoop.persistant.UpdateGDPRConsentButtons();
        }

    }


    /// <summary>
    /// Gates the WatchAdNow button: without consent, UserHit_WatchAdNow opens the consent menu.
    /// </summary>
    public bool userHasGivenGDPRConsent;
    public bool userConsentsToRelevantAds;



    /// <summary>
    /// Enters Initializing, writes the ids for both platforms into the plugin settings singletons,
    /// loads the stored consent and starts the chosen SDK. Unity Ads gives no callback here, so
    /// UpdateAdCycle_RewardedAds_Unity detects completion by polling Advertisement.IsReady; AdMob
    /// reports through the Initialize callback.
    /// </summary>
    public void InitializeAdService()
    {
        ChangeAdStateTo(adState_Initializing);


        settingsUnityAds = SA_ScriptableSingleton<UM_UnityAdsSettings>.Instance;

        {
            var platformAdIds = settingsUnityAds.AndroidIds;
            platformAdIds.AppId = adID_Android_UnityAds_App;
            platformAdIds.RewardedId = "video";
        }

        {
            var platformAdIds = settingsUnityAds.IOSIds;
            platformAdIds.AppId = adID_IOS_UnityAds_App;
            platformAdIds.RewardedId = "video";
        }


        settingsGoogleAds = SA_ScriptableSingleton<UM_GoogleAdsSettings>.Instance;

        {
            var platformAdIds = settingsGoogleAds.AndroidIds;
            platformAdIds.AppId = adID_Android_GoogleAds_App;
            platformAdIds.RewardedId = adID_Android_GoogleAds_Rewarded;
        }

        {
            var platformAdIds = settingsGoogleAds.IOSIds;
            platformAdIds.AppId = adID_IOS_GoogleAds_App;
            platformAdIds.RewardedId = adID_IOS_GoogleAds_Rewarded;
        }

        

        if (advertisingPlatform == UnityAds)
        {
            Debug.Log("Initializing Unity Ads");


            // Consent is loaded before the SDK starts, so the stored choice is in place from the
            // first request.
            LoadPlayerPrefsGDPRConsent();

            Advertisement.Initialize(adID_Android_UnityAds_App);
        }
        else
        {
            



            LoadPlayerPrefsGDPRConsent();



            // From here on, client is what RewardedAd_Load, RewardedAd_Show and the banner methods
            // call.
            client = UM_AdvertisementService.GetClient(UM_AdPlatform.AdMob);

            client.Initialize(result => {


                if (result.IsSucceeded)
                {
                    if (testingFakeAds)
                    {
                        ChangeAdStateTo(adState_InitializeFailed);
                        showingRealAd = false;
                        ShowFakeAd();
                        adIsReady = false;
                    }
                    else
                    {
                        Debug.Log("Admob Advertisement platfrom is ready to be used.");
                        // InitializeSuccess is turned into WatchAdNow by
                        // UpdateAdCycle_RewardedAds_Admob on its next run.
                        ChangeAdStateTo(adState_InitializeSuccess);

                        adServiceInitialized = true;
                        showingRealAd = true;

                        HideFakeAd();

                        coinCountdownState = 0;

                        adIsReady = false;
                    }
                }
                else
                {
                    // adServiceInitialized stays false, so the next RewardedAd_Load tries
                    // InitializeAdService again.
                    Debug.Log("Failed to init " + result.Error.FullMessage);
                    ChangeAdStateTo(adState_InitializeFailed);
                    showingRealAd = false;
                    ShowFakeAd();
                    adIsReady = false;
                }


                


            });

        }



    }




    /// <summary>
    /// Besides setting the state, this refreshes the watch-now button and raises newAdState. Direct
    /// assignments to adState elsewhere skip both of these steps.
    /// </summary>
    public void ChangeAdStateTo(int _newstate)
	{

		adState = _newstate;

        Update_RewardedAdsWatchNowButton();

        newAdState = true;

    }




	public void RewardedAd_Load_Unity()
	{
        // If the placement is not ready, the state returns to Watch Ad Now so the user can try
        // again.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions();

			// The outcome of the ad is delivered to RewardedAd_GetResponse_Unity.
			options.resultCallback = RewardedAd_GetResponse_Unity;

            Advertisement.Show("rewardedVideo", options);

        }
        else
        {
            ChangeAdStateTo(adState_WatchAdNow);
        }

    }



	/// <summary>
	/// Routes the Unity Ads outcome to the same reward and skip/fail handlers used by the AdMob
	/// path.
	/// </summary>
	void RewardedAd_GetResponse_Unity(ShowResult result)
	{

		switch (result)
		{
			case ShowResult.Finished:

				Debug.Log("The ad was successfully shown.");

				RewardedAd_Success_RewardUser();

				break;

			case ShowResult.Skipped:

				Debug.Log("The ad was skipped before reaching the end.");

				RewardedAd_SkippedOrFailed();

				break;

			case ShowResult.Failed:

				Debug.LogError("The ad failed to be shown.");

				RewardedAd_SkippedOrFailed();

				break;
		}

	}

    /// <summary>
    /// At startup, if auto-use is on and coins remain, this marks coins as in use. It also sets
    /// userAccessedIsUsingCoins, so the first automatic deduction is not seen as a change and does
    /// not call UpdateMannequinLockStatus.
    /// </summary>
    public void StartCheckIfHaveCoins()
    {

        if(AppData.appData.appContains_RewardedAds && AppData.appData.appFeatureIsOn_RewardedAds)
        {

            if (AppData.appData.appFeatureIsOn_AutoUseCoins && AppData.appData.appTotal_Coin3dm > 0)
            {

                userIsUsingCoins = true;

                userAccessedIsUsingCoins = true;

            }


            Debug.Log("Start: userIsUsingCoins = " + userIsUsingCoins.ToString());
        }

        



    }




    /// <summary>
    /// The last value of userIsUsingCoins that was handed out or acted on. AutoUseCoins_Countdown
    /// compares against it to detect a switch to using coins.
    /// </summary>
    bool userAccessedIsUsingCoins;



    /// <summary>
    /// Returns the current flag and records that value as the one callers have now seen.
    /// </summary>
    public bool GetUserIsUsingCoins()
    {


        Debug.Log("Accessing is using coins, using coins is " + userIsUsingCoins.ToString());

        userAccessedIsUsingCoins = userIsUsingCoins;

        return userIsUsingCoins;

    }


    // Update is called once per frame
    void Update()
	{



        // When the app contains rewarded ads, the cooldown keeps ticking even with the feature
        // off. The banner cycle is checked separately, so both can run in the same frame.
        if (AppData.appData.appContains_RewardedAds)
        {

            if (AppData.appData.appFeatureIsOn_RewardedAds)
            {


                // Auto-use mode spends one coin at a time; otherwise coins are spent in one block
                // through Button_UseCoinsToUnlock.
                if (AppData.appData.appFeatureIsOn_AutoUseCoins)
                {

                    AutoUseCoins_Countdown();

                }
                else
                {

                    UsedCoinsToUnlock_Countdown();


                }


                if (advertisingPlatform == UnityAds)
                {

                    UpdateAdCycle_RewardedAds_Unity();

                }
                else
                {

                    UpdateAdCycle_RewardedAds_Admob();

                }



            }


            RewardedAds_WaitForNewAd();



        }





        if (AppData.appData.appContains_BannerAds){

            if (AppData.appData.appFeatureIsOn_BannerAds)
            {

                CycleUpdateBannerAds();

            }

        }



    }




    /// <summary>
    /// For example, with RewardedAd_TimeUnlock = 600, phase 1 counts 600 seconds, then phase 2
    /// counts 30 seconds of grace. After that the unlock ends and the use-coins menu opens.
    /// </summary>
    public void UsedCoinsToUnlock_Countdown()
    {
        // if we are in gameloop, game is loaded, and not just acessing the menus for the game
        // then we start counting down the unlock time.
        // if it hits 0, switch to no more coins, and show the use coins menu.

        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            if (GameLoop.persistant.gameLoaded)
            {
                if (userIsUsingCoins)
                {
                    // Time does not pass while GameLoop.currentGameState is 2 or 28. Otherwise the
                    // decrement runs in both phase 1 and phase 2.
                    if (GameLoop.currentGameState != 2 && GameLoop.currentGameState != 28)
                    {
                        // if we are using coins to unlock subscription features, then lets deduct the coin time
                        coinCountdownTime -= Time.deltaTime;
                    }


                    if (coinCountdownState == 1)
                    {
                        GameLoop.persistant.guiManager.lbl_UnlockTime.text = Mathf.Floor(coinCountdownTime / 60).ToString("0") + ":" + Mathf.Floor(coinCountdownTime % 60).ToString("00");

                        // Within the same frame, the timer is reset to 30, so the grace check
                        // below cannot also fire.
                        if (coinCountdownTime < 0)
                        {
                            Debug.Log("Start Grace Period");
                            GameLoop.persistant.guiManager.lbl_UnlockTime.text = "0:00";
                            coinCountdownTime = RewardedAd_GraceTime;
                            coinCountdownState = 2;

                        }

                    }

                    // if the grace period runs out
                    if (coinCountdownState == 2 && coinCountdownTime < 0)
                    {
                        // Grace has run out: the unlock ends, features are flagged for removal and
                        // the player is offered another coin purchase.
                        coinCountdownState = 0;
                        userIsUsingCoins = false;

                        // in some way disable it. if its an air strike, just stop making them. if its a flare, remove it. if its mannequin, start animating
                        kickUserOffUnlockedFeatures = true;

                        coinCountdownTime = 0;

                        GameLoop.persistant.OpenMenu_UseCoins("Time is up");
                    }



                }

            }
        }

    }


    // from the UseCoins menu, we hit unlock button
    public void Button_UseCoinsToUnlock()
    {



        // While an unlock is already running, the button only goes back.
        if (userIsUsingCoins)
        {
            GameLoop.persistant.BackButton();
        }
        else
        {
            // Uses >=, so an exact balance is enough. For example, a cost of 5 with 5 coins leaves
            // 0 coins.
            if (AppData.appData.appTotal_Coin3dm >= AppData.appData.appCost_CoinUnlock)
            {
                AppData.appData.ChangeTotal_Coin3dm(-AppData.appData.appCost_CoinUnlock);

                Debug.Log("User used " + AppData.appData.appCost_CoinUnlock + " coins.");

                if (AppData.appData.appContains_RewardedAds)
                {

                    // Buying an unlock also turns on the rewarded feature, but only if the app
                    // contains rewarded ads.
                    AppData.appData.appFeatureIsOn_RewardedAds = true;

                }

                // start counting down unlock time.
                // if timer hits 0, the user can choose to unlock again with more coins.

                coinCountdownTime = RewardedAd_TimeUnlock;

                userIsUsingCoins = true;

                coinCountdownState = 1;  // counting down to grace period

                // Called after userIsUsingCoins is set, so the lock status sees the new value.
                GameLoop.persistant.UpdateMannequinLockStatus();

                kickUserOffUnlockedFeatures = false;

                GameLoop.persistant.guiManager.Menu_UseCoins.UsedCoinsSuccess();


            }
            else
            {
                // not enough coins
                GameLoop.persistant.guiManager.Menu_UseCoins.NotEnoughCoins();
            }
        }

    }





    /// <summary>
    /// Spends one coin per RewardedAd_SecondsPerCoin. With 2 coins and 60 seconds per coin, a coin
    /// is spent at once, another after 60 seconds, then 30 seconds of grace follow before the
    /// features are removed.
    /// </summary>
    public void AutoUseCoins_Countdown()
    {


        if (SceneManager.GetActiveScene().buildIndex == 1)
        {

            if (GameLoop.persistant.gameLoaded)
            {
                // if we are auto using coins, then we need to detect if we have them or not

                // if we have coins, and are in idle state, start using coins.

                if (AppData.appData.appTotal_Coin3dm > 0)
                {

                    // Accepting phase 2 as well as 0 means a coin gained during grace is spent at
                    // once and resumes phase 1 without the features ever being removed.
                    if(coinCountdownState == 0 || coinCountdownState == 2)
                    {
                        Debug.Log("User used a coin.");

                        coinCountdownTime = RewardedAd_SecondsPerCoin;

                        coinCountdownState = 1;

                        userIsUsingCoins = true;

                        // Refreshes lock status only when coin use turns on relative to the value
                        // last handed out, not on every coin spent.
                        if (userIsUsingCoins != userAccessedIsUsingCoins)
                        {
                            Debug.Log("User changed from not using coins, to using coins.");

                            userAccessedIsUsingCoins = userIsUsingCoins;

                            GameLoop.persistant.UpdateMannequinLockStatus();

                        }

                        kickUserOffUnlockedFeatures = false;


                        // The coin is deducted after its time has been granted.
                        AppData.appData.ChangeTotal_Coin3dm(-1);



                    }


                }


                // if we have coins, and are in coin use state, count down using coins

                if (userIsUsingCoins)
                {

                    if (coinCountdownState == 1)
                    {
                        coinCountdownTime -= UnityEngine.Time.deltaTime;

                        // If coins remain, the timer returns to idle, and the block above spends
                        // the next coin on the following frame.
                        if (coinCountdownTime < 0)
                        {

                            if (AppData.appData.appTotal_Coin3dm <= 0)
                            {
                                Debug.Log("Start Grace Period");
                                coinCountdownTime = RewardedAd_GraceTime;
                                coinCountdownState = 2;
                            }
                            else
                            {

                                coinCountdownState = 0;

                            }

                        }

                    }

                    // if the grace period runs out
                    if (coinCountdownState == 2)
                    {
                        // In auto-use mode the grace time counts down here, separately from the
                        // phase 1 decrement above.
                        coinCountdownTime -= Time.deltaTime;

                        if (coinCountdownTime < 0)
                        {
                            coinCountdownState = 0;

                            GameLoop.persistant.OpenMenuCoinsDepleted();

                            if (AppData.appData.appTotal_Coin3dm <= 0)
                            {
                                Debug.Log("Grace Period Ended, pop up depleted menu.");

                                userIsUsingCoins = false;

                                // in some way disable it. if its an air strike, just stop making them. if its a flare, remove it. if its mannequin, start animating
                                kickUserOffUnlockedFeatures = true;

                                coinCountdownTime = 0;

                                GameLoop.persistant.OpenMenuCoinsDepleted();


                            }



                        }
                    }



                }

            }

        }






    }






    /// <summary>
    /// Turning the feature on from off re-runs InitializeAdsIfUses. Turning it off from on sets the
    /// state to Off and refreshes the button. The final assignment stores the flag in every case.
    /// </summary>
    public void RewardedAds_UpdateFeatureIsOn(bool _enabled)
    {

        if (_enabled)
        {

            if (!AppData.appData.appFeatureIsOn_RewardedAds)
            {
                Debug.Log("sub canceled, rebooting ads.");

                // The flag must be set before InitializeAdsIfUses, because that method reads it on
                // its first-time branch.
                AppData.appData.appFeatureIsOn_RewardedAds = _enabled;

                InitializeAdsIfUses();
            }



        }
        else
        {
            if (AppData.appData.appFeatureIsOn_RewardedAds == true)
            {
                Debug.Log("Switching off. minimize watch ad button and return cycle to 0.");

                AppData.appData.appFeatureIsOn_RewardedAds = false;

                ChangeAdStateTo(adState_Off);

                RewardedAd_DisplayWatchRewardedAdButtonIfReady();



            }
        }

        AppData.appData.appFeatureIsOn_RewardedAds = _enabled;

    }




    /// <summary>
    /// Advances the Unity Ads rewarded state once per frame. The checks are sequential ifs rather
    /// than else branches, so a single frame can go from Initializing through InitializeSuccess to
    /// WatchAdNow and refresh the button.
    /// </summary>
    public void UpdateAdCycle_RewardedAds_Unity()
    {

        
        if (adState == adState_Initializing)
        {

            // Unity Ads initialization has no callback here, so readiness is polled until it
            // reports true.
            if (Advertisement.IsReady()) {
                Debug.Log("Unity Advertisement platfrom is ready to be used.");
                ChangeAdStateTo(adState_InitializeSuccess);

                adServiceInitialized = true;
                showingRealAd = true;

                HideFakeAd();

                coinCountdownState = 0;

                adIsReady = false;


                RewardedAd_DisplayWatchRewardedAdButtonIfReady();



            }

            

        }


        if (adState == adState_InitializeSuccess)
        {

            ChangeAdStateTo(adState_WatchAdNow);
        }



        if (adState == adState_WatchAdNow)
        {
            if (newAdState)
            {


                newAdState = false;


                RewardedAd_DisplayWatchRewardedAdButtonIfReady();




                // Clears the load timer each time WatchAdNow is entered.
                rewardedAdFailCount = 0;


            }
        }



    }




    /// <summary>
    /// Advances the AdMob rewarded state once per frame. In LoadingAd it polls rewardedAdIsReady,
    /// shows the ad when it is true, and gives up after 30 seconds of waiting.
    /// </summary>
    public void UpdateAdCycle_RewardedAds_Admob()
    {

        if (adState == adState_InitializeSuccess)
        {
            ChangeAdStateTo(adState_WatchAdNow);
        }

        if (adState == adState_WatchAdNow)
        {
            if (newAdState)
            {
                

                newAdState = false;

                RewardedAd_DisplayWatchRewardedAdButtonIfReady();


                rewardedAdFailCount = 0;

            }
        }


        if (adState == adState_LoadingAd)
        {
            if (rewardedAdIsReady)
            {
                Debug.Log("Ad is ready to show banner");

                ChangeAdStateTo(adState_ShowingAd);

                adTotalDisplayed++;

                RewardedAd_Show();
            }
            else
            {

                // The wait accumulates only in LoadingAd. For example, at 60 frames per second,
                // about 1,800 frames pass before the state falls back to WatchAdNow.
                rewardedAdFailCount += Time.deltaTime;

                if(rewardedAdFailCount > 30)
                {

                    ChangeAdStateTo(adState_WatchAdNow);

                }

            }
        }



    }




    /// <summary>
    /// Starts the cooldown that RewardedAds_WaitForNewAd counts down each frame.
    /// </summary>
    public void Start_NewAdCountdown(float _time)
    {

        newAdCountdownTime = _time;


    }


    /// <summary>
    /// Counts down the cooldown and keeps the visible label current. The in-game label updates only
    /// in scene 1 once the game is loaded, with game state 2 and menu state 12; the main-menu label
    /// updates in scene 0.
    /// </summary>
    public void RewardedAds_WaitForNewAd()
    {
        if(newAdCountdownTime > 0)
        {

            newAdCountdownTime -= Time.deltaTime;


            if (SceneManager.GetActiveScene().buildIndex == 1)
            {
                if (GameLoop.persistant.gameLoaded)
                {
                    if (GameLoop.currentGameState == 2)
                    {
                        if (GameLoop.currentMenuState == 12)
                        {
                            if (adState == adState_WaitingForNewAd)
                            {
                                GameLoop.persistant.guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_WatchAdNow.text = "Ad Ready in: " + Mathf.Floor(newAdCountdownTime / 60).ToString("0") + ":" + Mathf.Floor(newAdCountdownTime % 60).ToString("00");

                            }

                        }
                    }
                }
            }



            if (SceneManager.GetActiveScene().buildIndex == 0)
            {
                if (adState == adState_WaitingForNewAd)
                {
                    MainMenuManager.mmManager.mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_WatchAdNow.text = "Ad Ready in: " + Mathf.Floor(newAdCountdownTime / 60).ToString("0") + ":" + Mathf.Floor(newAdCountdownTime % 60).ToString("00");
                }

            }



            if (newAdCountdownTime <= 0)
            {
                // Parking the value at -1 keeps it outside every > 0 check. This stops the
                // countdown and makes InitializeAdsIfUses pick WatchAdNow.
                newAdCountdownTime = -1;
                ChangeAdStateTo(adState_WatchAdNow);
            }
        }

    }



	public bool GetRewardedAdIsReady()
	{
		return rewardedAdIsReady;
	}


	public int GetRewardedAdsState()
	{

		return adState;

	}




	/// <summary>
	/// Forwards the button refresh to the active scene's manager.
	/// </summary>
	public void RewardedAd_DisplayWatchRewardedAdButtonIfReady()
	{

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            MainMenuManager.mmManager.DisplayWatchRewardedAdButton();

        }else{ 
            GameLoop.persistant.DisplayWatchRewardedAdButton();

        }


	}


    /// <summary>
    /// Called by every ChangeAdStateTo, so the button reflects each state change made through that
    /// method.
    /// </summary>
    public void Update_RewardedAdsWatchNowButton()
    {

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            MainMenuManager.mmManager.RewardedAd_UpdateWatchNowButton();

        }
        else
        {
            GameLoop.persistant.Update_RewardedAdsWatchNowButton();

        }
    }




	/// <summary>
	/// A single button whose action depends on adState. States with no case here, such as
	/// Initializing, LoadingAd, ShowingAd or -1, only log an error.
	/// </summary>
	public void UserHit_WatchAdNow()
	{


        

        switch (adState)
		{
			case adState_WatchAdNow:


                // Without stored consent, the consent menu opens and the state stays in
                // WatchAdNow, so pressing again after consenting starts the load.
                if (userHasGivenGDPRConsent)
                {
                    // Setting LoadingAd first lets the AdMob cycle poll for readiness. On Unity
                    // Ads, RewardedAd_Load_Unity shows the ad at once or falls back to WatchAdNow.
                    ChangeAdStateTo(adState_LoadingAd);
                    RewardedAd_Load();
                }
                else
                {
                    RewardedAd_LoadGDPRConsentMenu();
                }


				break;

			case adState_ShowSuccess:

				RewardedAd_CloseMenu();

				break;

            case adState_AdNotReady:

                RewardedAd_CloseMenu();

                break;

            case adState_WaitingForNewAd:

                RewardedAd_CloseMenu();

                break;

            case adState_ShowFailed:

				RewardedAd_CloseMenu();

				break;

			case adState_Return:

				RewardedAd_CloseMenu();

				break;


            // Off is the state before any initialization, so the first press turns the feature on
            // and starts the service.
            case adState_Off:

                // this is the first initialization of the auto/manual ad service
                if (AppData.appData.appContains_RewardedAds)
                {
                    AppData.appData.appFeatureIsOn_RewardedAds = true;
                }

                InitializeAdsIfUses();


                break;

            default:

				Debug.LogError("No contingency for watch ad now button. AdState: " + adState);

				break;

		}




	}



    /// <summary>
    /// Routes the consent menu to the active scene.
    /// </summary>
    public void RewardedAd_LoadGDPRConsentMenu()
    {

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {

            MainMenuManager.mmManager.RewardedAd_OpenGDPRConsentMenu();


        }
        else
        {
            GameLoop.persistant.RewardedAd_OpenGDPRConsentMenu();
        }
    }



    /// <summary>
    /// If the service is not initialized yet, this initializes instead of loading, and the player
    /// must press again once the state returns to WatchAdNow.
    /// </summary>
    public void RewardedAd_Load()
	{



		if (adServiceInitialized)
		{

            if (advertisingPlatform == UnityAds)
            {

                RewardedAd_Load_Unity();

            }
            else
            {

                client.RewardedAds.Load(result =>
                {

                    if (result.IsSucceeded)
                    {
                        Debug.Log("Rewarded Ads loaded");

                        rewardedAdIsReady = client.RewardedAds.IsReady;

                    }
                    else
                    {
                        // On failure rewardedAdIsReady stays false, so the 30-second limit in the
                        // AdMob cycle returns the button to WatchAdNow.
                        ShowFakeAd();
                        Debug.Log("Failed to load RewardedAds: " + result.Error.Message);
                    }

                });

            }





		}
		else
		{
			InitializeAdService();
		}

	}



	/// <summary>
	/// Shows the loaded AdMob rewarded ad; the outcome is routed to the same handlers as Unity Ads.
	/// Results other than the three checked are only logged.
	/// </summary>
	public void RewardedAd_Show()
	{

		if (adServiceInitialized)
		{

			rewardedAdIsReady = false;

			client.RewardedAds.Show(adsResult =>
			{
				if (adsResult == UM_RewardedAdsResult.WatchCompleted)
				{
					
					RewardedAd_Success_RewardUser();
				}


				if (adsResult == UM_RewardedAdsResult.Skip)
				{

					RewardedAd_SkippedOrFailed();
				}


				if (adsResult == UM_RewardedAdsResult.Fail)
				{

					RewardedAd_SkippedOrFailed();

				}




				Debug.Log("Ads finished with result: " + adsResult);

			});
		}



	}



	/// <summary>
	/// Starts the long cooldown, marks success, credits both coin rewards through AppData and
	/// notifies the active scene.
	/// </summary>
	public void RewardedAd_Success_RewardUser()
	{

        Start_NewAdCountdown(RewardedAd_MinutesUntilNewAd * 60);

		ChangeAdStateTo(adState_ShowSuccess);

        RewardedAd_DisplayWatchRewardedAdButtonIfReady();

        AppData.appData.ChangeTotal_Coin3dm(AppData.appData.appRewardAmount_Coin3dm);
        AppData.appData.ChangeTotal_CoinDownload(AppData.appData.appRewardAmount_CoinDownload);




        if (SceneManager.GetActiveScene().buildIndex == 0)
        {

            MainMenuManager.mmManager.RewardedAd_Success();

        }
        else
        {
            GameLoop.persistant.RewardedAd_Success();
        }
    }






    /// <summary>
    /// A skip or failure gets only a 10-second cooldown, while a completed ad gets
    /// RewardedAd_MinutesUntilNewAd minutes.
    /// </summary>
    public void RewardedAd_SkippedOrFailed()
	{

        Start_NewAdCountdown(10);

        ChangeAdStateTo(adState_ShowFailed);

        RewardedAd_DisplayWatchRewardedAdButtonIfReady();
    }



    /// <summary>
    /// When the menu reopens after a show, the result state becomes WaitingForNewAd by direct
    /// assignment, so the label shows the countdown. The cooldown's expiry later moves it to
    /// WatchAdNow.
    /// </summary>
    public void RewardedAd_OpeningMenu()
    {

        if (adState == adState_ShowSuccess)
        {

            adState = adState_WaitingForNewAd;

        }


        if (adState == adState_ShowFailed)
        {

            adState = adState_WaitingForNewAd;

        }


    }



    /// <summary>
    /// Outside scene 0, closing uses the game's generic back action.
    /// </summary>
    public void RewardedAd_CloseMenu()
	{

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {

            MainMenuManager.mmManager.RewardedAd_CloseMenu();

        }
        else
        {
            GameLoop.persistant.BackButton();
        }

    }



    /// <summary>
    /// The placeholder label changes only when the app has banners and a NoAds purchase option, the
    /// player has not bought it and no real banner is showing.
    /// </summary>
    public void UpdateFakeLabel()
    {

        // if app has the feature to remove ads (most will)
        // and we don't have no ads, then show the fake ad.
        if (AppData.appData.appContains_BannerAds && AppData.appData.appContainsIAP_NoAds)
        {

            if (AppData.appData.iAPOwn_NoAds == false && showingRealAd == false)
            {

                if (SceneManager.GetActiveScene().buildIndex == 0)
                {
                    MainMenuManager.mmManager.UpdateFakeLabel(fakeAdLabelCycle);

                }
                else
                {
                    GameLoop.persistant.UpdateFakeLabel(fakeAdLabelCycle);
                }

            }
        }


    }

    /// <summary>
    /// Shows the placeholder only when the app has banners and a NoAds purchase option, NoAds is
    /// not owned and no real banner is active; otherwise it hides it. When banners exist but there
    /// is no NoAds option, nothing changes.
    /// </summary>
    public void ShowFakeAd()
    {


        if (AppData.appData.appContains_BannerAds)
        {

            if (AppData.appData.appContainsIAP_NoAds)
            {

                if (AppData.appData.iAPOwn_NoAds == false)
                {

                    if (showingRealAd)
                    {

                        if (SceneManager.GetActiveScene().buildIndex == 0)
                        {

                            MainMenuManager.mmManager.ShowFakeBannerAd(false);
                        }
                        else
                        {
                            GameLoop.persistant.ShowFakeBannerAd(false);
                        }

                    }
                    else
                    {

                        if (SceneManager.GetActiveScene().buildIndex == 0)
                        {

                            MainMenuManager.mmManager.ShowFakeBannerAd(true);
                        }
                        else
                        {
                            GameLoop.persistant.ShowFakeBannerAd(true);
                        }


                    }

                }
                else
                {

                    if (SceneManager.GetActiveScene().buildIndex == 0)
                    {

                        MainMenuManager.mmManager.ShowFakeBannerAd(false);
                    }
                    else
                    {
                        GameLoop.persistant.ShowFakeBannerAd(false);
                    }


                }
            }


        }
        else
        {

            HideFakeAd();


            Debug.Log("App Contains No Ads.");
        }
    }


    /// <summary>
    /// Hides the placeholder in whichever scene is active.
    /// </summary>
    public void HideFakeAd()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {

            MainMenuManager.mmManager.ShowFakeBannerAd(false);
        }
        else
        {
            GameLoop.persistant.ShowFakeBannerAd(false);
        }
    }




	/// <summary>
	/// Requires a non-null client, as CycleUpdateBannerAds checks. The callback sets adIsReady,
	/// which the banner cycle polls before showing.
	/// </summary>
	public void LoadBannerAd()
	{

        bannerHasBeenLoaded = true;

		client.Banner.Load(result =>
		{
			if (result.IsSucceeded)
			{
				Debug.Log("Banner ad loaded");

				adIsReady = client.Banner.IsReady;

                showingRealAd = true;

			}
			else
			{

                showingRealAd = false;

				Debug.Log("Failed to load banner ads: " + result.Error.Message);
			}
		});

	}



	/// <summary>
	/// Does nothing on the Unity Ads path, where client is never assigned.
	/// </summary>
	public void ShowBanner()
	{

		if (client == null)
		{
			return;
		}

		client.Banner.Show(() =>
		{
			Debug.Log("Banner Appeared");
		});
	}



	/// <summary>
	/// Hides the banner temporarily, for 5 seconds if it is real and 10 if it is the placeholder.
	/// CycleUpdateBannerAds counts hideCount down and shows it again.
	/// </summary>
	public void HideBannerForFiveSeconds()
	{

		

        if (AppData.appData.appContains_BannerAds && AppData.appData.appContainsIAP_NoAds)
        {

            if (AppData.appData.iAPOwn_NoAds == false)
            {

                if (showingRealAd)
                {

                    Debug.Log("Ad Hidden. AdCounter Activated.");

                    adCounterOn = true;
                    hideCount = 5;



                    if (adServiceInitialized && client != null)
                    {

                        client.Banner.Hide();

                    }

                }
                else
                {

                    Debug.Log("Fake Ad Hidden. AdCounter Activated.");

                    adCounterOn = true;
                    hideCount = 10;

                    HideFakeAd();

                }


            }

        }





    }



    /// <summary>
    /// After the NoAds purchase, the state returns to Off, the placeholder is hidden, and a banner
    /// that was ever requested is hidden and destroyed.
    /// </summary>
    public void UserPurchasedID_NoAds()
    {

        adState = -1;
        adIsReady = false;


        adState = adState_Off;



        HideFakeAd();


        if (adServiceInitialized)
        {

            if (bannerHasBeenLoaded)
            {

                client.Banner.Hide();

                client.Banner.Destroy();

            }

        }
        else
        {

            Debug.Log("Banner hasnt been initialized, no need to hide and destroy.");

        }



    }



    /// <summary>
    /// Runs the banner cycle each frame unless NoAds is owned. With a real banner it loads, waits
    /// for adIsReady, shows the banner, and after 30 seconds returns to Off to reload. With the
    /// placeholder it shows it for 30 seconds, advances the label, and retries the real service.
    /// </summary>
    public void CycleUpdateBannerAds()
    {

        if (AppData.appData.iAPOwn_NoAds == false)
        {


            if (showingRealAd)
            {


                if (adState == adState_Off)
                {
                    adState = adState_Initializing;

                    adCounter = 0;

                    Debug.Log("load banner");

                    // The banner cycle goes through the banner load and show paths, and it waits
                    // on adIsReady, which only LoadBannerAd sets.
                    if (client != null)
                    {
                        // Without a client no load is requested, so adIsReady never becomes true
                        // and the state stays in Initializing.
                        LoadBannerAd();
                    }
                }

                if (adState == adState_Initializing && adIsReady == true)
                {
                    Debug.Log("Ad is ready to show banner");

                    adState = adState_InitializeSuccess;

                    adTotalDisplayed += 1;

                    ShowBanner();

                    HideFakeAd();
                }

                if (adState == adState_InitializeSuccess)
                {

                    adCounter += Time.deltaTime;

                    // After more than 30 seconds on screen, resetting to Off makes the next frame
                    // request a fresh banner.
                    if (adCounter > 30)
                    {
                        Debug.Log("Show new ad");

                        adIsReady = false;

                        adCounterOn = false;


                        adState = adState_Off;



                        if (adTotalDisplayed == 10)
                        {
                            Debug.Log("Display a video ad on 10th ad");




                        }


                    }

                }


                // Counts down a hide started by HideBannerForFiveSeconds and shows the real banner
                // again when it expires.
                if (adCounterOn)
                {
                    hideCount -= Time.deltaTime;
                    if (hideCount < 0)
                    {
                        Debug.Log("AdCounter Done. Showing Ad Again.");
                        adCounterOn = false;

                        ShowBanner();


                    }
                }



            }
            else
            {


                if (adState == adState_Off)
                {
                    adState = adState_Initializing;

                    adCounter = 0;

                    Debug.Log("load banner");

                    ShowFakeAd();
                }

                if (adState == adState_Initializing || adState == adState_InitializeSuccess)
                {

                    adCounter += Time.deltaTime;

                    if (adCounter > 30)
                    {

                        adIsReady = false;

                        adCounterOn = false;


                        // -1 matches none of the checks in this branch, so the placeholder cycle
                        // stays paused until another path sets adState.
                        adState = -1;


                        fakeAdLabelCycle += 1;

                        UpdateFakeLabel();


                        if (fakeAdLabelCycle > 2)
                        {

                            fakeAdLabelCycle = 0;
                        }


                        Debug.Log("Trying to load real ad again");

                        // Asks for the real ad service again. On success, showingRealAd becomes
                        // true and later frames take the real-banner branch.
                        InitializeAdsIfUses();


                    }

                }
                // The same hide timer, but the placeholder is shown again when it runs out.
                if (adCounterOn)
                {
                    hideCount -= Time.deltaTime;
                    if (hideCount < 0)
                    {
                        Debug.Log("AdCounter Done. Showing Ad Again.");
                        adCounterOn = false;


                        ShowFakeAd();


                    }
                }// end adOn

            }// end if

        } // end if no ads

    }




    }
