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

        static string Prefs(App app) => File.ReadAllText(app.File("PlayerPrefs.txt"));

        static string ScreenPoint(App app, string name) => Regex.Match(app.Run("show " + name), @"screen (\d+ \d+)").Groups[1].Value;

        static string Line(string output, string start) => output.Split('\n').First(l => l.TrimStart().StartsWith(start)).Trim();

        [Fact]
        public void PurchaseMenuShowsTheShowcaseAndBackRestoresTheScene()
        {
            using var app = new App();
            StartAllosaurus(app);
            Assert.Contains("Move Body Around", app.Run("press btn_ModelSelect", "swipe btn_AdjustSelectedUniversal 40 0", "press btn_Deselect"));
            string camera = Line(app.Run("show \"Main Camera\""), "position"), pose = Line(app.Run("show D:bjHips"), "position");

            var open = app.Run("press btn_upgrade");
            Assert.Contains("InGamePurchaseMenu shown", open);
            Assert.Contains("platformObj hidden", open);
            Assert.Contains("img_deskbackgroundscene_envelope shown", open);
            Assert.Contains("img_skin1_lock_2 hidden", open);          // unlocked for the preview
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Buy Allosaurus Full Version\"", open);
            Assert.DoesNotContain(camera, app.Run("show \"Main Camera\""));
            Assert.DoesNotContain(pose, app.Run("show D:bjHips"));        // the showcase pose

            var sub = app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_Subscription");
            Assert.Contains("lbl_PurchaseMenu_ProductTitle: \"Dinosaur Mannequins Monthly Subscription\"", sub);
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Buy\\nSubscription\"", sub);
            Assert.Contains("lbl_PurchaseMenu_ProductTitle: \"Dinosaur Mannequins Full Version\"", app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_FullVersion"));
            Assert.Contains("lbl_PurchaseMenu_ProductTitle: \"Allosaurus Full Version\"", app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_MannequinFull"));

            // The billing stand-in answers unpaid: nothing is granted and no success menu opens.
            Assert.DoesNotContain("pnl_PurchaseSuccess shown", app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_Buy"));
            Assert.Equal("com.mivomex.dinosaurmannequins.allosaurusaw_full", StandIn.StoreStandIn.Requested.Single());
            Assert.DoesNotContain("allosaurusaw_full\t1", Prefs(app));

            var back = app.Run("key Escape");
            Assert.Contains("InGamePurchaseMenu hidden", back);
            Assert.Contains("platformObj shown", back);
            Assert.Contains("img_deskbackgroundscene_envelope hidden", back);
            Assert.Contains("img_skin1_lock_2 shown", back);
            Assert.Contains(camera, app.Run("show \"Main Camera\""));
            Assert.Contains(pose, app.Run("show D:bjHips"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
            [Fact]
        public void AnApprovedPurchaseUnlocksTheMannequinAndShowsTheSuccessMenu()
        {
            using var app = new App();
            StartAllosaurus(app);
            app.Run("press btn_upgrade");
            StandIn.StoreStandIn.ApproveNextPurchase();
            var bought = app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_Buy");
            Assert.Contains("pnl_PurchaseSuccess shown", bought);
            Assert.Contains("lbl_PurchaseSuccess_DescriptionB: \"Allosaurus Full Version\"", bought);
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Allosaurus Owned\"", bought);
            Assert.Contains("com.mivomex.dinosaurmannequins.allosaurusaw_full\t1", Prefs(app));

            Assert.Contains("InGamePurchaseMenu shown", app.Run("click InGamePurchaseMenu.Button_PurchaseSuccess_OK"));
            // Back: the real lock state is now the full version, so the locks stay off.
            var back = app.Run("key Escape");
            Assert.Contains("InGamePurchaseMenu hidden", back);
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
            Assert.Contains("lbl_selection_info: \"Playing Animation 1 / 17: Idle Breathing\"", anims);
            Assert.Contains("\"Playing Animation 2 / 17: Idle Head Shake\"", app.Run("press btn_ShowcaseAnimations_Next"));
            Assert.Contains("\"Playing Animation 1 / 17: Idle Breathing\"", app.Run("press btn_ShowcaseAnimations_Previous"));
            var loop = app.Run("press btn_ShowcaseAnimations_LoopOnOff");
            Assert.Contains("img_ShowcaseAnimations_LoopOn shown", loop);
            Assert.Contains("\"Looping Animation 1 / 17: Idle Breathing\"", loop);
            string camera = Line(app.Run("show \"Main Camera\""), "position");
            app.Run("drag 600 300 700 400");
            Assert.DoesNotContain(camera, app.Run("show \"Main Camera\""));

            var back = app.Run("key Escape");
            Assert.Contains("ShowcaseAnimations hidden", back);
            Assert.Contains("InGamePurchaseMenu shown", back);

            var skins = app.Run("click InGamePurchaseMenu.Button_PurchaseMenu_ViewSkins");
            Assert.Contains("ShowcaseSkins shown", skins);
            Assert.Contains("pnl_skin_option_1 shown", skins);
            camera = Line(app.Run("show \"Main Camera\""), "position");
            app.Run("drag 600 300 700 400");
            Assert.DoesNotContain(camera, app.Run("show \"Main Camera\""));
            back = app.Run("key Escape");
            Assert.Contains("ShowcaseSkins hidden", back);
            Assert.Contains("InGamePurchaseMenu shown", back);
            Assert.Contains("InGamePurchaseMenu hidden", app.Run("key Escape"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
