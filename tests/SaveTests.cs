// Saving and loading scenes: the save file SavedGames.gd, the recent scene SaveRecent.gd
// and the thumbnails that Level1 writes, read back in Level1 and in the main menu.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class SaveTests
    {
        // The free Compsognathus's pelvis collider, where Level1 shows it (see the README's example).
        const string Pelvis = "touch 624 220";
        const string PoseA = "(0.39, 262.27, 0.51)";

        static object Read(App app, string file)
        {
            using var s = File.OpenRead(app.File(file));
            return new BinaryFormatter().Deserialize(s);
        }
        static List<Game> Saves(App app) => (List<Game>)Read(app, "SavedGames.gd");
        static string[] Stamps(App app) => Saves(app).Select(g => g.saveTimeStamp).ToArray();
        static string Thumb(App app, string stamp) => app.File("Thumbnails/" + stamp + ".jpg");

        /// <summary>The rotation that `show` prints for an object.</summary>
        static string Rotation(string show) => Regex.Match(show, @"rotation (\([^)]*\))").Groups[1].Value;
        static string Triple(float x, float y, float z) =>
            "(" + string.Join(", ", new[] { x, y, z }.Select(f => f.ToString("F2", CultureInfo.InvariantCulture))) + ")";

        /// <summary>The sprite names of the listed saves' thumbnails, top to bottom (newest first).</summary>
        static List<string> Listed(App app)
        {
            var list = new List<string>();
            for (int i = 0; i < 10; i++)
            {
                var m = Regex.Match(app.Run("show image_saved_scene_" + i), @"image sprite_(\S+)");
                if (m.Success) list.Add(m.Groups[1].Value);
            }
            return list;
        }

        static StbImageSharp.ImageResult Jpg(string path) =>
            StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(path), StbImageSharp.ColorComponents.RedGreenBlueAlpha);

        /// <summary>Level1 with the free mannequin, the pelvis selected and turned (pose A).</summary>
        static App PosedApp()
        {
            var app = new App();
            app.StartFreeMannequin();
            app.Run(Pelvis, "swipe btn_AdjustSelectedUniversal 40 0");
            return app;
        }

        // ---- the jobs ----

        /// <summary>Options -> Save writes the scene (pose, camera, lights, background, platform, grid) and a
        /// 128x128 thumbnail, and shows the success menu.</summary>
        [Fact]
        public void SaveStateWritesTheSceneAndItsThumbnail()
        {
            using var app = PosedApp();
            app.Run("press btn_grid", "swipe btn_CameraZoom 40 0", "press btn_light_0", "swipe btn_AdjustSelectedAlignedAxis -40 0",
                    "press btn_background", "press btn_background_color_2");
            var cam = app.Run("show \"Main Camera\"");
            var light = app.Run("show light_0");
            Assert.Contains("pnl_SaveSuccess shown", app.Run("press btn_Options", "click OptionButtons.Clicked_SaveState"));
            Assert.DoesNotContain("image none", app.Run("show spr_SaveSuccess"));   // the success menu shows the thumbnail

            var game = Assert.Single(Saves(app));
            var model = Assert.Single(game.models);
            Assert.Equal("compsognathusmu", model.mannequinSlug);
            var rotations = Enumerable.Range(0, model.characterBoneRotations.GetLength(0))
                .Select(i => Triple(model.characterBoneRotations[i, 0], model.characterBoneRotations[i, 1], model.characterBoneRotations[i, 2]));
            Assert.Contains(PoseA, rotations);
            Assert.Contains("camera fov " + game.cam.fFieldofView.ToString(CultureInfo.InvariantCulture) + " ", cam);
            Assert.NotEqual(26.5f, game.cam.fFieldofView);
            Assert.Contains("position " + Triple(game.cam.camPos[0], game.cam.camPos[1], game.cam.camPos[2]), cam);
            Assert.Contains("intensity " + game.light_0.light_intensity.ToString(CultureInfo.InvariantCulture) + " ", light);
            Assert.NotEqual(1.3f, game.light_0.light_intensity);
            Assert.Equal((0, 2), (game.backgroundType, game.backgroundID));   // the black solid colour
            Assert.Equal((true, 5), (game.platformIsOn, game.platformID));      // the default ground, crackedearth
            Assert.True(game.gridIsOn);
            Assert.Equal(game.saveTimeStamp, ((Game)Read(app, "SaveRecent.gd")).saveTimeStamp);

            foreach (var thumb in new[] { Thumb(app, game.saveTimeStamp), app.File("Thumbnails/LoadRecentThumb.jpg") })
            {
                var img = Jpg(thumb);
                Assert.Equal((128, 128), (img.Width, img.Height));
                Assert.True(img.Data.Take(128 * 128 * 4).Where((b, i) => i % 4 != 3).All(b => b < 8), "the thumbnail shows the black frame");
            }
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Save and Exit stores a save and the recent scene; Exit to Main Menu stores only the recent
        /// scene. Both come back to the main menu with Load Recent enabled.</summary>
        [Fact]
        public void SaveAndExitAndExitToMainMenuStoreTheRecentScene()
        {
            using var app = new App();
            Assert.Contains("(not interactable)", app.Run("show btn_StartMenu_LoadRecent"));
            app.StartFreeMannequin();
            Assert.Contains("lbl_StartMenu_Title", app.Run("press btn_Options", "click OptionButtons.Clicked_SaveAndExit"));
            var saved = Assert.Single(Stamps(app));
            Assert.Equal(saved, ((Game)Read(app, "SaveRecent.gd")).saveTimeStamp);
            Assert.DoesNotContain("(not interactable)", app.Run("show btn_StartMenu_LoadRecent"));

            File.Delete(app.File("SaveRecent.gd"));
            File.Delete(app.File("Thumbnails/LoadRecentThumb.jpg"));
            app.StartFreeMannequin();
            Assert.Contains("lbl_StartMenu_Title", app.Run("press btn_Options", "click OptionButtons.Clicked_ExitToMainMenu"));
            Assert.Equal(new[] { saved }, Stamps(app));
            Assert.Equal("compsognathusmu", Assert.Single(((Game)Read(app, "SaveRecent.gd")).models).mannequinSlug);
            Assert.True(File.Exists(app.File("Thumbnails/LoadRecentThumb.jpg")));
            Assert.DoesNotContain("(not interactable)", app.Run("show btn_StartMenu_LoadRecent"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>In Level1, Options -> load saved state lists the saves, loads the chosen one (the pose comes
        /// back) and deletes one (its entry and thumbnail go).</summary>
        [Fact]
        public void LoadSavedStateInLevel1BringsThePoseBackAndDeletes()
        {
            using var app = PosedApp();
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveState", "key Escape", "key Escape");
            // A tap on empty space first: the finger that pressed Options lifts, so a joint can be tapped again.
            app.Run("touch 20 700", Pelvis, "swipe btn_AdjustSelectedUniversal 0 60");
            Assert.NotEqual(PoseA, Rotation(app.Run("show pelvis")));
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveState", "key Escape");
            var stamps = Stamps(app);
            Assert.Contains("pnl_LoadState shown", app.Run("click OptionButtons.Clicked_LoadSavedState"));
            Assert.Equal(stamps.Reverse(), Listed(app));

            app.Run("press btn_saved_scene_1", "click OptionButtons.Clicked_LoadStateGo");
            Assert.Equal(PoseA, Rotation(app.Run("show pelvis")));

            app.Run("press btn_Options", "click OptionButtons.Clicked_LoadSavedState", "press btn_saved_scene_0",
                    "click OptionButtons.Clicked_LoadStateDelete");
            Assert.Equal(new[] { stamps[0] }, Stamps(app));
            Assert.False(File.Exists(Thumb(app, stamps[1])));
            Assert.True(File.Exists(Thumb(app, stamps[0])));
            Assert.Equal(new[] { stamps[0] }, Listed(app));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Load Saved in the main menu lists the save that Level1 wrote, with its thumbnail, and loads
        /// it: the pose comes back.</summary>
        [Fact]
        public void LoadSavedFromTheMainMenuBringsThePoseBack()
        {
            using var app = PosedApp();
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveAndExit");
            app.Run("click MenuStart.Button_LoadSaved");
            Assert.Equal(Stamps(app), Listed(app));
            Assert.Contains("btn_animation_0", app.Run("press btn_saved_scene_0", "click MenuLoadSaved.Button_LoadSaved"));
            Assert.Equal(PoseA, Rotation(app.Run("show pelvis")));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>A save in a new launch adds to the saves on disk, though no saved list was opened first.</summary>
        [Fact]
        public void ASaveInANewLaunchKeepsTheEarlierSaves()
        {
            using var app = PosedApp();
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveState", "click OptionButtons.Clicked_SaveAndExit");
            var earlier = Stamps(app);
            app.Session.Start();
            app.StartFreeMannequin();
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveAndExit");
            Assert.Equal(earlier, Stamps(app).Take(2));
            Assert.Equal(3, Stamps(app).Length);
            app.Run("click MenuStart.Button_LoadSaved");
            Assert.Equal(3, Listed(app).Count);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Delete in the main menu's Load Saved removes the chosen save and its thumbnail.</summary>
        [Fact]
        public void DeleteSavedFromTheMainMenu()
        {
            using var app = PosedApp();
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveState", "click OptionButtons.Clicked_SaveAndExit");
            var stamps = Stamps(app);
            app.Run("click MenuStart.Button_LoadSaved", "press btn_saved_scene_0", "click MenuLoadSaved.Button_DeleteSaved");
            Assert.Equal(new[] { stamps[0] }, Stamps(app));
            Assert.False(File.Exists(Thumb(app, stamps[1])));
            Assert.Equal(new[] { stamps[0] }, Listed(app));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Load Recent brings back the scene that Exit to Main Menu left.</summary>
        [Fact]
        public void LoadRecentBringsTheLastSceneBack()
        {
            using var app = PosedApp();
            app.Run("press btn_Options", "click OptionButtons.Clicked_ExitToMainMenu");
            Assert.Contains("btn_animation_0", app.Run("click MenuStart.Button_LoadRecent"));
            Assert.Equal(PoseA, Rotation(app.Run("show pelvis")));
            Assert.False(File.Exists(app.File("SavedGames.gd")));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- rules ----

        /// <summary>A save (and the recent scene) of a downloaded mannequin whose bundle is then deleted is refused
        /// in the main menu with the code's messages.</summary>
        [Fact]
        public void ASaveWhoseMannequinIsNotReadyIsRefused()
        {
            using var app = new App();
            // The player has downloaded the Ankylosaurus package (ID 1) before this launch.
            File.WriteAllText(app.File("PlayerPrefs.txt"), "ankylosaurus4t_version\t2\n");
            File.WriteAllText(app.File("ankylosaurus4t_assetbundle"), "bundle");
            app.Session.Start();
            Assert.Contains("lbl_PackageMenu_Download: \"Ready\"", app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_1"));
            app.Run("click MenuPackage.Button_Go", "press btn_Options", "click OptionButtons.Clicked_SaveAndExit");
            Assert.Equal("ankylosaurus4t", Assert.Single(Assert.Single(Saves(app)).models).mannequinSlug);

            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_1", "click MenuPackage.Button_Delete",
                    "click MenuConfirmDelete.Button_Delete", "key Escape");
            Assert.False(File.Exists(app.File("ankylosaurus4t_assetbundle")));
            var select = app.Run("click MenuStart.Button_LoadSaved", "press btn_saved_scene_0");
            Assert.Contains("lbl_LoadSavedGo: \"Download Required Mannequin To Load\"", select);
            Assert.Contains("(not interactable)", app.Run("show btn_LoadSavedGo"));
            Assert.Contains("lbl_StartMenu_LoadRecent: \"Download Required Mannequins to Load\"",
                            app.Run("key Escape", "click MenuStart.Button_LoadRecent"));
            Assert.Contains("btn_StartMenu_LoadRecent: active", app.Run("show btn_StartMenu_LoadRecent"));   // still in the main menu
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>A mannequin placed by its own start offset (the Mosasaurus, downloaded before this launch) is loaded
        /// where it was saved, not moved by the offset again.</summary>
        [Fact]
        public void ASavedSceneKeepsAnOffsetMannequinWhereItWas()
        {
            using var app = new App();
            File.WriteAllText(app.File("PlayerPrefs.txt"), "mosasaurusmu_version\t2\n");
            File.WriteAllText(app.File("mosasaurusmu_assetbundle"), "bundle");
            app.Session.Start();
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_12", "click MenuPackage.Button_Go");
            string Position() => Regex.Match(app.Run("show model_mosasaurusmu"), @"position (\([^)]*\))").Groups[1].Value;
            Assert.Equal("(-0.15, 0.64, 0.00)", Position());
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveAndExit",
                    "click MenuStart.Button_LoadSaved", "press btn_saved_scene_0", "click MenuLoadSaved.Button_LoadSaved");
            Assert.Equal("(-0.15, 0.64, 0.00)", Position());
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Level1 lists only the saves with the scene's mannequins, the same count in the same order.</summary>
        [Fact]
        public void Level1ListsOnlySavesOfTheSameMannequinsInTheSameOrder()
        {
            using var app = new App();
            // Package 7 is the Compsognathus, 0 the Allosaurus (both built in).
            void Scene(string first, string second)
            {
                app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_" + first);
                if (second != null) app.Run("click MenuPackage.Button_SecondMannequin_Add", "press btn_MannequinPackage_" + second);
                app.Run("click MenuPackage.Button_Go", "press btn_Options");
            }
            foreach (var (a, b) in new[] { ("7", "0"), ("0", "7"), ("7", null), ("0", null) })
            {
                Scene(a, b);
                app.Run("click OptionButtons.Clicked_SaveAndExit");
            }
            Scene("0", "7");
            app.Run("click OptionButtons.Clicked_SaveState", "key Escape", "click OptionButtons.Clicked_LoadSavedState");
            var slugs = Saves(app).Select(g => string.Join(",", g.models.Select(m => m.mannequinSlug))).ToArray();
            Assert.Equal(new[] { "compsognathusmu,allosaurusaw", "allosaurusaw,compsognathusmu", "compsognathusmu", "allosaurusaw",
                                 "allosaurusaw,compsognathusmu" }, slugs);
            // Two buttons: the two Allosaurus + Compsognathus saves (saves made in one second of two sessions share
            // a time stamp, so the buttons are counted, not named).
            Assert.Equal(2, Listed(app).Count);
        }

        /// <summary>Both menus list the saves newest first; deleting one (in Level1, then in the main menu) keeps
        /// the others, their thumbnails and their order.</summary>
        [Fact]
        public void DeletingASaveKeepsTheOthersInOrder()
        {
            using var app = new App();
            app.StartFreeMannequin();
            app.Run("press btn_Options");
            for (int i = 0; i < 3; i++) app.Run("click OptionButtons.Clicked_SaveState", "click OptionButtons.Clicked_SaveSuccessOKBACK");
            var s = Stamps(app);
            Assert.Equal(3, s.Distinct().Count());
            app.Run("click OptionButtons.Clicked_LoadSavedState");
            Assert.Equal(new[] { s[2], s[1], s[0] }, Listed(app));
            app.Run("press btn_saved_scene_1", "click OptionButtons.Clicked_LoadStateDelete");
            Assert.Equal(new[] { s[0], s[2] }, Stamps(app));

            app.Run("key Escape", "click OptionButtons.Clicked_SaveAndExit", "click MenuStart.Button_LoadSaved");
            var t = Stamps(app);
            Assert.Equal(new[] { s[0], s[2], t[2] }, t);
            Assert.Equal(new[] { t[2], s[2], s[0] }, Listed(app));
            app.Run("press btn_saved_scene_1", "click MenuLoadSaved.Button_DeleteSaved");
            Assert.Equal(new[] { s[0], t[2] }, Stamps(app));
            Assert.Equal(new[] { true, false, false, true }, new[] { s[0], s[1], s[2], t[2] }.Select(x => File.Exists(Thumb(app, x))));

            // The remaining buttons still load their own saves.
            Assert.Contains("btn_animation_0", app.Run("press btn_saved_scene_2", "click MenuLoadSaved.Button_LoadSaved"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>The thumbnail is the centre square of the frame, sampled down (or up) to 128 x 128, whatever
        /// the screen's shape.</summary>
        [Theory]
        [InlineData(1280, 720)]
        [InlineData(720, 1280)]
        [InlineData(100, 60)]
        public void ThumbnailIsThe128SquareOfTheFrame(int width, int height)
        {
            using var app = new App();
            app.Run($"screen {width} {height}");
            app.StartFreeMannequin();
            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveState");
            var img = Jpg(Thumb(app, Assert.Single(Stamps(app))));
            Assert.Equal((128, 128), (img.Width, img.Height));
            // The frame is blank in the main camera's clear colour, (0.192, 0.302, 0.475).
            Assert.InRange(img.Data[0], 45, 53);
            Assert.InRange(img.Data[1], 73, 81);
            Assert.InRange(img.Data[2], 117, 125);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
