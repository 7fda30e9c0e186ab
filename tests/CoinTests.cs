/*
 * Drives Level1's coin flows end to end: each test builds an App, optionally seeds its PlayerPrefs
 * file through Player before the launch, issues text commands through Run, and asserts on the
 * printed widget states and on the prefs file read back by Prefs. Time is advanced with "frames"
 * commands; the ad tests' numbers fit 300 frames to 10 seconds. Ad outcomes are set on
 * StandIn.AdsStandIn after its menu is opened and before the click that plays the ad, and its
 * Shown count is compared with the number of ads played.
 */
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>Level1's coins: a locked item's timed unlock with 3DM coins, and the rewarded ad that earns them.</summary>
    public class CoinTests
    {
        /// <summary>A player whose stored PlayerPrefs hold these lines ("key\tvalue"), launched afresh.</summary>
        static App Player(params string[] prefs)
        {
            var app = new App();
            // The file is written before Session.Start, so the launch reads these stored values
            // instead of starting without them.
            File.WriteAllLines(app.File("PlayerPrefs.txt"), prefs);
            app.Session.Start();
            // Runs the started session with no commands, so the caller's first Run meets a player
            // that has already launched.
            app.Run();
            return app;
        }

        /// <summary>
        /// Returns the whole file as text, so a test can check a stored "key\tvalue" line as a
        /// substring.
        /// </summary>
        static string Prefs(App app) => File.ReadAllText(app.File("PlayerPrefs.txt"));

        [Fact]
        public void CoinsUnlockALockedSkinForFiveMinutesThenItRelocks()
        {
            using var app = Player("3DMCoins\t7");
            MenuTests.StartAllosaurus(app);
            // Choosing the locked skin opens the coin menu instead of applying it, showing the 7
            // seeded coins.
            var locked = app.Run("press btn_skin_option_1", "press btn_skin1_5");
            Assert.Contains("UseCoinsMenu shown", locked);
            Assert.Contains("lbl_UseCoins_CustomTitle: \"Item Locked\"", locked);
            Assert.Contains("lbl_UseCoins_CoinTotal: \"x 7\"", locked);

            // The unlock costs 5 coins (7 to 2), is written to prefs at once, and hides the
            // animation lock 16 along with the skin lock.
            var used = app.Run("click UseCoinsMenu.Button_UseCoins");
            Assert.Contains("lbl_UseCoins_CustomTitle: \"Success!\"", used);
            Assert.Contains("lbl_UseCoins_CoinTotal: \"x 2\"", used);
            Assert.Contains("img_skin1_lock_5 hidden", used);
            Assert.Contains("img_animation_lock_16 hidden", used);
            Assert.Contains("lbl_UnlockTime: \"5:01\"", used);
            Assert.Contains("3DMCoins\t2", Prefs(app));

            var game = app.Run("key Escape");
            Assert.Contains("btn_UnlockTime shown", game);
            Assert.Contains("lbl_UnlockTime: \"4:31\"", game);      // the host settles for 30 s of game time
            // 5:01 right after the unlock and 4:31 after the 30 s settle leave 276 s of the 301 s
            // plus 5 s grace; at 30 frames a second, 8000 frames are about 267 s, short of it, and
            // the next 300 frames pass it.
            Assert.DoesNotContain("UseCoinsMenu shown", app.Run("frames 8000"));
            var up = app.Run("frames 300");                          // 301 s and a 5 s grace in all
            Assert.Contains("UseCoinsMenu shown", up);
            Assert.Contains("lbl_UseCoins_CustomTitle: \"Time is up\"", up);
            var relocked = app.Run("key Escape");
            Assert.Contains("img_skin1_lock_5 shown", relocked);
            Assert.Contains("img_animation_lock_16 shown", relocked);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>With fewer coins than the cost nothing is spent and nothing unlocks; the button turns into
        /// "Watch Ad" and then opens the rewarded-ads menu.</summary>
        [Fact]
        public void TooFewCoinsSpendNothingAndLeadToTheAd()
        {
            // Four coins, one fewer than the five that unlock the skin in the other tests.
            using var app = Player("3DMCoins\t4");
            MenuTests.StartAllosaurus(app);
            Assert.Contains("lbl_UseCoins_CoinTotal: \"x 4\"", app.Run("press btn_Animate", "press btn_animation_9"));
            var tooFew = app.Run("click UseCoinsMenu.Button_UseCoins");
            Assert.Contains("lbl_UseCoins_BottomMessage: \"Not enough coins, watch more ads or upgrade!\"", tooFew);
            Assert.Contains("lbl_UseCoins_UseCoins: \"Watch Ad\"", tooFew);
            // No "lock_" text at all means no lock image changed state.
            Assert.DoesNotContain("lock_", tooFew);
            Assert.DoesNotContain("lbl_UnlockTime", tooFew);
            Assert.Contains("3DMCoins\t4", Prefs(app));
            // The same button, now labelled "Watch Ad", leaves the coin menu for the ads menu.
            var ad = app.Run("click UseCoinsMenu.Button_UseCoins");
            Assert.Contains("UseCoinsMenu hidden", ad);
            Assert.Contains("RewardedAdsMenu shown", ad);
        }

        /// <summary>The unlock time does not run while a menu is open.</summary>
        [Fact]
        public void UnlockCountdownPausesInMenus()
        {
            using var app = Player("3DMCoins\t5");
            MenuTests.StartAllosaurus(app);
            // Five coins are exactly enough: the unlock runs and the balance ends at 0.
            app.Run("press btn_skin_option_1", "press btn_skin1_5", "click UseCoinsMenu.Button_UseCoins");
            Assert.Contains("lbl_UnlockTime: \"4:31\"", app.Run("key Escape"));
            Assert.Contains("OptionButtons shown", app.Run("press btn_Options"));
            // 900 frames (30 s) pass with the options open and no countdown label is printed.
            Assert.DoesNotContain("lbl_UnlockTime", app.Run("frames 900"));
            // The next Escape's 30 s settle alone takes 4:31 to 4:01, so the 900 frames in the
            // menu were not counted.
            Assert.Contains("lbl_UnlockTime: \"4:01\"", app.Run("key Escape"));
            Assert.Contains("3DMCoins\t0", Prefs(app));
        }

        [Fact]
        public void WatchingARewardedAdGivesCoins()
        {
            // A fresh App with no seeded prefs starts with no coins and no consent.
            using var app = new App();
            app.StartFreeMannequin();
            Assert.Contains("RewardedAdsMenu shown", app.Run("press btn_WatchRewardedAd"));
            // No consent yet: the consent menu comes first.
            Assert.Contains("pnl_GDPRConsentMenu shown", app.Run("click RewardedAdsMenu.Button_WatchAdNow"));
            // Choosing relevant ads comes before Affirm, which then returns to the ads menu
            // instead of playing the ad.
            app.Run("click OptionButtons.Clicked_GDPRMenu_Relevant");
            Assert.Contains("RewardedAdsMenu shown", app.Run("click OptionButtons.Clicked_GDPRMenu_Affirm"));
            // With consent given, the same button now plays the ad.
            var watched = app.Run("click RewardedAdsMenu.Button_WatchAdNow");
            Assert.Contains("lbl_WatchRewardedAds_SuccessMessage shown", watched);
            Assert.Contains("lbl_WatchRewardedAds_Total_Coin3dm: \"x 1\"", watched);
            Assert.Contains("lbl_WatchRewardedAds_Total_CoinDownload: \"x 1\"", watched);
            Assert.Contains("lbl_WatchRewardedAds_WatchAdNow: \"Return\"", watched);
            // One ad played gives one coin of each kind, both written to prefs.
            Assert.Equal(1, StandIn.AdsStandIn.Shown);
            Assert.Contains("3DMCoins\t1", Prefs(app));
            Assert.Contains("DownloadCoins\t1", Prefs(app));
            // After a watch the button reads "Return" and closes the menu.
            Assert.Contains("RewardedAdsMenu hidden", app.Run("click RewardedAdsMenu.Button_WatchAdNow"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>A skipped or failed ad gives nothing and the next ad is offered 10 s later; a watched one gives
        /// its coins and the next is offered only after 3 minutes.</summary>
        [Fact]
        public void SkippedOrFailedAdsGiveNothingAndWaitLessThanAWatchedOne()
        {
            // Consent is stored beforehand, so every click goes straight to the ad.
            using var app = Player("GivenConsent\t1", "ShowRelevantAds\t1");
            app.StartFreeMannequin();
            foreach (var outcome in new[] { StandIn.AdOutcome.Skipped, StandIn.AdOutcome.Failed })
            {
                app.Run("press btn_WatchRewardedAd");
                // Set after the menu opens and before the click that plays the ad, so that ad ends
                // with this outcome.
                StandIn.AdsStandIn.NextResult = outcome;
                var result = app.Run("click RewardedAdsMenu.Button_WatchAdNow");
                Assert.Contains("lbl_WatchRewardedAds_WatchAdNow: \"Return\"", result);
                Assert.DoesNotContain("lbl_WatchRewardedAds_Total_Coin3dm", result);
                // After Return the watch button is not brought back at once.
                Assert.DoesNotContain("btn_WatchRewardedAd shown", app.Run("click RewardedAdsMenu.Button_WatchAdNow"));
                // 300 frames (10 s) bring it back after a skipped or failed ad.
                Assert.Contains("btn_WatchRewardedAd shown", app.Run("frames 300"));
            }
            // No 3DMCoins key was ever written by the two unpaid ads.
            Assert.DoesNotContain("3DMCoins", Prefs(app));

            app.Run("press btn_WatchRewardedAd");
            Assert.Contains("\"x 1\"", app.Run("click RewardedAdsMenu.Button_WatchAdNow"));
            app.Run("click RewardedAdsMenu.Button_WatchAdNow");
            // After a paid ad, 10 s is not enough; 300 plus 5100 frames make 5400, the 3 minutes
            // (180 s).
            Assert.DoesNotContain("btn_WatchRewardedAd shown", app.Run("frames 300"));
            Assert.Contains("btn_WatchRewardedAd shown", app.Run("frames 5100"));
            // Three ads were played: the skipped one, the failed one and the watched one.
            Assert.Equal(3, StandIn.AdsStandIn.Shown);
        }
    }
}
