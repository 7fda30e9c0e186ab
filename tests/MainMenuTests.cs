// The main menu's jobs, driven through the host's MainMenu scene as a user would.
// Panels slide rather than show or hide: the host prints "NAME in view" / "NAME out of view" for them.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Host;
using StandIn;
using Xunit;

namespace Tests
{
    /// <summary>The package storage server replacement on a temporary folder, with BUNDLE_SERVER pointing at
    /// it for the test's duration (restored after).</summary>
    sealed class Bundles : IDisposable
    {
        /// <summary>
        /// Bundles are served from this subfolder of the root; the constructor creates it and Put
        /// writes each package's file into it under its slug, with no extension.
        /// </summary>
        const string Folder = "YOUR_BUCKET/Dinosaur Mannequins/Android AssetBundles-2019-04-08";
        readonly StorageServer server = new StorageServer();
        /// <summary>
        /// Read when the instance is built, so Dispose can put back the previous value, or remove
        /// the variable if it was unset.
        /// </summary>
        readonly string before = Environment.GetEnvironmentVariable("BUNDLE_SERVER");
        /// <summary>
        /// A new Guid per instance keeps each test's served files apart from every other test's.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "mannequins-bundles-" + Guid.NewGuid().ToString("N"));

        public Bundles()
        {
            Directory.CreateDirectory(Path.Combine(root, Folder));
            // Start returns the address the player reads from BUNDLE_SERVER; the tests construct
            // Bundles before the App for that reason.
            Environment.SetEnvironmentVariable("BUNDLE_SERVER", server.Start(root));
        }

