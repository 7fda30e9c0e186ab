// The Level1 appearance jobs: lights, background (colours, skyboxes, pictures, a picture
// from the gallery, its size and turn), platform and water, grid, skins, animations, adjustable features;
// and the rules they rest on. Each test drives the app with the commands a user types.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test builds its own App, with a fresh data folder, and starts a mannequin. It then
    /// sends the commands a user would type and picks numbers out of the printed `show` text with
    /// regular expressions. Most tests end by asserting that the engine recorded no script
    /// exception while the commands ran.
    /// </summary>
    public class AppearanceTests
    {
        // ---- reading `show` output ----

        static float[] Vec(string shown, string key)
        {
            // Matches "key (x, y, z)", where each number is made of digits, minus signs and dots,
            // so exponents and commas are not accepted. Only the first occurrence counts:
            // "rotation (0.00, 270.00, 0.00)" gives {0, 270, 0}.
            var m = Regex.Match(shown, key + @" \(([-\d.]+), ([-\d.]+), ([-\d.]+)\)");
            // The failure message carries the whole shown text, so a renamed key or a changed
            // format can be read straight from the test output.
            Assert.True(m.Success, key + " not in: " + shown);
            return new[] { F(m.Groups[1].Value), F(m.Groups[2].Value), F(m.Groups[3].Value) };
        }

        /// <summary>
        /// The pattern's first capture group must be the number; any other groups are ignored.
        /// </summary>
        static float Num(string shown, string pattern)
        {
            // Regex.Match finds only the first place the pattern appears, so a pattern such as "
            // at ([-\d.]+)" must be unique enough in the shown text.
            var m = Regex.Match(shown, pattern);
            Assert.True(m.Success, pattern + " not in: " + shown);
            return F(m.Groups[1].Value);
        }

        /// <summary>
        /// Invariant culture keeps "0.250" parsing as a quarter on machines whose locale uses a
        /// decimal comma.
        /// </summary>
        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>rect width, height, offsetMin x, y, offsetMax x, y of a UI object.</summary>
        static float[] Rect(App app, string name)
        {
            // Reads one `show` line in a fixed order: "rect 1440.00 x 720.00 offsetMin (-80.00,
            // 0.00) offsetMax (80.00, 0.00)" becomes {1440, 720, -80, 0, 80, 0}.
            var m = Regex.Match(app.Run("show " + name), @"rect ([-\d.]+) x ([-\d.]+) offsetMin \(([-\d.]+), ([-\d.]+)\) offsetMax \(([-\d.]+), ([-\d.]+)\)");
            Assert.True(m.Success);
            var r = new float[6];
            // Capture groups are numbered from 1, so group i + 1 fills slot i.
            for (int i = 0; i < 6; i++) r[i] = F(m.Groups[i + 1].Value);
            return r;
        }

        /// <summary>
        /// The same three commands as App.StartFreeMannequin, with the package number chosen by the
        /// caller; StartFreeMannequin uses package 7.
        /// </summary>
        static string StartPackage(App app, int package) =>
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_" + package, "click MenuPackage.Button_Go");

        /// <summary>
        /// Writes an encoded blank texture of the given size into the test's own data folder and
        /// returns its full path, for a later "pick" command. Only the width-to-height ratio
        /// matters to the fitting checks: 40 x 20 is 2:1.
        /// </summary>
        static string Png(App app, string name, int width, int height)
        {
            var path = app.File(name);
            File.WriteAllBytes(path, new UnityEngine.Texture2D(width, height).EncodeToPNG());
            return path;
        }

        // ---- lights ----

        [Fact]
        public void LightsTakeIntensityAngleLampPositionAndColour()
        {
            // `using var` disposes the App when the test ends, and disposing deletes its data
            // folder.
            using var app = new App();
            app.StartFreeMannequin();
            // Selecting a light writes its name to the selection label, which the output shows as
            // a quoted text change.
            Assert.Contains("lbl_selection_info: \"Selected: Directional Light 1\"", app.Run("press btn_light_0"));
            float before = Num(app.Run("show light_0"), @"intensity ([-\d.]+)");
            // A swipe of 200 to the right on the aligned-axis control raises brightness.
            Assert.Contains("Directional Light 1 Brightness", app.Run("swipe btn_AdjustSelectedAlignedAxis 200 0"));
            Assert.True(Num(app.Run("show light_0"), @"intensity ([-\d.]+)") > before);
            var turned = Vec(app.Run("show light_0"), "rotation");
            // The universal control turns the light; Assert.NotEqual on the two arrays compares
            // them element by element.
            Assert.Contains("Directional Light 1 Angle", app.Run("swipe btn_AdjustSelectedUniversal 100 50"));
            Assert.NotEqual(turned, Vec(app.Run("show light_0"), "rotation"));

            // Colour: the picker opens on "New", the sliders tint the light, a second press keeps it;
            // "previous" puts back the colour the picker opened with.
            Assert.Contains("lbl_color_change: \"New\"", app.Run("press btn_color_change"));
            // Worked example with hue 0.5 and saturation slider 0.25: S = 1 - 0.25 = 0.75 and V =
            // 1, so R = 1 - 0.75 = 0.25 while G and B stay at 1.
            app.Run("slide sli_hue_slider 0.5", "slide sli_saturation_slider 0.25");
            Assert.Contains("light RGBA(0.250, 1.000, 1.000, 1.000)", app.Run("show light_0"));
            // The second press closes the picker and keeps the new tint; the label then reads
            // "Color".
            Assert.Contains("lbl_color_change: \"Color\"", app.Run("press btn_color_change"));
            // Reopening the picker and moving the hue to 0.1 changes the light away from the kept
            // colour.
            app.Run("press btn_color_change", "slide sli_hue_slider 0.1");
            Assert.DoesNotContain("light RGBA(0.250, 1.000, 1.000, 1.000)", app.Run("show light_0"));
            // "previous" both hides the picker and restores the colour it opened with: the 0.25,
            // 1, 1 kept earlier, not the hue 0.1 edit.
            Assert.Contains("pnl_color_picker hidden", app.Run("press btn_color_previous"));
            Assert.Contains("light RGBA(0.250, 1.000, 1.000, 1.000)", app.Run("show light_0"));

            // A lamp moves in the camera's ground plane, and up and down.
            Assert.Contains("Selected: Lamp Light 1", app.Run("press btn_light_2"));
            // x and z are ground-plane coordinates; y is the height.
            var p0 = Vec(app.Run("show light_2"), "position");
            Assert.Contains("Lamp Light 1 Horizontal Position", app.Run("swipe btn_AdjustSelectedUniversal 100 0"));
            var p1 = Vec(app.Run("show light_2"), "position");
            // A horizontal universal swipe must move the lamp sideways without changing its
            // height.
            Assert.NotEqual(p0[0], p1[0]);
            Assert.Equal(p0[1], p1[1]);
            Assert.Contains("Lamp Light 1 Vertical Position", app.Run("swipe btn_AdjustSelectedMoveVertical 0 100"));
            var p2 = Vec(app.Run("show light_2"), "position");
            // A vertical swipe must raise the lamp, leaving x where the previous step put it.
            Assert.True(p2[1] > p1[1]);
            Assert.Equal(p1[0], p2[0]);
            // Engine.ScriptExceptions holds exceptions thrown by scene scripts, such as listeners
            // caught in UnityEvent.Invoke and passed to Engine.LogException.
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Intensity falls 0.005 a unit to the left; the engine keeps it at 0 or more, and at exactly 0
        /// the light is switched off (both light classes); any intensity above 0 switches it on again. The other
        /// light buttons show once a light is selected.</summary>
        [Theory]
        [InlineData("btn_light_0", "light_0")]
        [InlineData("btn_light_3", "light_3")]
        public void IntensityStopsAtZeroWhichSwitchesTheLightOff(string button, string light)
        {
            using var app = new App();
            app.StartFreeMannequin();
            // The other light buttons appear only after a light is selected, so light_0 is always
            // pressed first.
            app.Run("press btn_light_0");
            if (button != "btn_light_0") app.Run("press " + button);
            // At 0.005 a unit, -1200 is a drop of 6, which the engine stops at 0.
            app.Run("swipe btn_AdjustSelectedAlignedAxis -1200 0");
            Assert.Contains("intensity 0 (off)", app.Run("show " + light));
            // +100 adds 0.5, lifting the intensity above 0, which switches the light back on.
            app.Run("swipe btn_AdjustSelectedAlignedAxis 100 0");
            var shown = app.Run("show " + light);
            Assert.True(Num(shown, @"intensity ([-\d.]+)") > 0);
            Assert.DoesNotContain("(off)", shown);
        }

        /// <summary>Light colours are HSV with V = 1; the saturation slider runs backwards (S = 1 - slider),
        /// kept within 0.001-0.999.</summary>
        [Theory]
        [InlineData(0.5f, 0.25f, "RGBA(0.250, 1.000, 1.000, 1.000)")]
        [InlineData(0.5f, 0.75f, "RGBA(0.750, 1.000, 1.000, 1.000)")]
        [InlineData(0f, 0f, "RGBA(1.000, 0.001, 0.001, 1.000)")]
        public void LightColourIsHueAndInvertedSaturationAtFullValue(float hue, float saturationSlider, string colour)
        {
            using var app = new App();
            app.StartFreeMannequin();
            // The saturation slider is set before the hue, the reverse of the order in the lights
            // test, and the colour comes out the same.
            app.Run("press btn_light_0", "press btn_color_change",
                    FormattableString.Invariant($"slide sli_saturation_slider {saturationSlider}"),
                    FormattableString.Invariant($"slide sli_hue_slider {hue}"));
            // Third case: slider 0 gives S = 1, kept at 0.999, so G = B = 1 - 0.999 = 0.001 at hue
            // 0, and R stays 1.
            Assert.Contains("light " + colour, app.Run("show light_0"));
        }

        // ---- background and its colours ----

        [Fact]
        public void BackgroundTakesSolidColoursSkyboxesSkyAndGroundAndPictures()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // Opening the background panel prints its visibility change.
            Assert.Contains("pnl_background shown", app.Run("press btn_background"));
            Assert.Contains("Background: White", app.Run("press btn_background_color_0"));
            // Preset 0 is white, and the camera clears to a solid colour.
            Assert.Contains("clear Color RGBA(1.000, 1.000, 1.000, 1.000)", app.Run("show \"Main Camera\""));
            Assert.Contains("Background: Black", app.Run("press btn_background_color_2"));
            Assert.Contains("clear Color RGBA(0.000, 0.000, 0.000, 1.000)", app.Run("show \"Main Camera\""));

            Assert.Contains("Background: Water & Sky", app.Run("press btn_background_skybox_0"));
            var camera = app.Run("show \"Main Camera\"");
            Assert.Contains("clear Skybox", camera);
            // The "\n" straight after the material name shows that no bracketed property list
            // follows, unlike the custom skybox below.
            Assert.Contains("skybox Backgrounds/skybox_basic_blue \n", camera);
            Assert.Contains("Background: Custom Ground & Sky", app.Run("press btn_BackgroundSkyColor"));
            // The custom skybox starts with a mid-grey sky tint and a dark ground colour.
            Assert.Contains("skybox Backgrounds/skybox_basic_customcolor [_SkyTint=RGBA(0.500, 0.500, 0.500, 1.000), _GroundColor=RGBA(0.360, 0.350, 0.340, 1.000)]",
                            app.Run("show \"Main Camera\""));
            // A second press on the sky colour button prints the background panel as shown.
            Assert.Contains("pnl_background shown", app.Run("press btn_BackgroundSkyColor"));

            // The generated picture buttons: the custom image first, then the pictures by name.
            Assert.Contains("Background: Cloudy Sky", app.Run("press btn_bg1_1"));
            Assert.Contains("image Backgrounds/img_background_cloudysky", app.Run("show img_fullscreenBackgroundImage"));
            camera = app.Run("show \"Main Camera\"");
            // With a picture behind, the camera clears depth only, and its shown text carries an
            // "(off)" mark.
            Assert.Contains("clear Depth", camera);
            Assert.Contains("(off)", camera);
            Assert.Contains("Background: Redwoods", app.Run("press btn_bg1_5"));
            // The custom-image button brings up the pick-image button instead of loading a
            // picture.
            Assert.Contains("btn_ScreenMovePickImage shown", app.Run("press btn_bg1_0"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        [Fact]
        public void BackgroundColourSlidersEditTheColourAndRevertPutsItBack()
        {
            using var app = new App();
            app.StartFreeMannequin();
            app.Run("press btn_background", "press btn_background_color_1");
            Assert.Contains("pnl_background_color_picker shown", app.Run("press btn_background_color"));
            // Preset 1 is the colour (0.5, 0.75, 0.9).
            Assert.Contains("clear Color RGBA(0.500, 0.750, 0.900, 1.000)", app.Run("show \"Main Camera\""));
            // HSV (0.5, 0.5, 0.5) gives R = 0.5 × (1 - 0.5) = 0.25 and G = B = 0.5. Here the
            // saturation slider is not inverted, unlike the light picker's.
            app.Run("slide sli_background_hue_slider 0.5", "slide sli_background_saturation_slider 0.5", "slide sli_background_value_slider 0.5");
            Assert.Contains("clear Color RGBA(0.250, 0.500, 0.500, 1.000)", app.Run("show \"Main Camera\""));
            // Revert puts back the colour the picker opened with and hides it.
            Assert.Contains("pnl_background_color_picker hidden", app.Run("press btn_background_color_revert"));
            Assert.Contains("clear Color RGBA(0.500, 0.750, 0.900, 1.000)", app.Run("show \"Main Camera\""));
            app.Run("press btn_background_color");
            // Opening and then pressing the same button again closes the picker.
            Assert.Contains("pnl_background_color_picker hidden", app.Run("press btn_background_color"));

            // Sky and ground colours each open the picker for their own colour of the custom skybox.
            app.Run("press btn_background_skybox_1", "press btn_BackgroundSkyColor", "slide sli_background_saturation_slider 0.8");
            Assert.Contains("_SkyTint=RGBA(0.500, 0.100, 0.100, 1.000)", app.Run("show \"Main Camera\""));
            // Value 0.2 at hue 0 sets the ground's red channel to 0.2.
            app.Run("press btn_BackgroundGroundColor", "slide sli_background_value_slider 0.2");
            Assert.Contains("_GroundColor=RGBA(0.200, ", app.Run("show \"Main Camera\""));
            // Revert restores only the ground colour being edited; the sky edit made before
            // switching colours stays.
            app.Run("press btn_background_color_revert");
            var camera = app.Run("show \"Main Camera\"");
            Assert.Contains("_GroundColor=RGBA(0.360, 0.350, 0.340, 1.000)", camera);
            Assert.Contains("_SkyTint=RGBA(0.500, 0.100, 0.100, 1.000)", camera);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- a picture from the gallery and its layout ----

        [Fact]
        public void GalleryPictureIsDecodedFittedToItsShapeAndItsPathSaved()
        {
            using var app = new App();
            // The file is written before the mannequin starts, so it already exists when picked.
            var png = Png(app, "wide.png", 40, 20);
            app.StartFreeMannequin();
            app.Run("press btn_background");
            Assert.Contains("Pick Custom Background Image", app.Run("press btn_bg1_0"));
            // "pick" hands the file path to the picker; the next press loads it.
            app.Run("pick " + png);
            Assert.Contains("lbl_selection_info: \"Loaded Custom Image\"", app.Run("press btn_ScreenMovePickImage"));
            // 2:1 on a 1280 x 720 screen: full height, 80 past each side.
            Assert.Equal(new[] { 1440f, 720f, -80f, 0f, 80f, 0f }, Rect(app, "img_fullscreenBackgroundImage"));
            Assert.Contains("clear Depth", app.Run("show \"Main Camera\""));
            app.Run("click OptionButtons.Clicked_SaveState");
            // Saving writes SavedGames.gd into the data folder; its bytes are read as UTF-8 text
            // and searched for the picked path.
            Assert.Contains(png, Encoding.UTF8.GetString(File.ReadAllBytes(app.File("SavedGames.gd"))));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>A custom picture with nothing picked or a file that can't be read falls back to the blank
        /// picture (no sprite, the main camera clearing depth only) with the message of the step that failed; a
        /// file that is not an image is not caught (LoadImage's result is not checked): it shows as the 8 x 8
        /// texture the code made, fitted as a square.</summary>
        [Theory]
        [InlineData(null, "Pick Custom Background Image -\\nPress Back if it doesn't work on your device. :(", "image none")]
        [InlineData("missing.png", "File access denied. Pick again.", "image none")]
        [InlineData("notes.png", "Loaded Custom Image", "rect 1280.00 x 1280.00")]
        public void CustomPictureFallsBackWhenItCannotBeRead(string file, string message, string picture)
        {
            using var app = new App();
            app.StartFreeMannequin();
            var output = app.Run("press btn_background", "press btn_bg1_0");
            // In the null case nothing is picked, and the message checked is the one printed when
            // the custom button is pressed.
            if (file != null)
            {
                // Text in a .png name reaches image decoding rather than failing to be read;
                // "missing.png" is never written, so reading it fails.
                if (file == "notes.png") File.WriteAllText(app.File(file), "not an image");
                output = app.Run("pick " + app.File(file), "press btn_ScreenMovePickImage");
            }
            // In the third case the image is fitted as a square 8 x 8 texture, so its width and
            // height are both the screen width: 1280 x 1280.
            Assert.Contains("lbl_selection_info: \"" + message + "\"", output);
            Assert.Contains(picture, app.Run("show img_fullscreenBackgroundImage"));
            // All three cases end with the camera clearing depth only.
            Assert.Contains("clear Depth", app.Run("show \"Main Camera\""));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        [Fact]
        public void BackgroundPictureMovesScalesTurnsStretchesAndResets()
        {
            using var app = new App();
            var png = Png(app, "wide.png", 40, 20);
            app.StartFreeMannequin();
            // Opening the background panel shows the screen-move controls, the stretch button
            // among them.
            Assert.Contains("btn_ScreenMoveStretch shown", app.Run("press btn_background"));
            Assert.Contains("Background Position", app.Run("swipe btn_ScreenMovePosition 50 20"));
            // Moving changes the offsets but not the size.
            var moved = Rect(app, "img_fullscreenBackgroundImage");
            Assert.Equal(1280f, moved[0]);
            Assert.Equal(720f, moved[1]);
            Assert.NotEqual(0f, moved[2]);
            Assert.Contains("Background Size", app.Run("swipe btn_ScreenMoveScale 50 0"));
            var scaled = Rect(app, "img_fullscreenBackgroundImage");
            Assert.NotEqual(1280f, scaled[0]);
            // Scaling keeps the screen's 1280:720 shape, to 2 decimal places.
            Assert.Equal(1280f / 720f, scaled[0] / scaled[1], 2);
            Assert.Contains("Background Rotate", app.Run("swipe btn_ScreenMoveRotate 100 0"));
            float turned = Vec(app.Run("show img_fullscreenBackgroundImage"), "rotation")[2];
            Assert.NotEqual(0f, turned);
            Assert.Contains("Rotated 90 Degrees", app.Run("press btn_ScreenMoveRotate90"));
            // Turning 90 adds 90 degrees to whatever angle the swipe left, modulo 360, compared to
            // 1 decimal place.
            Assert.Equal((turned + 90f) % 360f, Vec(app.Run("show img_fullscreenBackgroundImage"), "rotation")[2], 1);
            Assert.Contains("Background Stretch", app.Run("swipe btn_ScreenMoveStretch 0 40"));
            var stretched = Rect(app, "img_fullscreenBackgroundImage");
            // A stretch swipe changes the width and leaves the height.
            Assert.NotEqual(scaled[0], stretched[0]);
            Assert.Equal(scaled[1], stretched[1]);

            // Reset: a picture fills the screen again; a gallery picture is fitted to its shape again.
            Assert.Contains("Reset to Screen Size", app.Run("press btn_ScreenMoveReset"));
            // Reset of a plain picture goes back to screen size, zero offsets and no rotation.
            Assert.Equal(new[] { 1280f, 720f, 0f, 0f, 0f, 0f }, Rect(app, "img_fullscreenBackgroundImage"));
            Assert.Contains("rotation (0.00, 0.00, 0.00)", app.Run("show img_fullscreenBackgroundImage"));
            // For a gallery picture, reset after scaling refits it to its own 2:1 shape, not to
            // the screen.
            app.Run("press btn_bg1_0", "pick " + png, "press btn_ScreenMovePickImage", "swipe btn_ScreenMoveScale 50 0", "press btn_ScreenMoveReset");
            Assert.Equal(new[] { 1440f, 720f, -80f, 0f, 80f, 0f }, Rect(app, "img_fullscreenBackgroundImage"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- platform and water ----

        [Fact]
        public void PlatformChoosesAGroundHidesItOnASecondTapAndTogglesWater()
        {
            using var app = new App();
            app.StartFreeMannequin();
            Assert.Contains("pnl_platform shown", app.Run("press btn_platform"));
            // Before any choice the ground is cracked earth.
            Assert.Contains("materials Platforms/crackedearth/mat_platform_crackedearth", app.Run("show platformObj"));
            Assert.Contains("Platform: Grass, Tap again to disable platform.", app.Run("press btn_plat1_1"));
            Assert.Contains("materials Platforms/grass/mat_platform_grass", app.Run("show platformObj"));
            // Tapping the ground already chosen hides the platform.
            var off = app.Run("press btn_plat1_1");
            Assert.Contains("platformObj hidden", off);
            Assert.Contains("Platform: Off", off);
            // A third tap shows it again.
            Assert.Contains("platformObj shown", app.Run("press btn_plat1_1"));
            // Button 0 is water, which toggles on each press independently of the ground.
            var water = app.Run("press btn_plat1_0");
            Assert.Contains("platformWater shown", water);
            Assert.Contains("Water: On", water);
            water = app.Run("press btn_plat1_0");
            Assert.Contains("platformWater hidden", water);
            Assert.Contains("Water: Off", water);
            // Button 3 is the desktop ground, with a hardwood material.
            Assert.Contains("Platform: Desktop", app.Run("press btn_plat1_3"));
            Assert.Contains("materials Platforms/hardwood/mat_platform_hardwood", app.Run("show platformObj"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        [Fact]
        public void PlatformTiltsRisesAndTurnsWithTheLinkedModelAndWaterDepthMoves()
        {
            using var app = new App();
            app.StartFreeMannequin();
            app.Run("press btn_platform");
            // With the model linked, the tilt turns both the platform and the model away from the
            // model's starting rotation (0, 270, 0).
            Assert.Contains("Platform + Body Angle", app.Run("swipe btn_AdjustSelectedUniversal 50 30"));
            var ground = app.Run("show platformObj");
            Assert.NotEqual(new[] { 0f, 0f, 0f }, Vec(ground, "rotation"));
            Assert.NotEqual(new[] { 0f, 270f, 0f }, Vec(app.Run("show model_compsognathusmu"), "rotation"));
            Assert.Contains("Platform + Body Height", app.Run("swipe btn_AdjustSelectedHorizontalAxis 0 50"));
            // The origin and the model rise by the same amount while linked, compared to 2 decimal
            // places.
            float height = Vec(app.Run("show platform_object_origin"), "position")[1];
            Assert.True(height > 0);
            Assert.Equal(height, Vec(app.Run("show model_compsognathusmu"), "position")[1], 2);
            var yaw = Vec(app.Run("show platform_object_origin"), "rotation");
            // Roll turns the platform origin.
            Assert.Contains("Platform Roll", app.Run("swipe btn_AdjustSelectedVerticalAxis 50 0"));
            Assert.NotEqual(yaw, Vec(app.Run("show platform_object_origin"), "rotation"));

            // Unlinked, the model stays where it is.
            Assert.Contains("Body Unlinked To Platform.", app.Run("press btn_link_model_to_platform_on_off"));
            Assert.Contains("Platform Height", app.Run("swipe btn_AdjustSelectedHorizontalAxis 0 50"));
            // The unlinked height swipe raises only platformObj; the model keeps the height from
            // before.
            Assert.True(Vec(app.Run("show platformObj"), "position")[1] > height);
            Assert.Equal(height, Vec(app.Run("show model_compsognathusmu"), "position")[1], 2);

            // Water starts unlinked; linked, the model rises with it.
            app.Run("press btn_plat1_0");
            Assert.Contains("Water Depth", app.Run("swipe btn_AdjustSelectedUniversal 0 50"));
            float depth = Vec(app.Run("show platformWater"), "position")[1];
            Assert.True(depth > 0);
            // For water, the same link button links the model.
            Assert.Contains("Body Linked To Water.", app.Run("press btn_link_model_to_platform_on_off"));
            Assert.Contains("Water + Body Height", app.Run("swipe btn_AdjustSelectedUniversal 0 50"));
            float rise = Vec(app.Run("show platformWater"), "position")[1] - depth;
            Assert.True(rise > 0);
            // The model started at the platform height and rises by exactly the water's rise.
            Assert.Equal(height + rise, Vec(app.Run("show model_compsognathusmu"), "position")[1], 2);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- grid ----

        [Fact]
        public void GridTurnsOnTilesMovesResetsAndTurnsOff()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // Turning the grid on shows the screen-move controls, including the off button.
            var on = app.Run("press btn_grid");
            Assert.Contains("Grid Options", on);
            Assert.Contains("btn_ScreenMoveOff shown", on);
            Assert.Contains("Grid Size", app.Run("swipe btn_ScreenMoveScale 200 0"));
            // The pattern captures the x tiling of _MainTex; the default is 8.
            float scale = Num(app.Run("show objGrid"), @"_MainTex scale=\(([-\d.]+),");
            Assert.NotEqual(8f, scale);
            Assert.Contains("Grid Position", app.Run("swipe btn_ScreenMovePosition 40 40"));
            Assert.Contains("Reset to Screen Size", app.Run("press btn_ScreenMoveReset"));
            // Reset returns to offset 0 and tiling 8, and the trailing "\n" shows nothing follows
            // on the line.
            Assert.Contains("materials matMediumGrid (Instance) [_MainTex offset=(0.00, 0.00), _MainTex scale=(8.00, 8.00)] \n", app.Run("show objGrid"));
            // The off button hides the controls and turns the grid off.
            var off = app.Run("press btn_ScreenMoveOff");
            Assert.Contains("btn_ScreenMoveScale hidden", off);
            Assert.Contains("(off)", app.Run("show objGrid"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Tiling under 4 draws the big grid at twice the tiling, 4 to 8 the medium grid as is, over 8 the
        /// small grid at half.</summary>
        [Fact]
        public void GridMaterialFollowsTheTiling()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // After reset the tiling is 8, which is the medium grid as is.
            app.Run("press btn_grid", "press btn_ScreenMoveReset");
            Assert.Contains("matMediumGrid (Instance) [_MainTex offset=(0.00, 0.00), _MainTex scale=(8.00, 8.00)]", app.Run("show objGrid"));
            // A left swipe raises the tiling above 8. The small grid draws at half, so 4.01–4.5
            // means a tiling of about 8.02–9.
            var small = app.Run("swipe btn_ScreenMoveScale -100 0", "show objGrid");
            Assert.Contains("matSmallGrid", small);
            Assert.InRange(Num(small, @"_MainTex scale=\(([-\d.]+),"), 4.01f, 4.5f);
            app.Run("press btn_ScreenMoveReset");
            // From 8, +600 lowers the tiling into 4–8, where the medium grid is drawn unchanged.
            var medium = app.Run("swipe btn_ScreenMoveScale 600 0", "show objGrid");
            Assert.Contains("matMediumGrid", medium);
            Assert.InRange(Num(medium, @"_MainTex scale=\(([-\d.]+),"), 4f, 8f);
            // A further +600 takes the tiling under 4; the big grid at twice the tiling shows
            // under 8.
            var big = app.Run("swipe btn_ScreenMoveScale 600 0", "show objGrid");
            Assert.Contains("matBigGrid", big);
            Assert.InRange(Num(big, @"_MainTex scale=\(([-\d.]+),"), 0f, 7.99f);
        }

        // ---- skins ----

        [Fact]
        public void SkinsListWithThumbnailsChangesTheBodyAndALockedSkinAsksForCoins()
        {
            using var app = new App();
            StartPackage(app, 0);
            var list = app.Run("press btn_skin_option_1");
            Assert.Contains("lbl_selection_info: \"Skin Options\"", list);
            Assert.Contains("pnl_skin_option_1 shown", list);
            // Each skin button has its own thumbnail image object.
            Assert.Contains("image Mannequins/AllosaurusAW/AssetBundle/Thumbs/img_skin_allosaurusaw_2", app.Run("show spr_skin1_2"));
            Assert.Contains("materials Mannequins/AllosaurusAW/AssetBundle/Materials/mat_allosaurus_mannequin", app.Run("show Body"));
            Assert.Contains("Skin: Smooth", app.Run("press btn_skin1_0"));
            // The unlocked skin 0 swaps the body material.
            Assert.Contains("materials Mannequins/AllMannequins/Materials/mat_common_smooth", app.Run("show Body"));
            // A locked skin opens the coin menu and leaves the body material unchanged.
            var locked = app.Run("press btn_skin1_3");
            Assert.Contains("UseCoinsMenu shown", locked);
            Assert.Contains("lbl_UseCoins_CustomTitle: \"Item Locked\"", locked);
            Assert.Contains("materials Mannequins/AllMannequins/Materials/mat_common_smooth", app.Run("show Body"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>
        /// Walks prefix0, prefix1, … until `show` reports no such object; that index is the count.
        /// An inactive lock image counts as unlocked. For example, 14 skins probe 0 to 13 and stop
        /// at 14.
        /// </summary>
        static (int count, int unlocked) Locks(App app, string prefix)
        {
            int count = 0, unlocked = 0;
            for (; ; count++)
            {
                var s = app.Run("show " + prefix + count);
                if (s.Contains("no object named")) return (count, unlocked);
                // Matching "prefix + count" followed by ": inactive" stops prefix1 from also
                // matching prefix10.
                if (s.Contains(prefix + count + ": inactive")) unlocked++;
            }
        }

        /// <summary>The free mannequin has every skin and animation; a mannequin that is not owned has its first
        /// 2 skins and first 5 animations, the rest locked.</summary>
        [Theory]
        [InlineData(7, 12, 12, 30, 30)]
        [InlineData(0, 14, 2, 17, 5)]
        [InlineData(3, 12, 2, 17, 5)]
        public void SkinAndAnimationLocksFollowOwnership(int package, int skins, int freeSkins, int animations, int freeAnimations)
        {
            using var app = new App();
            StartPackage(app, package);
            app.Run("press btn_skin_option_1");
            // For package 0: of its 14 skins, 2 are free.
            Assert.Equal((skins, freeSkins), Locks(app, "img_skin1_lock_"));
            app.Run("press btn_Animate");
            Assert.Equal((animations, freeAnimations), Locks(app, "img_animation_lock_"));
        }

        // ---- animations ----

        [Fact]
        public void AnimationsPlayPauseStepLoopChangeSpeedAndFrameAndCancelOrKeep()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // While the menu is open, the Animate button reads "OK".
            var open = app.Run("press btn_Animate");
            Assert.Contains("pnl_AnimationMenu shown", open);
            Assert.Contains("lbl_Animate: \"OK\"", open);
            Assert.Contains("Looping: Run Growl", app.Run("press btn_animation_3"));
            Assert.Contains("animator Comp|RunGrowl", app.Run("show model_compsognathusmu"));
            // Cancel puts back the clip and frame from before the menu opened.
            Assert.Contains("pnl_AnimationMenu hidden", app.Run("press btn_AnimationMenu_Cancel"));
            // Cancel restores IdleA at 0.031 with the Animator off.
            Assert.Contains("animator Comp|IdleA at 0.031 (off)", app.Run("show model_compsognathusmu"));

            app.Run("press btn_Animate", "press btn_animation_3");
            var paused = app.Run("press btn_AnimationMenu_PlayPause");
            Assert.Contains("Paused: Run Growl", paused);
            // When paused, the speed control becomes a frame control.
            Assert.Contains("lbl_AnimationMenu_SpeedControl: \"Frame Control\"", paused);
            float frame = Num(app.Run("show model_compsognathusmu"), @"RunGrowl at ([-\d.]+)");
            // While paused, a swipe moves the frame rather than the speed.
            Assert.Contains("Frame of: Run Growl", app.Run("swipe btn_AnimationMenu_SpeedControl 50 0"));
            Assert.NotEqual(frame, Num(app.Run("show model_compsognathusmu"), @"RunGrowl at ([-\d.]+)"));
            // Next and Previous change the clip and keep it paused.
            Assert.Contains("Paused: Strafe", app.Run("press btn_AnimationMenu_Next"));
            Assert.Contains("Paused: Run Growl", app.Run("press btn_AnimationMenu_Previous"));

            // Playing, a swipe to the left sets the speed to -1: the clip runs backwards, 0.1 in 3 frames.
            Assert.Contains("Looping: Run Growl", app.Run("press btn_AnimationMenu_PlayPause"));
            app.Run("swipe btn_AnimationMenu_SpeedControl -400 0");
            float t0 = Num(app.Run("show model_compsognathusmu"), @" at ([-\d.]+)");
            app.Run("frames 3");
            float t1 = Num(app.Run("show model_compsognathusmu"), @" at ([-\d.]+)");
            // Running backwards, t1 - t0 is -0.1 apart from whole loops, and ((-0.1 % 1) + 1) % 1
            // = 0.9. This folds any wrap past 0 into 0–1, compared to 1 decimal place.
            Assert.Equal(0.9f, ((t1 - t0) % 1f + 1f) % 1f, 1);
            // The loop toggle shows its "off" image.
            Assert.Contains("img_AnimationMenu_LoopOff shown", app.Run("press btn_AnimationMenu_LoopOnOff"));

            // OK keeps the clip and frame, with the Animator off.
            app.Run("press btn_AnimationMenu_PlayPause");
            // Captures the paused clip and time, which OK should keep.
            var kept = app.Run("show model_compsognathusmu");
            var ok = app.Run("press btn_Animate");
            Assert.Contains("lbl_Animate: \"Animate\"", ok);
            // Rebuilds "animator NAME at TIME" from the capture and expects it followed by "
            // (off)".
            Assert.Contains(Regex.Match(kept, @"animator \S+ at [\d.]+").Value + " (off)", app.Run("show model_compsognathusmu"));

            // After OK, the next opening saves the pose of that moment: Cancel returns to the posed joint.
            app.Run("touch " + Regex.Match(app.Run("show pelvisCollider"), @"screen (\d+ \d+)").Groups[1].Value,
                    "swipe btn_AdjustSelectedUniversal 40 0");
            var posed = Regex.Match(app.Run("show pelvis"), @"rotation \([^)]*\)").Value;
            // A different clip is chosen after opening, and Cancel must undo it.
            app.Run("press btn_Animate", "press btn_animation_1", "press btn_AnimationMenu_Cancel");
            // The pose saved at that opening is the swiped one, not the pose from before OK.
            Assert.Contains(posed, app.Run("show pelvis"));
            Assert.Contains(Regex.Match(kept, @"animator \S+ at [\d.]+").Value + " (off)", app.Run("show model_compsognathusmu"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- adjustable features ----

        /// <summary>No dinosaur adds adjustable features, so their button is never shown and its handler returns
        /// at once.</summary>
        [Fact]
        public void AdjustableFeaturesAreNotOfferedInThisEdition()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // The command reports the button as not active, so it cannot be pressed.
            Assert.Contains("no active object named btn_AdjustableFeatures", app.Run("press btn_AdjustableFeatures"));
            // Calling the handler directly prints only the echoed command, so it returns before
            // showing anything.
            Assert.Equal("> click PlaySceneButtonCtrl.Clicked_Adjustable_Features" + Environment.NewLine,
                         app.Run("click PlaySceneButtonCtrl.Clicked_Adjustable_Features"));
            // The panel stays inactive.
            Assert.Contains("pnl_adjustable_features: inactive", app.Run("show pnl_adjustable_features"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
