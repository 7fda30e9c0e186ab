/*
 * Drives the app through text commands passed to App.Run, such as clicks, presses, swipes,
 * touches, keys, slides, drags and screen sizes. Each test checks the output those commands
 * return, the PlayerPrefs.txt file or engine state, covering the purchase menu and its showcase,
 * the tutorial, battery saver, options, the back button and layout. Each test makes its own App in
 * a using declaration and reaches the editor through StartAllosaurus, StartFreeMannequin or an
 * explicit start sequence. State captured with the Line, ScreenPoint and Prefs helpers before an
 * action is compared with state after it. Most tests end by asserting that
 * StandIn.Engine.ScriptExceptions is empty.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>Level1's menus: in-game purchase and showcase, tutorial, battery saver, options, layout.</summary>
    public class MenuTests
    {
        /// <summary>The grid's built-in, not free Allosaurus started: Level1 with its locked skins and animations.</summary>
        internal static string StartAllosaurus(App app) =>
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_0", "click MenuPackage.Button_Go");

        /// <summary>
        /// Reads the whole stored preferences file fresh on every call, so tests can check a value
        /// right after the command that should write it; entries are matched as key, a tab, then
        /// the value.
        /// </summary>
        static string Prefs(App app) => File.ReadAllText(app.File("PlayerPrefs.txt"));

        /// <summary>
        /// Runs "show" on the named object and pulls the two numbers after "screen" out as a single
        /// "x y" string, ready to append to a touch command; if the output has no such pair, the
        /// result is an empty string.
        /// </summary>
        static string ScreenPoint(App app, string name) => Regex.Match(app.Run("show " + name), @"screen (\d+ \d+)").Groups[1].Value;

        /// <summary>
        /// Returns the first output line whose text, ignoring leading spaces, begins with start,
        /// trimmed; First throws if no line matches, which fails the test. Tests use it to snapshot
        /// a position line and later check whether it changed or came back.
        /// </summary>
        static string Line(string output, string start) => output.Split('\n').First(l => l.TrimStart().StartsWith(start)).Trim();

        [Fact]
        public void PurchaseMenuShowsTheShowcaseAndBackRestoresTheScene()
        {
            using var app = new App();
            StartAllosaurus(app);
            // The swipe moves the model off its starting pose before the snapshots, so the later
            // checks can tell the showcase pose apart from the user's pose and confirm that the
            // user's pose is restored.
            Assert.Contains("Move Body Around", app.Run("press btn_ModelSelect", "swipe btn_AdjustSelectedUniversal 40 0", "press btn_Deselect"));
            // Both snapshots are whole trimmed position lines, so the later Contains and
            // DoesNotContain checks compare exact text.
            string camera = Line(app.Run("show \"Main Camera\""), "position"), pose = Line(app.Run("show D:bjHips"), "position");

            var open = app.Run("press btn_upgrade");
            Assert.Contains("InGamePurchaseMenu shown", open);
            Assert.Contains("platformObj hidden", open);
            Assert.Contains("img_deskbackgroundscene_envelope shown", open);
            Assert.Contains("img_skin1_lock_2 hidden", open);          // unlocked for the preview
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Buy Allosaurus Full Version\"", open);
            // A changed camera line shows the purchase menu moved the camera away from where the
            // scene had it.
            Assert.DoesNotContain(camera, app.Run("show \"Main Camera\""));
            Assert.DoesNotContain(pose, app.Run("show D:bjHips"));        // the showcase pose

            // Switching between the subscription, full-version and single-mannequin tabs rewrites
            // the product title, and the buy label follows the selected tab.
            var sub = app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_Subscription");
            Assert.Contains("lbl_PurchaseMenu_ProductTitle: \"Dinosaur Mannequins Monthly Subscription\"", sub);
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Buy\\nSubscription\"", sub);
            Assert.Contains("lbl_PurchaseMenu_ProductTitle: \"Dinosaur Mannequins Full Version\"", app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_FullVersion"));
            Assert.Contains("lbl_PurchaseMenu_ProductTitle: \"Allosaurus Full Version\"", app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_MannequinFull"));

            // The billing stand-in answers unpaid: nothing is granted and no success menu opens.
            Assert.DoesNotContain("pnl_PurchaseSuccess shown", app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_Buy"));
            // Single asserts that exactly one purchase was requested, and that it was for the tab
            // selected last, the single-mannequin full version, not either of the earlier tabs.
            Assert.Equal("com.mivomex.dinosaurmannequins.allosaurusaw_full", StandIn.StoreStandIn.Requested.Single());
            // An unanswered purchase must not write the owned flag for this product.
            Assert.DoesNotContain("allosaurusaw_full\t1", Prefs(app));

            // Escape undoes every showcase change checked above: the platform and locks come back,
            // the backdrop envelope hides, and the camera and hip lines match their snapshots
            // again.
            var back = app.Run("key Escape");
            Assert.Contains("InGamePurchaseMenu hidden", back);
            Assert.Contains("platformObj shown", back);
            Assert.Contains("img_deskbackgroundscene_envelope hidden", back);
            Assert.Contains("img_skin1_lock_2 shown", back);
            Assert.Contains(camera, app.Run("show \"Main Camera\""));
            Assert.Contains(pose, app.Run("show D:bjHips"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
            /// <summary>
            /// Unlike the previous test, the store is told to approve before Buy is clicked, so the
            /// purchase succeeds.
            /// </summary>
            [Fact]
        public void AnApprovedPurchaseUnlocksTheMannequinAndShowsTheSuccessMenu()
        {
            using var app = new App();
            StartAllosaurus(app);
            app.Run("press btn_upgrade");
            // ApproveNextPurchase must be called before the Buy click it applies to; calling it
            // afterwards would leave that purchase unpaid.
            StandIn.StoreStandIn.ApproveNextPurchase();
            var bought = app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_Buy");
            Assert.Contains("pnl_PurchaseSuccess shown", bought);
            Assert.Contains("lbl_PurchaseSuccess_DescriptionB: \"Allosaurus Full Version\"", bought);
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Allosaurus Owned\"", bought);
            // The owned flag is saved under the full product key with value 1.
            Assert.Contains("com.mivomex.dinosaurmannequins.allosaurusaw_full\t1", Prefs(app));

            // OK closes only the success panel and leaves the purchase menu open.
            Assert.Contains("InGamePurchaseMenu shown", app.Run("click InGamePurchaseMenu.Button_PurchaseSuccess_OK"));
            // Back: the real lock state is now the full version, so the locks stay off.
            var back = app.Run("key Escape");
            Assert.Contains("InGamePurchaseMenu hidden", back);
            // Matching just "lock_2 shown" catches any skin's second lock coming back, not only
            // the first skin's.
            Assert.DoesNotContain("lock_2 shown", back);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        [Fact]
        public void ShowcaseAnimationsAndSkinsStepLoopOrbitAndGoBack()
        {
            using var app = new App();
            StartAllosaurus(app);
            app.Run("press btn_upgrade");
            var anims = app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_ViewAnimations");
            Assert.Contains("ShowcaseAnimations shown", anims);
            // The label counts clips from 1 out of 17 and names the current clip.
            Assert.Contains("lbl_selection_info: \"Playing Animation 1 / 17: Idle Breathing\"", anims);
            // The showcase plays on: by the press the first clip has ended and the second is playing.
            Assert.Contains("\"Playing Animation 3 / 17: Roar\"", app.Run("press btn_ShowcaseAnimations_Next"));
            // Previous steps back from clip 3 to clip 2 rather than jumping relative to where play
            // started.
            Assert.Contains("\"Playing Animation 2 / 17: Idle Head Shake\"", app.Run("press btn_ShowcaseAnimations_Previous"));
            // With looping on, the label says "Looping" in place of "Playing" and stays on the
            // same clip.
            var loop = app.Run("press btn_ShowcaseAnimations_LoopOnOff");
            Assert.Contains("img_ShowcaseAnimations_LoopOn shown", loop);
            Assert.Contains("\"Looping Animation 2 / 17: Idle Head Shake\"", loop);
            string camera = Line(app.Run("show \"Main Camera\""), "position");
            // A drag across the screen orbits the showcase camera, so the position line must
            // change.
            app.Run("drag 600 300 700 400");
            Assert.DoesNotContain(camera, app.Run("show \"Main Camera\""));

            // The showcase's own buttons: on to the skins, then back to the purchase menu's camera and preview skin.
            var skins = app.Run("click BtnShowcase.user_click_view_showcase_skins");
            Assert.Contains("ShowcaseAnimations hidden", skins);
            Assert.Contains("ShowcaseSkins shown", skins);
            Assert.Contains("pnl_skin_option_1 shown", skins);
            // The skins view gets its own camera snapshot, and dragging there orbits it as well.
            camera = Line(app.Run("show \"Main Camera\""), "position");
            app.Run("drag 600 300 700 400");
            Assert.DoesNotContain(camera, app.Run("show \"Main Camera\""));
            var back = app.Run("click BtnShowcase.user_click_minimize_showcase_scene");
            Assert.Contains("ShowcaseSkins hidden", back);
            Assert.Contains("InGamePurchaseMenu shown", back);
            // The trailing space keeps a longer field-of-view value that begins with 11.1 from
            // matching; 11.1 is the purchase menu's camera and mat_allosaurus_1 its preview skin.
            Assert.Contains("camera fov 11.1 ", app.Run("show \"Main Camera\""));
            Assert.Contains("mat_allosaurus_1", app.Run("show Body"));

            // Escape from the animations view returns to the purchase menu, the same result as the
            // minimize button.
            app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_ViewAnimations");
            back = app.Run("key Escape");
            Assert.Contains("ShowcaseAnimations hidden", back);
            Assert.Contains("InGamePurchaseMenu shown", back);
            // Closing the purchase menu gives back the scene's camera, the model's own skin and its locks.
            Assert.Contains("InGamePurchaseMenu hidden", app.Run("key Escape"));
            // After the menu closes, the scene's field of view of 26.5 and the mannequin skin
            // return.
            Assert.Contains("camera fov 26.5 ", app.Run("show \"Main Camera\""));
            Assert.Contains("mat_allosaurus_mannequin", app.Run("show Body"));
            // Pressing a skin that was unlocked for the preview now reports it locked, showing
            // that the locks really came back and are not just shown.
            Assert.Contains("lbl_UseCoins_CustomTitle: \"Item Locked\"", app.Run("press btn_skin_option_1", "press btn_skin1_3"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        [Fact]
        public void TutorialIsOnAtFirstAndAdvancesOnTheActionsItAsksForUntilClosed()
        {
            using var app = new App();
            // A fresh install starts with the tutorial on, and the first lesson asks for a double
            // tap on a joint.
            Assert.Contains("lbl_tutorial_lesson: \"New! \\nDouble-Tap any joint", app.StartFreeMannequin());
            var pelvis = ScreenPoint(app, "pelvisCollider");
            // The trailing 2 makes the touch a double tap on the pelvis, which is the action the
            // first lesson waits for.
            Assert.Contains("pnl_tutorial_limb_Universal shown", app.Run("touch " + pelvis + " 2"));
            Assert.Contains("pnl_tutorial_limb_AlignedAxis shown", app.Run("swipe btn_AdjustSelectedUniversal 40 0"));
            Assert.Contains("pnl_tutorial_limb_HorizontalAxis shown", app.Run("press btn_tutorial_next"));
            Assert.Contains("pnl_tutorial hidden", app.Run("press btn_tutorial_close"));
            // Closing the tutorial saves it as off, with value 0.
            Assert.Contains("tutorial_is_on\t0", Prefs(app));

            // Stored: after a relaunch the editor shows no lesson.
            app.Session.Start();
            Assert.DoesNotContain("lbl_tutorial_lesson", app.StartFreeMannequin());
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>A lesson counts only its own action: a single tap, another button's swipe or a swipe on the
        /// other axis leave it where it is.</summary>
        [Fact]
        public void TutorialLessonIgnoresOtherActions()
        {
            using var app = new App();
            app.StartFreeMannequin();
            var pelvis = ScreenPoint(app, "pelvisCollider");
            // A single tap only selects the joint and must not advance the lesson.
            Assert.DoesNotContain("tutorial", app.Run("touch " + pelvis));
            // The second single tap clears the selection so the double tap below starts from
            // nothing selected.
            app.Run("touch " + pelvis);                                   // deselects again
            Assert.Contains("pnl_tutorial_limb_Universal shown", app.Run("touch " + pelvis + " 2"));
            // The aligned-axis button does not count for the universal lesson, which needs the
            // universal button.
            Assert.DoesNotContain("tutorial", app.Run("swipe btn_AdjustSelectedAlignedAxis 40 0"));
            Assert.Contains("pnl_tutorial_limb_AlignedAxis shown", app.Run("swipe btn_AdjustSelectedUniversal 40 0"));
            // A vertical swipe does not count for the horizontal-axis lesson even on the right
            // button.
            Assert.DoesNotContain("tutorial", app.Run("swipe btn_AdjustSelectedAlignedAxis 0 40"));
            Assert.Contains("pnl_tutorial_limb_HorizontalAxis shown", app.Run("swipe btn_AdjustSelectedAlignedAxis 40 0"));
        }

        /// <summary>Next walks every lesson in order; with water and platforms and no adjustable features (the
        /// dinosaurs), the platform and water lessons are kept and the adjustable-feature ones skipped. Done ends
        /// the tutorial and stores it off.</summary>
        [Fact]
        public void TutorialNextWalksTheLessonsInOrder()
        {
            using var app = new App();
            app.StartFreeMannequin();
            var shown = new System.Collections.Generic.List<string>();
            // There are 44 presses: 43 lessons, ending with "finished", and one more that closes
            // the tutorial. On that last press no panel is shown, so the failed match gives an
            // empty string, which is the last entry in the list.
            for (int i = 0; i < 44; i++)
                shown.Add(Regex.Match(app.Run("press btn_tutorial_next"), @"pnl_tutorial_(\w+) shown").Groups[1].Value);
            Assert.Equal(new[]
            {
                "limb_Universal", "limb_AlignedAxis", "limb_HorizontalAxis", "limb_VerticalAxis", "limb_OpenAdvancedOptions",
                "limb_Scale", "limb_Position", "limb_CloseAdvancedOptions", "show_joints", "show_joints2", "appearance_body",
                "appearance_body_rotate", "appearance_body_scale", "appearance_body_flip", "Deselect", "camera_rotate",
                "camera_distance", "camera_zoom", "camera_angle", "select_light", "light_brightness", "light_rotate",
                "light_color", "light_slider", "light_new_or_revert", "animation_menu", "animation_select", "animation_speed",
                "animation_playpause", "animation_frame", "animation_ok_or_cancel", "appearance_skin",
                "appearance_background", "appearance_platform", "appearance_platform_angle", "appearance_platform_rotate",
                "appearance_water_activate", "appearance_water_height", "appearance_water_deactivate", "appearance_grid",
                "appearance_nogrid", "drawedit", "finished", "",
            }, shown);
            Assert.Contains("tutorial_is_on\t0", Prefs(app));
            // The options label reads the saved preference, so it shows Off right after the
            // walkthrough ends.
            Assert.Contains("lbl_OptionsTutorial: \"Tutorial: Off\"", app.Run("press btn_Options"));
            // Options turns it back on, stored.
            Assert.Contains("lbl_OptionsTutorial: \"Tutorial: On\"", app.Run("click OptionButtons.Clicked_Tutorial"));
            Assert.Contains("tutorial_is_on\t1", Prefs(app));
        }

        [Fact]
        public void BatterySaverSlidersSetTheFrameRatesAndOkStoresThem()
        {
            using var app = new App();
            app.StartFreeMannequin();
            var open = app.Run("press btn_Options", "click OptionButtons.Clicked_BatterySaverOptions");
            Assert.Contains("pnl_BatterySaver shown", open);
            // The touching rate starts at 30, the value for a slider at 1 under the round(v × 30)
            // rule.
            Assert.Contains("txt_fps_touching_value: \"30\"", open);
            // 0.5 × 30 gives 15 and 0.2 × 30 gives 6, which are then shown together as "15,6" on
            // the options label.
            Assert.Contains("txt_fps_touching_value: \"15\"", app.Run("slide sli_touching_fps_slider 0.5"));
            Assert.Contains("txt_fps_notouching_value: \"6\"", app.Run("slide sli_notouching_fps_slider 0.2"));
            var ok = app.Run("press btn_BatterySaver_OK");
            Assert.Contains("lbl_OptionsBatterySaverStats: \"15,6\"", ok);
            Assert.Contains("OptionButtons shown", ok);
            // OK saves both rates under fpsTouching and fpsNoTouching.
            Assert.Contains("fpsTouching\t15", Prefs(app));
            Assert.Contains("fpsNoTouching\t6", Prefs(app));
            app.Run("key Escape");
            // With the menus closed and no touch in progress, the engine runs at the not-touching
            // rate of 6.
            Assert.Equal(6, UnityEngine.Application.targetFrameRate);      // idle: the not-touching rate
            app.Run("press btn_Options", "click OptionButtons.Clicked_BatterySaverOptions");
            // Reopening shows the sliders at 0.5 and 0.2 again, matching the saved rates of 15 and
            // 6 divided by 30.
            Assert.Contains("slider 0.5", app.Run("show sli_touching_fps_slider"));
            Assert.Contains("slider 0.2", app.Run("show sli_notouching_fps_slider"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>A slider's value v gives round(v x 30) frames a second, never less than 1.</summary>
        [Fact]
        public void FpsSliderRoundsToWholeFramesAndKeepsAtLeastOne()
        {
            using var app = new App();
            app.StartFreeMannequin();
            app.Run("press btn_Options", "click OptionButtons.Clicked_BatterySaverOptions");
            // 0.66 × 30 = 19.8 rounds to 20, and 0.34 × 30 = 10.2 rounds to 10.
            Assert.Contains("txt_fps_touching_value: \"20\"", app.Run("slide sli_touching_fps_slider 0.66"));
            Assert.Contains("txt_fps_touching_value: \"10\"", app.Run("slide sli_touching_fps_slider 0.34"));
            // 0 × 30 = 0 and 0.01 × 30 = 0.3 both round to 0, so the floor of 1 is used instead.
            Assert.Contains("txt_fps_touching_value: \"1\"", app.Run("slide sli_touching_fps_slider 0"));
            Assert.Contains("txt_fps_notouching_value: \"1\"", app.Run("slide sli_notouching_fps_slider 0.01"));
            Assert.Contains("txt_fps_notouching_value: \"30\"", app.Run("slide sli_notouching_fps_slider 1"));
            // Back also saves the slider values: both rates are found in the file afterwards, the
            // same as after OK.
            app.Run("press btn_BatterySaver_Back");
            Assert.Contains("fpsTouching\t1", Prefs(app));
            Assert.Contains("fpsNoTouching\t30", Prefs(app));
        }

        [Fact]
        public void OptionsCreditsConsentAndLinks()
        {
            using var app = new App();
            // A second mannequin, package 7, is added beside the Allosaurus, so the credits list
            // two entries in order: the added one first, then the Allosaurus.
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_7", "click MenuPackage.Button_SecondMannequin_Add",
                    "press btn_MannequinPackage_0", "click MenuPackage.Button_Go");
            Assert.Contains("OptionButtons shown", app.Run("press btn_Options"));
            var credits = app.Run("click OptionButtons.Clicked_Credits");
            Assert.Contains("pnl_Credits shown", credits);
            Assert.Contains("btn_credit_0/Child0: \"Compsognathus\"", credits);
            Assert.Contains("btn_credit_1/Child0: \"Allosaurus\"", credits);
            Assert.Contains("btn_credit_1/Child1: \"Created by: Animation Wizard", credits);
            var opened = new System.Collections.Generic.List<string>();
            // URLOpened is a static event, so the handler is removed in finally; otherwise it
            // would keep collecting links in later tests, even after a failed assertion.
            System.Action<string> open = opened.Add;
            UnityEngine.Application.URLOpened += open;
            try
            {
                // The credit link is pressed while the credits panel is open, and Escape then goes
                // back to the option buttons.
                app.Run("press btn_CreditLink");
                Assert.Contains("OptionButtons shown", app.Run("key Escape"));
                app.Run("click OptionButtons.Clicked_Newsletter", "click OptionButtons.Clicked_PrivacyPolicy", "click OptionButtons.Clicked_RateApp",
                        "click CreditLinks.credit_unity");
            }
            finally { UnityEngine.Application.URLOpened -= open; }
            // Five links open in command order: the credit link, newsletter, privacy policy, rate
            // app and the engine credit.
            Assert.Equal(5, opened.Count);
            Assert.StartsWith("https://assetstore.unity.com/packages/3d/characters/animals/jp-compsognathus-45319", opened[0]);
            Assert.Equal("http://figure-app.example/newsletter/", opened[1]);
            Assert.Equal("http://figure-app.example/privacy-policy/", opened[2]);
            Assert.StartsWith("http://play.google.com/store/apps/details?id=", opened[3]);
            Assert.Equal("https://store.unity.com/?aid=AFFILIATE_ID", opened[4]);

            Assert.Contains("pnl_GDPRConsentMenu shown", app.Run("click OptionButtons.Clicked_GDPRConsent"));
            // This choice turns off relevant ads and still records that consent was given, saving
            // ShowRelevantAds as 0 and GivenConsent as 1.
            Assert.Contains("img_RelevantAdsOffCheckmark shown", app.Run("click OptionButtons.Clicked_GDPRMenu_Random"));
            Assert.Contains("ShowRelevantAds\t0", Prefs(app));
            Assert.Contains("GivenConsent\t1", Prefs(app));
            // Affirm closes the consent menu and returns to the option buttons, and the final
            // Escape closes those.
            Assert.Contains("OptionButtons shown", app.Run("click OptionButtons.Clicked_GDPRMenu_Affirm"));
            Assert.Contains("OptionButtons hidden", app.Run("key Escape"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Back (Escape) first clears a selection, then opens Options; in a menu it closes it or returns to
        /// the menu it came from; with the animation menu open it asks for OK or Cancel.</summary>
        [Fact]
        public void BackButtonOrder()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // Closing the tutorial first keeps lesson panels out of the output, and the single
            // touch selects the pelvis so that there is a selection to clear.
            app.Run("press btn_tutorial_close", "touch " + ScreenPoint(app, "pelvisCollider"));
            // The first Escape only clears the selection and does not open Options.
            var first = app.Run("key Escape");
            Assert.Contains("btn_Deselect hidden", first);
            Assert.DoesNotContain("OptionButtons shown", first);
            Assert.Contains("OptionButtons shown", app.Run("key Escape"));
            Assert.Contains("pnl_BatterySaver shown", app.Run("click OptionButtons.Clicked_BatterySaverOptions"));
            Assert.Contains("OptionButtons shown", app.Run("key Escape"));
            // The purchase menu opened from Options remembers where it came from, so Escape goes
            // back to Options rather than to the scene.
            Assert.Contains("InGamePurchaseMenu shown", app.Run("click OptionButtons.Clicked_Upgrade"));
            Assert.Contains("OptionButtons shown", app.Run("key Escape"));           // purchase menu from Options goes back there
            Assert.Contains("OptionButtons hidden", app.Run("key Escape"));
            // Opening the animation menu makes Escape prompt for OK or Cancel and leaves Options
            // closed.
            app.Run("press btn_Animate");
            var anim = app.Run("key Escape");
            Assert.Contains("\"Please choose OK or Cancel.\"", anim);
            Assert.DoesNotContain("OptionButtons shown", anim);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        [Fact]
        public void LayoutFollowsTheScreenSize()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // The desk scale matches 10 × width ÷ height for the starting screen: at 1280 by 720
            // that is 10 × 1280 / 720 = 17.78, and the same value comes back after "screen 1280
            // 720" further down.
            Assert.Contains("scale (17.78, 10.00, 1.00)", app.Run("show wooden_desk"));
            app.Run("screen 720 1280");
            // In portrait, 10 × 720 / 1280 = 5.625, which is shown as 5.62, while the height stays
            // 10.
            Assert.Contains("scale (5.62, 10.00, 1.00)", app.Run("show wooden_desk"));
            // The grid uses the longer ratio, 17.78, on both axes, so it still covers the screen
            // in portrait.
            Assert.Contains("scale (17.78, 17.78, 1.00)", app.Run("show objGrid"));   // the grid covers the longer side
            app.Run("screen 1280 720");
            Assert.Contains("scale (17.78, 10.00, 1.00)", app.Run("show wooden_desk"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
