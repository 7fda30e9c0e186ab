// The main menu's jobs (JOBS.md M1-M13, M17), driven through the host's MainMenu scene as a user would.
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
        const string Folder = "YOUR_BUCKET/Dinosaur Mannequins/Android AssetBundles-2019-04-08";
        readonly StorageServer server = new StorageServer();
        readonly string before = Environment.GetEnvironmentVariable("BUNDLE_SERVER");
        readonly string root = Path.Combine(Path.GetTempPath(), "mannequins-bundles-" + Guid.NewGuid().ToString("N"));

        public Bundles()
        {
            Directory.CreateDirectory(Path.Combine(root, Folder));
            Environment.SetEnvironmentVariable("BUNDLE_SERVER", server.Start(root));
        }

        /// <summary>Puts a package's bundle (any bytes) on the server; returns its bytes.</summary>
        public byte[] Put(string slug)
        {
            var bytes = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7 + slug.Length)).ToArray();
            File.WriteAllBytes(Path.Combine(root, Folder, slug), bytes);
            return bytes;
        }

        public void Dispose()
        {
            server.Stop();
            Environment.SetEnvironmentVariable("BUNDLE_SERVER", before);
            try { Directory.Delete(root, true); } catch (IOException) { }
        }
    }

    public class MainMenuTests
    {
        const string Grid = "click MenuStart.Button_StartNew";
        const string Baryonyx = "press btn_MannequinPackage_4";   // a bundle package, not free

        /// <summary>The same player launched again on its data folder; returns what was printed.</summary>
        static string Relaunch(App app, params string[] commands)
        {
            var output = new StringWriter();
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", app.Data);
            var session = new Session(output);
            session.Start();
            foreach (var c in commands) session.Execute(c);
            return output.ToString();
        }

        /// <summary>Stored values as a launch reads them (e.g. what an earlier install or session left).</summary>
        static void Store(App app, params string[] keyValues) =>
            File.AppendAllLines(app.File("PlayerPrefs.txt"), keyValues.Select(kv => kv.Replace("=", "\t")));

        static string Prefs(App app) => File.ReadAllText(app.File("PlayerPrefs.txt"));

        static bool Pressable(App app, string name) => !app.Run("show " + name).Contains("(not interactable)");

        /// <summary>Buys the Download Pass from the purchase menu, the store approving it.</summary>
        static void BuyDownloadPass(App app)
        {
            app.Run(Grid, Baryonyx, "click MenuPackage.Button_Buy", "click MenuPurchase.PurchaseMenuDownloadPass");
            StoreStandIn.ApproveNextPurchase();
            app.Run("click MenuPurchase.PurchaseMenuBuy", "click MenuSuccess.ButtonOK", "key Escape");
        }

        // ---- M1 ----

        [Fact]
        public void LaunchShowsTheTitleAndEnablesLoadOnlyWithSaves()
        {
            using var app = new App();
            var start = app.Run();
            Assert.Contains("lbl_StartMenu_Title: \"Dinosaur Mannequins\"", start);
            Assert.Contains("lbl_StartMenu_SubTitle: \"Adjustable 3D Dinosaurs for Drawing\"", start);
            Assert.Contains("pnl_StartMenu in view", start);
            Assert.False(Pressable(app, "btn_StartMenu_LoadSaved"));
            Assert.False(Pressable(app, "btn_StartMenu_LoadRecent"));
            // The store answered the launch's product list: the subscription has no receipt.
            Assert.Contains("com.mivomex.dinosaurmannequins.subscription\t0", Prefs(app));
            Assert.True(Directory.Exists(app.File("Thumbnails")));

            File.WriteAllBytes(app.File("SavedGames.gd"), new byte[0]);
            File.WriteAllBytes(app.File("SaveRecent.gd"), new byte[0]);
            Relaunch(app);
            Assert.True(Pressable(app, "btn_StartMenu_LoadSaved"));
            Assert.True(Pressable(app, "btn_StartMenu_LoadRecent"));
            Assert.Empty(Engine.ScriptExceptions);
        }
    }
}
