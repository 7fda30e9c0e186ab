// Draw mode and screenshots: the frozen frame with pan, zoom and hidden buttons, and the screenshot
// panel of this desktop platform (ScreenshotPC), plus the Android and iOS helpers once each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class DrawTests
    {
        static Vector3 Read(string show, string what)
        {
            var m = Regex.Match(show, what + @" \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)");
            float F(int i) => float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture);
            return new Vector3(F(1), F(2), F(3));
        }
        static Vector3 Position(App app, string name) => Read(app.Run("show " + name), "position");
        static Vector3 Scale(App app, string name) => Read(app.Run("show " + name), "scale");

        static App DrawApp()
        {
            var app = new App();
            app.StartFreeMannequin();
            app.Run("press btn_DrawEdit");
            return app;
        }

        static StbImageSharp.ImageResult Png(string path) =>
            StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(path), StbImageSharp.ColorComponents.RedGreenBlueAlpha);

        /// <summary>The screenshots in the data folder (the capture's folder and the "/Local" location).</summary>
        static string[] Pngs(App app) => Directory.GetFiles(app.Data, "*.png", SearchOption.AllDirectories);

        /// <summary>Draw freezes the frame on the screenshot quad; a drag pans it, a pinch and the camera-zoom
        /// swipe zoom it; Hide Buttons hides them until the next touch; Edit goes back.</summary>
        [Fact]
        public void DrawModeFreezesTheFramePansZoomsAndHidesButtons()
        {
            using var app = new App();
            app.StartFreeMannequin();
            var draw = app.Run("press btn_DrawEdit");
            Assert.Contains("lbl_DrawEdit: \"Edit\"", draw);
            Assert.Contains("btn_SaveScreenshot shown", draw);
            Assert.Contains("btn_ModelSelect hidden", draw);
            var quad = app.Run("show screenshot_quad");
            Assert.Contains("[_MainTex=", quad);          // the captured frame on the quad's material
            Assert.DoesNotContain("(off)", quad);

            app.Run("drag 600 300 700 350");
            var moved = Position(app, "screenshot_quad");
            Assert.True(moved.x > 0 && moved.y > 0, "the frame follows the finger: " + moved);
            app.Run("pinch 100 -100");
            var pinched = Scale(app, "drawscreen_scaler").x;
            Assert.NotEqual(1f, pinched);
            app.Run("swipe btn_CameraZoom 100 0");
            Assert.NotEqual(pinched, Scale(app, "drawscreen_scaler").x);

            Assert.Contains("btn_DrawEdit hidden", app.Run("press btn_HideButtons"));
            Assert.Contains("btn_DrawEdit shown", app.Run("touch 600 300"));
            var edit = app.Run("press btn_DrawEdit");
            Assert.Contains("lbl_DrawEdit: \"Draw\"", edit);
            Assert.Contains("btn_ModelSelect shown", edit);
            Assert.Contains("(off)", app.Run("show screenshot_quad"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>In draw mode the fingers move only the frozen frame, not the camera or the mannequin, and each
        /// visit to draw mode starts from the whole frame.</summary>
        [Fact]
        public void DrawModeLeavesTheSceneAloneAndStartsFresh()
        {
            using var app = DrawApp();
            var camera = app.Run("show \"Main Camera\"");
            var pelvis = app.Run("show pelvis");
            app.Run("drag 624 220 700 300", "pinch 100 150");
            Assert.Equal(camera, app.Run("show \"Main Camera\""));
            Assert.Equal(pelvis, app.Run("show pelvis"));
            Assert.NotEqual(Vector3.zero, Position(app, "screenshot_quad"));

            app.Run("press btn_DrawEdit", "press btn_DrawEdit");
            Assert.Equal(Vector3.zero, Position(app, "screenshot_quad"));
            Assert.Equal(Vector3.one, Scale(app, "drawscreen_scaler"));
        }

        /// <summary>In draw mode, Save Screenshot opens this desktop's panel; size x2, transparency on and the
        /// "/MyPictures" location give a transparent PNG twice the screen's size in that folder.</summary>
        [Fact]
        public void ScreenshotPCSavesAPngInTheChosenLocation()
        {
            using var app = new App();
            // The user's Pictures folder, which GlobalInfo reads from the environment (the test run's home).
            var pictures = Directory.CreateDirectory(Path.Combine(App.Home, "Pictures")).FullName;
            app.StartFreeMannequin();
            app.Run("press btn_DrawEdit");
            var panel = app.Run("press btn_SaveScreenshot");
            Assert.Contains("pnl_ssPC shown", panel);
            Assert.DoesNotContain("btn_savelocation_5 hidden", panel);
            Assert.Contains("btn_savelocation_7 hidden", panel);   // C:/Users/ExampleUser/Desktop/MyRenders/ is not here
            Assert.Contains("lbl_ssPC_size: \"Size: 2560x1440\"", app.Run("click ScreenshotTaker.ButtonScreenshotSizeMore"));
            Assert.Contains("lbl_ssPC_transparency_toggle: \"On\"", app.Run("click ScreenshotTaker.ButtonTransparencyToggle"));
            Assert.Contains("lbl_ssPC_location: \"Save Location: " + pictures + "/\"", app.Run("press btn_savelocation_5"));
            var saved = app.Run("click ScreenshotTaker.ButtonScreenshotConfirm");
            Assert.Contains("lbl_information_notification: \"Screenshot Saved!\"", saved);
            Assert.Contains("btn_SaveScreenshot shown", saved);

            var png = Png(Assert.Single(Directory.GetFiles(pictures, "*.png")));
            Directory.Delete(App.Home, true);
            Assert.Equal((2560, 1440), (png.Width, png.Height));
            Assert.Equal(0, png.Data[3]);   // the blank frame is all background: transparent
            Assert.Contains("ss_save_location\t5", File.ReadAllText(app.File("PlayerPrefs.txt")));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>The file is named after the mannequin and the time; the size multiplier stays within x1..x2;
        /// without transparency the PNG is opaque.</summary>
        [Theory]
        [InlineData(0, 0, false, 1280, 720)]
        [InlineData(3, 0, false, 2560, 1440)]
        [InlineData(2, 2, true, 1280, 720)]
        public void ScreenshotNameAndSize(int more, int less, bool transparent, int width, int height)
        {
            using var app = DrawApp();
            app.Run("press btn_SaveScreenshot", "press btn_savelocation_6");
            for (int i = 0; i < more; i++) app.Run("click ScreenshotTaker.ButtonScreenshotSizeMore");
            for (int i = 0; i < less; i++) app.Run("click ScreenshotTaker.ButtonScreenshotSizeLess");
            if (transparent) app.Run("click ScreenshotTaker.ButtonTransparencyToggle");
            Assert.Contains($"Size: {width}x{height}", app.Run("show lbl_ssPC_size"));
            Assert.Contains("Screenshot Saved!", app.Run("click ScreenshotTaker.ButtonScreenshotConfirm"));

            var file = Assert.Single(Pngs(app));
            Assert.Matches(@"^compsognathusmu_\d{4}-\d{2}-\d{2}_\d{2}-\d{2}-\d{2}\.png$", Path.GetFileName(file));
            Assert.Equal(app.Data, Path.GetDirectoryName(file));
            var png = Png(file);
            Assert.Equal((width, height), (png.Width, png.Height));
            Assert.Equal(transparent ? 0 : 255, png.Data[3]);
        }

        /// <summary>When the capture can't be written (a folder holds its name in the data folder, where the code
        /// writes every capture first), the code gives up after 5 seconds with its failure message; with
        /// transparency on, that is the black capture.</summary>
        [Theory]
        [InlineData(false, ".png", "Screenshot Location Failed...")]
        [InlineData(true, "Black.png", "Screenshot Save Failed... ")]
        public void AScreenshotThatCannotBeWrittenFails(bool transparent, string capture, string message)
        {
            using var app = DrawApp();
            var before = DateTime.Now;
            app.Run("press btn_SaveScreenshot", "press btn_savelocation_6");
            var after = DateTime.Now;
            if (transparent) app.Run("click ScreenshotTaker.ButtonTransparencyToggle");
            // The capture's name is the mannequin and the time the panel opened, to the second.
            for (var t = before.AddSeconds(-1); t <= after.AddSeconds(1); t = t.AddSeconds(1))
                Directory.CreateDirectory(app.File("compsognathusmu" + t.ToString("_yyyy-MM-dd_hh-mm-ss", CultureInfo.InvariantCulture) + capture));
            Assert.DoesNotContain("Screenshot Saved!", app.Run("click ScreenshotTaker.ButtonScreenshotConfirm"));
            var failed = app.Run("frames 200");
            Assert.Contains("lbl_information_notification: \"" + message + "\"", failed);
            Assert.Contains("btn_SaveScreenshot shown", failed);   // back in draw mode
            Assert.Empty(Pngs(app));
        }

        /// <summary>The Android and iOS helpers, each on its own platform: Android saves the PNG to the chosen
        /// location ("/Local"); iOS saves it in the data folder.</summary>
        [Theory]
        [InlineData("Android", "pnl_ssAndroid shown")]
        [InlineData("IPhonePlayer", "pnl_ssIOS shown")]
        public void PhoneHelpersRunOnTheirPlatform(string device, string panel)
        {
            Environment.SetEnvironmentVariable("PLATFORM", device);
            using var app = new App();
            Environment.SetEnvironmentVariable("PLATFORM", null);
            app.StartFreeMannequin();
            app.Run("press btn_DrawEdit");
            Assert.Contains(panel, app.Run("press btn_SaveScreenshot"));
            if (device == "Android") app.Run("press btn_savelocation_6");
            Assert.Contains("lbl_information_notification: \"Screenshot Saved!\"", app.Run("click ScreenshotTaker.ButtonScreenshotConfirm"));
            var png = Png(Assert.Single(Pngs(app)));
            Assert.Equal((1280, 720), (png.Width, png.Height));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