        /// <summary>Puts a package's bundle (any bytes) on the server; returns its bytes.</summary>
        public byte[] Put(string slug)
        {
            // 5000 bytes varied by the slug's length, so different slugs usually give different
            // content; for "baryonyxmu" (10 characters) they begin 10, 17, 24 and wrap at 256.
            var bytes = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7 + slug.Length)).ToArray();
            File.WriteAllBytes(Path.Combine(root, Folder, slug), bytes);
            return bytes;
        }

        public void Dispose()
        {
            // Stops the server first, then restores the variable, then removes the folder; an
            // IOException while deleting is ignored so disposal never throws for it.
            server.Stop();
            Environment.SetEnvironmentVariable("BUNDLE_SERVER", before);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }

    public class MainMenuTests
    {
        /// <summary>
        /// Opens the package grid from the start panel; most tests begin with it.
        /// </summary>
        const string Grid = "click MenuStart.Button_StartNew";
        const string Baryonyx = "press btn_MannequinPackage_4";   // a bundle package, not free

        /// <summary>The same player launched again on its data folder; returns what was printed. The player is one
        /// per process, so the app's later Run commands drive the relaunched player.</summary>
        static string Relaunch(App app, params string[] commands)
        {
            // The relaunch prints into its own writer, so its output does not mix with what
            // app.Run has gathered.
            var output = new StringWriter();
            // Pointing PERSISTENT_DATA_PATH at app.Data before constructing Session lets the
            // relaunch see the files and prefs the test wrote there.
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", app.Data);
            var session = new Session(output);
            session.Start();
            // Commands go straight to the new session here; afterwards the test can keep using
            // app.Run.
            foreach (var c in commands) session.Execute(c);
            return output.ToString();
        }

        /// <summary>Stored values as a launch reads them (e.g. what an earlier install or session left).</summary>
        static void Store(App app, params string[] keyValues) =>
            File.AppendAllLines(app.File("PlayerPrefs.txt"), keyValues.Select(kv => kv.Replace("=", "\t")));

        /// <summary>
        /// Returns the whole prefs file so tests can look for "key\tvalue" lines as substrings.
        /// </summary>
        static string Prefs(App app) => File.ReadAllText(app.File("PlayerPrefs.txt"));

        /// <summary>
        /// A button counts as pressable unless "show" prints "(not interactable)" for it.
        /// </summary>
        static bool Pressable(App app, string name) => !app.Run("show " + name).Contains("(not interactable)");

        /// <summary>Buys the Download Pass from the purchase menu, the store approving it.</summary>
        static void BuyDownloadPass(App app)
        {
            // Selects Baryonyx, opens the purchase menu and picks the Download Pass product before
            // any approval is set.
            app.Run(Grid, Baryonyx, "click MenuPackage.Button_Buy", "click MenuPurchase.PurchaseMenuDownloadPass");
            // Approval is set just before the Buy click, so that click is the purchase the store
            // grants.
            StoreStandIn.ApproveNextPurchase();
            // Ends back on the package menu with Baryonyx still selected; the download tests click
            // Button_Download next on that basis.
            app.Run("click MenuPurchase.PurchaseMenuBuy", "click MenuSuccess.ButtonOK", "key Escape");
        }

        // ---- launch ----

        [Fact]
        public void LaunchShowsTheTitleAndEnablesLoadOnlyWithSaves()
        {
            using var app = new App();
            var start = app.Run();
            Assert.Contains("lbl_StartMenu_Title: \"Dinosaur Mannequins\"", start);
            Assert.Contains("lbl_StartMenu_SubTitle: \"Adjustable 3D Dinosaurs for Drawing\"", start);
            Assert.Contains("pnl_StartMenu in view", start);
            // With no save files yet, both load buttons are disabled at launch.
            Assert.False(Pressable(app, "btn_StartMenu_LoadSaved"));
            Assert.False(Pressable(app, "btn_StartMenu_LoadRecent"));
            // The store answered the launch's product list: the subscription has no receipt.
            Assert.Contains("com.mivomex.dinosaurmannequins.subscription\t0", Prefs(app));
            // The launch creates the thumbnail folder in the data folder.
            Assert.True(Directory.Exists(app.File("Thumbnails")));

            // Empty files are enough: the launch checks only that the saves exist.
            File.WriteAllBytes(app.File("SavedGames.gd"), new byte[0]);
            File.WriteAllBytes(app.File("SaveRecent.gd"), new byte[0]);
            // The load buttons are set at launch, so the player is started again to see the new
            // files.
            Relaunch(app);
            Assert.True(Pressable(app, "btn_StartMenu_LoadSaved"));
            Assert.True(Pressable(app, "btn_StartMenu_LoadRecent"));
            Assert.Empty(Engine.ScriptExceptions);
        }

        // ---- the package grid ----

        [Fact]
        public void GridListsThirtyPackagesWithMarksAndLoadsThumbnailsWhenShown()
        {
            using var app = new App();
            var start = app.Run();
            // Each package button's label child is printed once, so 30 matches means 30 packages.
            Assert.Equal(30, Regex.Matches(start, @"btn_MannequinPackage_\d+/Child3/Child0: ").Count);
            Assert.Contains("btn_MannequinPackage_4/Child3/Child0: \"Baryonyx\"", start);
            Assert.Contains("btn_MannequinPackage_29/Child3/Child0: \"Adventure Woman\"", start);
            // Bought mark: only the free Compsognathus keeps it.
            Assert.Equal(29, Regex.Matches(start, @"btn_MannequinPackage_\d+/Child6 hidden").Count);
            Assert.DoesNotContain("btn_MannequinPackage_7/Child6 hidden", start);
            // Ready mark on a built-in package; the download arrow instead on a bundle package.
            Assert.DoesNotContain("(off)", app.Run("show btn_MannequinPackage_7/Child5"));
            Assert.Contains("(off)", app.Run("show btn_MannequinPackage_4/Child5"));
            Assert.DoesNotContain("(off)", app.Run("show btn_MannequinPackage_4/Child7"));

            const string thumb = "show btn_MannequinPackage_4/Child2/Child0";
            // Thumbnails stay empty at launch and are filled in only when the grid is opened.
            Assert.Contains("image none", app.Run(thumb));
            app.Run(Grid);
            Assert.Contains("image App/DinosaurMannequins/MannequinThumbs/img_baryonyxmu_full", app.Run(thumb));
        }

        // ---- selecting packages and starting Level1 ----

        [Fact]
        public void SelectingPackagesRelabelsTheButtonsAndStartLoadsBoth()
        {
            using var app = new App();
            app.Run(Grid);
            var first = app.Run(Baryonyx);
            // Selecting a package fills the first slot, marked by this image.
            Assert.Contains("img_PackageMenu_SelectFirstMannequin shown", first);
            Assert.Contains("lbl_PackageMenu_Buy: \"Buy or Subscribe\"", first);
            // Baryonyx is neither owned nor downloaded, so Go and Delete stay disabled.
            Assert.False(Pressable(app, "btn_PackageMenu_Go"));
            Assert.False(Pressable(app, "btn_PackageMenu_Delete"));

            var free = app.Run("press btn_MannequinPackage_7");
            Assert.Contains("lbl_PackageMenu_Buy: \"Free\"", free);
            Assert.Contains("lbl_PackageMenu_Download: \"Ready\"", free);
            Assert.True(Pressable(app, "btn_PackageMenu_Go"));

            // Adding a second slot shows its select and remove buttons; the next package pressed
            // goes into that slot.
            var add = app.Run("click MenuPackage.Button_SecondMannequin_Add");
            Assert.Contains("btn_PackageMenu_SelectSecondMannequin shown", add);
            Assert.Contains("btn_PackageMenu_SecondMannequinRemove shown", add);
            Assert.Contains("lbl_PackageMenu_Buy: \"Buy or Subscribe\"", app.Run("press btn_MannequinPackage_0"));
            // Switching slots relabels the Buy button for the package in the chosen slot: free
            // package 7 in the first, package 0 in the second.
            Assert.Contains("lbl_PackageMenu_Buy: \"Free\"", app.Run("click MenuPackage.Button_SelectFirstMannequin"));
            Assert.Contains("lbl_PackageMenu_Buy: \"Buy or Subscribe\"", app.Run("click MenuPackage.Button_SelectSecondMannequin"));

            // Go loads one model per slot: compsognathusmu from package 7 and allosaurusaw from
            // package 0.
            app.Run("click MenuPackage.Button_Go");
            Assert.Contains("active", app.Run("show model_compsognathusmu"));
            Assert.Contains("active", app.Run("show model_allosaurusaw"));
            Assert.Empty(Engine.ScriptExceptions);
        }

        [Fact]
        public void RemovedSecondMannequinIsNotLoadedAndAPackageNotReadyCannotStart()
        {
            using var app = new App();
            app.Run(Grid, "press btn_MannequinPackage_7", "click MenuPackage.Button_SecondMannequin_Add", Baryonyx);
            // With a second slot holding Baryonyx, which is not ready, Go is disabled.
            Assert.False(Pressable(app, "btn_PackageMenu_Go"));
            // Clicking it anyway starts no load, and the package menu stays active.
            Assert.DoesNotContain("Loading", app.Run("click MenuPackage.Button_Go"));
            Assert.Contains("pnl_PackageMenu: active", app.Run("show pnl_PackageMenu"));

            // Removing the second slot leaves only the free package, so Go is enabled again.
            var remove = app.Run("click MenuPackage.Button_SecondMannequin_Remove");
            Assert.Contains("btn_PackageMenu_SelectSecondMannequin hidden", remove);
            Assert.True(Pressable(app, "btn_PackageMenu_Go"));
            app.Run("click MenuPackage.Button_Go");
            Assert.Contains("active", app.Run("show model_compsognathusmu"));
            // Only the first slot's model is loaded.
            Assert.Contains("no object named model_baryonyxmu", app.Run("show model_baryonyxmu"));
        }

        // ---- sorting by tag ----

        [Fact]
        public void SortingByTagShowsOnlyTheMatchingPackages()
        {
            using var app = new App();
            app.Run(Grid);
            var aquatic = app.Run("press Aquatic");
            // Under "Aquatic" packages 0, 7, 15 and 29 are hidden and 11, 12 and 16 are not.
            foreach (int id in new[] { 0, 7, 15, 29 }) Assert.Contains($"btn_MannequinPackage_{id} hidden", aquatic);
            foreach (int id in new[] { 11, 12, 16 }) Assert.DoesNotContain($"btn_MannequinPackage_{id} hidden", aquatic);
            var flying = app.Run("press Flying");
            // Switching tags shows and hides anew: 15 returns under "Flying" while 11 is hidden.
            Assert.Contains("btn_MannequinPackage_15 shown", flying);
            Assert.Contains("btn_MannequinPackage_11 hidden", flying);
            Assert.Equal(29, Regex.Matches(app.Run("press \"Show All\""), @"btn_MannequinPackage_\d+ shown").Count);
        }

        // ---- downloads ----

        [Fact]
        public void DownloadingAPackageFromTheStorageServerMakesItReadyToStart()
        {
            // The bundle is put on the server before the App exists, so the download finds it.
            using var bundles = new Bundles();
            var bytes = bundles.Put("baryonyxmu");
            using var app = new App();
            BuyDownloadPass(app);
            // With the pass bought, the download runs at once and the label turns to "Ready".
            Assert.Contains("lbl_PackageMenu_Download: \"Ready\"", app.Run("click MenuPackage.Button_Download"));
            // The file saved is byte for byte what the server held, named after the slug with
            // "_assetbundle".
            Assert.Equal(bytes, File.ReadAllBytes(app.File("baryonyxmu_assetbundle")));
            // The downloaded bundle is recorded as version 2 in prefs.
            Assert.Contains("baryonyxmu_version\t2", Prefs(app));
            Assert.DoesNotContain("(off)", app.Run("show btn_MannequinPackage_4/Child5"));
            Assert.True(Pressable(app, "btn_PackageMenu_Delete"));

            // Go now loads the Baryonyx model from the downloaded bundle.
            app.Run("click MenuPackage.Button_Go");
            Assert.Contains("active", app.Run("show model_baryonyxmu"));
            Assert.Empty(Engine.ScriptExceptions);
        }

        [Fact]
        public void DownloadNeedsAPassOrCoinsAndFailsWhenTheServerHasNoFile()
        {
            // Nothing is put on the server, so any download of Baryonyx fails.
            using var bundles = new Bundles();
            using var app = new App();
            // Neither a Download Pass nor coins: the coin menu, and nothing is fetched.
            var gate = app.Run(Grid, Baryonyx, "click MenuPackage.Button_Download");
            Assert.Contains("pnl_CoinDownloadMenu in view", gate);
            // Without a pass the coin menu opens, asking 8 download coins for Baryonyx.
            Assert.Contains("lbl_CoinDownload_Download: \"Use 8 Coins to Download Baryonyx\"", gate);
            Assert.False(File.Exists(app.File("baryonyxmu_assetbundle")));

            app.Run("key Escape");
            BuyDownloadPass(app);
            // With the pass the download is tried and fails; no file is left and version 0 is
            // recorded.
            var failed = app.Run(Baryonyx, "click MenuPackage.Button_Download");
            Assert.Contains("lbl_PackageMenu_Download: \"Download Failed.\"", failed);
            Assert.False(File.Exists(app.File("baryonyxmu_assetbundle")));
            Assert.Contains("baryonyxmu_version\t0", Prefs(app));
            Assert.False(Pressable(app, "btn_PackageMenu_Go"));
        }

        [Fact]
        public void AnOlderBundleIsUpdatedWithoutAPass()
        {
            using var bundles = new Bundles();
            var bytes = bundles.Put("baryonyxmu");
            using var app = new App();
            // The files are written before any launch, so the first launch (the Relaunch below)
            // finds version 1 on disk.
            File.WriteAllBytes(app.File("baryonyxmu_assetbundle"), new byte[] { 1, 2, 3 });
            Store(app, "baryonyxmu_version=1");   // downloaded by an earlier version of the app
            Relaunch(app, Grid);
            // The "Update Available" tag shows Baryonyx, with its older bundle, and hides package
            // 5.
            var updates = app.Run("press \"Update Available\"");
            Assert.DoesNotContain("btn_MannequinPackage_4 hidden", updates);
            Assert.Contains("btn_MannequinPackage_5 hidden", updates);
            Assert.Contains("lbl_PackageMenu_Download: \"Update\"", app.Run("press \"Show All\"", Baryonyx));
            // While an update is pending, Go stays disabled.
            Assert.False(Pressable(app, "btn_PackageMenu_Go"));

            // No pass was bought, yet the download runs and replaces the old bytes with version 2.
            Assert.Contains("lbl_PackageMenu_Download: \"Ready\"", app.Run("click MenuPackage.Button_Download"));
            Assert.Equal(bytes, File.ReadAllBytes(app.File("baryonyxmu_assetbundle")));
            Assert.Contains("baryonyxmu_version\t2", Prefs(app));
            Assert.True(Pressable(app, "btn_PackageMenu_Go"));
            // Once updated, Baryonyx leaves the "Update Available" tag.
            Assert.Contains("btn_MannequinPackage_4 hidden", app.Run("press \"Update Available\""));
            var downloaded = app.Run("press Downloaded");
            Assert.Contains("btn_MannequinPackage_4 shown", downloaded);
            // Under "Downloaded" Baryonyx is the only button printed as shown.
            Assert.Single(Regex.Matches(downloaded, " shown"));
        }

        // ---- download coins ----

        [Fact]
        public void EnoughDownloadCoinsPayForTheDownload()
        {
            using var bundles = new Bundles();
            bundles.Put("baryonyxmu");
            using var app = new App();
            // Eight download coins, exactly the cost shown for Baryonyx.
            Store(app, "DownloadCoins=8");   // earned by watching eight ads
            Relaunch(app, Grid, Baryonyx);
            Assert.Contains("lbl_CoinDownload_CoinTotalBalance: \"x 8\"", app.Run("click MenuPackage.Button_Download"));
            // Paying spends all 8 coins, downloads the bundle and slides back to the package menu.
            var paid = app.Run("click MenuCoinDownload.Button_Download");
            Assert.Contains("lbl_PackageMenu_Download: \"Ready\"", paid);
            Assert.Contains("pnl_PackageMenu in view", paid);
            Assert.Contains("DownloadCoins\t0", Prefs(app));
            Assert.True(File.Exists(app.File("baryonyxmu_assetbundle")));
        }

        [Fact]
        public void TooFewCoinsWarnThenOfferAdsAndAFailedDownloadRefunds()
        {
            using var bundles = new Bundles();
            using var app = new App();
            // Nine coins and no file on the server: the coins are taken and then given back when
            // the download fails.
            Store(app, "DownloadCoins=9");
            Relaunch(app, Grid, Baryonyx, "click MenuPackage.Button_Download");
            var refunded = app.Run("click MenuCoinDownload.Button_Download");
            Assert.Contains("lbl_PackageMenu_Download: \"Download Failed. Refunded. Try Later.\"", refunded);
            Assert.Contains("DownloadCoins\t9", Prefs(app));

            // Seven is appended after the earlier line; the relaunch then warns of too few coins,
            // so the appended 7 is the value it reads.
            Store(app, "DownloadCoins=7");
            Relaunch(app, Grid, Baryonyx, "click MenuPackage.Button_Download");
            // Seven is fewer than the 8 needed: a warning, and the button turns into "Watch Ad".
            var warned = app.Run("click MenuCoinDownload.Button_Download");
            Assert.Contains("lbl_CoinDownload_NotEnoughCoins shown", warned);
            Assert.Contains("lbl_CoinDownload_Download: \"Watch Ad\"", warned);
            // Clicking the same button again slides in the rewarded ads panel, and no coins are
            // spent.
            Assert.Contains("pnl_MenuRewardedAds in view", app.Run("click MenuCoinDownload.Button_Download"));
            Assert.Contains("DownloadCoins\t7", Prefs(app));
        }

        // ---- deleting a package ----

        [Fact]
        public void DeletingADownloadedPackageAsksFirstThenRemovesTheFile()
        {
            using var app = new App();
            // A version 2 bundle on disk before launch makes Baryonyx ready without a download.
            File.WriteAllBytes(app.File("baryonyxmu_assetbundle"), new byte[] { 1, 2, 3 });
            Store(app, "baryonyxmu_version=2");
            Relaunch(app, Grid);
            Assert.Contains("lbl_PackageMenu_Download: \"Ready\"", app.Run(Baryonyx));
            // Delete asks first; the file stays until the confirm.
            var ask = app.Run("click MenuPackage.Button_Delete");
            Assert.Contains("lbl_ConfirmDelete_AreYouSure: \"Are you sure you want to delete Baryonyx?\"", ask);
            Assert.Contains("pnl_MenuConfirmDelete in view", ask);
            Assert.True(File.Exists(app.File("baryonyxmu_assetbundle")));

            // Confirming removes the file, resets the version to 0 and returns to the package menu
            // with Download offered again.
            var deleted = app.Run("click MenuConfirmDelete.Button_Delete");
            Assert.Contains("lbl_PackageMenu_Download: \"Download\"", deleted);
            Assert.Contains("pnl_PackageMenu in view", deleted);
            Assert.False(File.Exists(app.File("baryonyxmu_assetbundle")));
            Assert.Contains("baryonyxmu_version\t0", Prefs(app));
            Assert.False(Pressable(app, "btn_PackageMenu_Delete"));
        }

        // ---- the purchase menu ----

        [Fact]
        public void PurchaseMenuOpensOnTheRecommendedProductAndSwitchesOptions()
        {
            using var app = new App();
            var start = app.Run();
            // The no-ads and full-version buttons of the purchase menu start hidden at launch.
            Assert.Contains("btn_PurchaseMenu_NoAds hidden", start);
            Assert.Contains("btn_PurchaseMenu_FullVersion hidden", start);
            // Opening the purchase menu from package 1 lands on the subscription, with the
            // package's full version offered beside it.
            var shop = app.Run(Grid, "press btn_MannequinPackage_1", "click MenuPackage.Button_Buy");
            Assert.Contains("pnl_PurchaseMenu in view", shop);
            Assert.Contains("lbl_PurchaseMenu_Title: \"Ankylosaurus\"", shop);
            Assert.Contains("lrtb_PurchaseMenu_InfoSubscription in view", shop);
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Buy\\nSubscription\"", shop);
            Assert.Contains("lbl_PurchaseMenu_MannequinFull: \"Ankylosaurus Full Version\"", shop);
            Assert.Contains("image App/DinosaurMannequins/Products/img_subscription", app.Run("show img_PurchaseMenu_Product"));

            // Each option slides its own info panel in and the others out, and changes the Buy
            // label and the product image.
            var full = app.Run("click MenuPurchase.PurchaseMenuMannequinFull");
            Assert.Contains("lrtb_PurchaseMenu_InfoMannequinFull in view", full);
            Assert.Contains("lrtb_PurchaseMenu_InfoSubscription out of view", full);
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Buy Ankylosaurus Full Version\"", full);
            Assert.Contains("img_ankylosaurus4t_full", app.Run("show img_PurchaseMenu_Product"));
            var pass = app.Run("click MenuPurchase.PurchaseMenuDownloadPass");
            Assert.Contains("lbl_PurchaseMenu_Buy: \"Buy\\nDownload Pass\"", pass);
            Assert.Contains("lrtb_PurchaseMenu_InfoDownloadPass in view", pass);
            Assert.Contains("img_downloadpass", app.Run("show img_PurchaseMenu_Product"));
            // A free mannequin: the subscription is offered, and the mannequin shows as owned.
            var free = app.Run("key Escape", "press btn_MannequinPackage_7", "click MenuPackage.Button_Buy");
            Assert.Contains("lbl_PurchaseMenu_MannequinFull: \"Compsognathus Owned\"", free);
            Assert.Contains("lrtb_PurchaseMenu_InfoSubscription in view", free);
        }

        // ---- buying (and purchases read back at launch) ----

        [Fact]
        public void BuyingGrantsNothingUntilTheStoreApprovesThenOpensTheSuccessMenu()
        {
            using var bundles = new Bundles();
            // A bundle is put on the server so that the download after the relaunch can succeed.
            bundles.Put("baryonyxmu");
            using var app = new App();
            app.Run(Grid, "press btn_MannequinPackage_1", "click MenuPackage.Button_Buy", "click MenuPurchase.PurchaseMenuMannequinFull");
            // An unapproved purchase opens no success menu and stores nothing.
            Assert.DoesNotContain("pnl_SuccessMenu", app.Run("click MenuPurchase.PurchaseMenuBuy"));
            Assert.DoesNotContain("ankylosaurus4t_full", Prefs(app));

            // Only the next purchase is approved, so the second Buy click is the one that
            // succeeds.
            StoreStandIn.ApproveNextPurchase();
            var bought = app.Run("click MenuPurchase.PurchaseMenuBuy");
            Assert.Contains("pnl_SuccessMenu in view", bought);
            Assert.Contains("lbl_SuccessMenuDescriptionB: \"Ankylosaurus Full Version\"", bought);
            Assert.Contains("btn_MannequinPackage_1/Child6 shown", bought);
            Assert.Contains("lbl_PackageMenu_Buy: \"Owned\"", bought);
            // The bought product is stored with 1 against its product id.
            Assert.Contains("com.mivomex.dinosaurmannequins.ankylosaurus4t_full\t1", Prefs(app));
            // The product was requested twice, once for each Buy click.
            Assert.Equal(2, StoreStandIn.Requested.Count(id => id == "com.mivomex.dinosaurmannequins.ankylosaurus4t_full"));

            // Read back at the next launch: still bought, and it carries the Download Pass.
            var relaunched = Relaunch(app, Grid, Baryonyx);
            Assert.DoesNotContain("btn_MannequinPackage_1/Child6 hidden", relaunched);
            // No Download Pass was bought, yet after the relaunch Baryonyx downloads: the full
            // version bought earlier covers it.
            Assert.Contains("lbl_PackageMenu_Download: \"Ready\"", app.Run("click MenuPackage.Button_Download"));
            Assert.Empty(Engine.ScriptExceptions);
        }

        /// <summary>The start reaches only what a scene's buttons are wired to: the purchase method behind the
        /// store's answer is refused and grants nothing.</summary>
        [Fact]
        public void ClickReachesOnlyTheMethodsThatTheButtonsAreWiredTo()
        {
            using var app = new App();
            // A click names a class and method; one that no button is wired to is refused with
            // this message.
            Assert.Contains("no button is wired to AppData.UserPurchased_Subscription()", app.Run("click AppData.UserPurchased_Subscription"));
            // The refused call granted nothing: Baryonyx still offers "Buy or Subscribe".
            Assert.Contains("lbl_PackageMenu_Buy: \"Buy or Subscribe\"", app.Run(Grid, Baryonyx));
            Assert.Empty(Engine.ScriptExceptions);
        }

        // ---- rewarded ads and consent ----

        [Fact]
        public void WatchingARewardedAdGivesCoinsThenCountsDownToTheNext()
        {
            using var app = new App();
            // The ads panel is reached from the package menu; the first attempt to watch opens the
            // consent panel.
            Assert.Contains("pnl_MenuRewardedAds in view", app.Run(Grid, "click MenuPackage.Button_WatchRewardedAd"));
            Assert.Contains("pnl_MenuGDPRConsent in view", app.Run("click MenuRewardedAds.Button_WatchRewardedAdsMenu_WatchAdNow"));
            // Relevant ads are turned on and confirmed, which returns to the ads panel.
            app.Run("click MenuGDPRConsent.Button_RelevantAdsOn", "click MenuGDPRConsent.Button_Affirm");

            // The same button now plays the ad, which pays one coin of each kind.
            var watched = app.Run("click MenuRewardedAds.Button_WatchRewardedAdsMenu_WatchAdNow");
            Assert.Contains("lbl_WatchRewardedAdsMenu_Total_Coin3dm: \"x 1\"", watched);
            Assert.Contains("lbl_WatchRewardedAdsMenu_Total_CoinDownload: \"x 1\"", watched);
            Assert.Contains("lbl_WatchRewardedAdsMenu_WatchAdNow: \"Return\"", watched);
            Assert.Contains("3DMCoins\t1", Prefs(app));
            Assert.Contains("DownloadCoins\t1", Prefs(app));

            // Back, and to the ads through the coin menu: the next ad is three minutes away.
            app.Run("click MenuRewardedAds.Button_WatchRewardedAdsMenu_WatchAdNow", Baryonyx, "click MenuPackage.Button_Download",
                    "click MenuCoinDownload.Button_Download");
            // Parses "m:ss" from the ad label into seconds; for example "2:55" gives 2*60+55 =
            // 175.
            int Left(string printed)
            {
                var m = Regex.Match(printed, @"WatchAdNow: ""Ad Ready in: (\d):(\d\d)""");
                return int.Parse(m.Groups[1].Value) * 60 + int.Parse(m.Groups[2].Value);
            }
            int left = Left(app.Run("click MenuCoinDownload.Button_Download"));
            // Some time has passed since the ad was watched, so less than the full 180 s is left,
            // but at least 120.
            Assert.InRange(left, 120, 179);
            // 300 frames take 10 s off the countdown.
            Assert.Equal(left - 10, Left(app.Run("frames 300")));
        }

        [Fact]
        public void ConsentIsAskedBeforeTheFirstAdAndRemembered()
        {
            using var app = new App();
            app.Run(Grid, "click MenuPackage.Button_WatchRewardedAd", "click MenuRewardedAds.Button_WatchRewardedAdsMenu_WatchAdNow");
            // Affirm stays disabled until one of the relevant-ads choices is made.
            Assert.False(Pressable(app, "btn_GDPRConsent_Affirm"));
            var off = app.Run("click MenuGDPRConsent.Button_RelevantAdsOff");
            Assert.Contains("lbl_GDPRConsent_Affirm: \"Continue\"", off);
            Assert.Contains("img_RelevantAdsOffCheckmark shown", off);
            // The choice is written to prefs when it is clicked, before Affirm.
            Assert.Contains("GivenConsent\t1", Prefs(app));
            Assert.Contains("ShowRelevantAds\t0", Prefs(app));
            Assert.Contains("pnl_MenuRewardedAds in view", app.Run("click MenuGDPRConsent.Button_Affirm"));

            // Next launch: no question, straight to the ad; a skipped ad pays nothing.
            Relaunch(app, Grid, "click MenuPackage.Button_WatchRewardedAd");
            // Set before the click, so the ad it plays ends skipped.
            AdsStandIn.NextResult = AdOutcome.Skipped;
            var skipped = app.Run("click MenuRewardedAds.Button_WatchRewardedAdsMenu_WatchAdNow");
            // The stored consent skips the consent panel on this launch.
            Assert.DoesNotContain("pnl_MenuGDPRConsent", skipped);
            Assert.Contains("lbl_WatchRewardedAdsMenu_WatchAdNow: \"Return\"", skipped);
            Assert.DoesNotContain("Total", skipped);
            // A skipped ad pays nothing: no 3DMCoins line is ever written.
            Assert.DoesNotContain("3DMCoins", Prefs(app));
            // Only the skipped ad was played; the first launch gave consent but watched none.
            Assert.Equal(1, AdsStandIn.Shown);
        }

        // ---- info and links ----

        [Fact]
        public void InfoAndLinksOpenTheirAddresses()
        {
            using var app = new App();
            Assert.Contains("pnl_InfoMenu in view", app.Run("click MenuStart.Button_Info"));
            // The host prints each address as "open URL: " for the test to match.
            Assert.Contains("open URL: http://play.google.com/store/apps/details?id=com.example.mannequins", app.Run("click MenuInfo.Button_RateApp"));
            Assert.Contains("open URL: http://figure-app.example/newsletter/", app.Run("click MenuStart.Button_Newsletter"));
            Assert.Contains("open URL: http://figure-artist.example", app.Run("click MenuStart.Button_Website"));
            Assert.Contains("open URL: http://figure-app.example/privacy-policy/", app.Run("click MenuStart.Button_PrivacyPolicy"));
        }

        // ---- back and quit ----

        [Fact]
        public void EscapeGoesBackPanelByPanelAndQuitsOnTheStartPanel()
        {
            using var app = new App();
            app.Run(Grid, Baryonyx, "click MenuPackage.Button_Buy");
            // Escape closes the purchase menu back to the package menu.
            Assert.Contains("pnl_PackageMenu in view", app.Run("key Escape"));
            app.Run("click MenuPackage.Button_WatchRewardedAd", "click MenuRewardedAds.Button_OpenGDPRConsentForm");
            // From the consent form, Escape steps back through the ads panel and the package menu
            // to the start panel.
            Assert.Contains("pnl_MenuRewardedAds in view", app.Run("key Escape"));
            Assert.Contains("pnl_PackageMenu in view", app.Run("key Escape"));
            Assert.Contains("pnl_StartMenu in view", app.Run("key Escape"));
            // The session is still running on the start panel; the next Escape from there ends it.
            Assert.False(app.Session.Ended);
            app.Run("key Escape");
            Assert.True(app.Session.Ended);
        }
    }
}
