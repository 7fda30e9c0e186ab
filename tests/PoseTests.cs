// Level1 posing: loading the mannequins (fresh, two, saved), selecting joints, joint markers, every adjust
// mode on a selection, undo/redo, and whole-body moves, each driven by the commands a user types.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class PoseTests
    {
        // ---- helpers: where an object is on the screen, a tap on it, and its transform as numbers ----

        static string Point(App app, string name) =>
            Regex.Match(app.Run("show \"" + name + "\""), @"screen (\d+ \d+)").Groups[1].Value;

        internal static string Tap(App app, string collider, int taps = 1) =>
            app.Run("touch " + Point(app, collider) + (taps > 1 ? " " + taps : ""));

        /// <summary>position, rotation (Euler) and scale of an object, as `show` prints them.</summary>
        internal static (float[] pos, float[] rot, float[] scale) Pose(App app, string name)
        {
            var m = Regex.Match(app.Run("show \"" + name + "\""), @"position \((.*?)\) rotation \((.*?)\) scale \((.*?)\)");
            Assert.True(m.Success, "no object " + name);
            float[] V(int g) => m.Groups[g].Value.Split(", ").Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            return (V(1), V(2), V(3));
        }

        /// <summary>Indexes of the components that differ (beyond print rounding).</summary>
        static int[] Changed(float[] a, float[] b) => Enumerable.Range(0, 3).Where(i => Math.Abs(a[i] - b[i]) > 0.015f).ToArray();

        static float Distance(float[] a, float[] b) => (float)Math.Sqrt(Enumerable.Range(0, 3).Sum(i => (a[i] - b[i]) * (a[i] - b[i])));

        static void StartAllosaurus(App app) =>
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_0", "click MenuPackage.Button_Go");

        // ---- E1: load the mannequins ----

        /// <summary>Two mannequins (the free Compsognathus and the built-in Allosaurus) stand side by side in
        /// their start pose with the scene's defaults; each carries its own locks, and tapping a joint makes
        /// that mannequin the one being posed.</summary>
        [Fact]
        public void E1_TwoMannequinsLoadInTheirStartPoseWithSceneDefaultsAndTheirOwnLocks()
        {
            using var app = new App();
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_7", "click MenuPackage.Button_SecondMannequin_Add",
                    "press btn_MannequinPackage_0");
            var go = app.Run("click MenuPackage.Button_Go");
            // Both show their first two skins and first five animations; only the free one shows the rest.
            foreach (var n in new[] { "img_skin1_lock_1", "img_animation_lock_4" })
                Assert.Equal(2, Regex.Matches(go, "  " + n + " hidden").Count);
            foreach (var n in new[] { "img_skin1_lock_2", "img_animation_lock_5", "img_animation_lock_29" })
                Assert.Single(Regex.Matches(go, "  " + n + " hidden"));

            var comp = app.Run("show model_compsognathusmu");
            Assert.Contains("position (0.00, 0.00, 1.00) rotation (0.00, 270.00, 0.00)", comp);
            Assert.Contains("animator Comp|IdleA at 0.031 (off)", comp);
            var allo = app.Run("show model_allosaurusaw");
            Assert.Contains("position (0.00, 0.00, -1.00) rotation (0.00, 270.00, 0.00)", allo);
            Assert.Contains("animator idle1 at 0.031 (off)", allo);
            var cam = app.Run("show \"Main Camera\"");
            Assert.Contains("position (-6.39, 1.54, 3.92) rotation (4.72, 123.71, 0.00)", cam);
            Assert.Contains("camera fov 26.5", cam);
            Assert.Contains("image Backgrounds/img_background_pfeiss", app.Run("show img_fullscreenBackgroundImage"));
            Assert.Contains("materials Platforms/crackedearth/mat_platform_crackedearth", app.Run("show platformObj"));
            Assert.Contains("intensity 1.3", app.Run("show light_0"));

            // A tap on an Allosaurus joint selects it there; its locked buttons are the ones now shown.
            var thigh = Pose(app, "D:bjLeftThigh");
            var hip = Pose(app, "left leg0");
            Assert.Contains("lbl_selection_info: \"Selected Left Thigh\"", Tap(app, "D:bjLeftThighCollider"));
            Assert.Contains("img_skin1_lock_2: active", app.Run("show img_skin1_lock_2"));
            Assert.Contains("img_animation_lock_5: active", app.Run("show img_animation_lock_5"));
            app.Run("swipe btn_AdjustSelectedUniversal 40 0");
            Assert.NotEmpty(Changed(thigh.rot, Pose(app, "D:bjLeftThigh").rot));
            Assert.Empty(Changed(hip.rot, Pose(app, "left leg0").rot));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>A saved scene (Options → Save, then Load Saved from the main menu) brings back the bones,
        /// the body, skin, clip and frame, the camera, the light, background, platform and grid.</summary>
        [Fact]
        public void E1_ASavedSceneIsRestoredWhenLoadedFromTheMainMenu()
        {
            using var app = new App();
            app.StartFreeMannequin();
            Tap(app, "pelvisCollider");
            app.Run("swipe btn_AdjustSelectedUniversal 40 0", "press btn_AdjustSelectedAdvancedOptions", "swipe btn_AdjustSelectedScale -40 0",
                    "press btn_ModelSelect", "swipe btn_AdjustSelectedMoveVertical 0 40", "swipe btn_CameraZoom 100 0",
                    "press btn_light_0", "swipe btn_AdjustSelectedAlignedAxis 40 0", "press btn_Deselect", "press btn_grid",
                    "press btn_background", "press btn_bg1_2", "press btn_platform", "press btn_plat1_2", "press btn_skin1_1",
                    "press btn_Animate", "press btn_animation_3", "press btn_Animate");
            string[] shown = { "pelvis", "model_compsognathusmu", "Main Camera", "light_0", "img_fullscreenBackgroundImage", "platformObj", "Body" };
            string Strip(string s) => Regex.Replace(s, @"  screen .*\n", "");
            var before = shown.Select(n => Strip(app.Run("show \"" + n + "\""))).ToArray();
            Assert.DoesNotContain("scale (1.00, 1.00, 1.00)", before[0]);
            Assert.Contains("position (0.00, 0.13, 0.00)", before[1]);
            Assert.Contains("animator Comp|RunGrowl", before[1]);
            Assert.Contains("img_background_space", before[4]);
            Assert.Contains("mat_platform_dirt", before[5]);
            Assert.Contains("mat_comp_mannequin", before[6]);
            Assert.DoesNotContain("(off)", app.Run("show objGrid"));

            app.Run("press btn_Options", "click OptionButtons.Clicked_SaveState", "click OptionButtons.Clicked_ExitToMainMenu");
            app.Run("click MenuStart.Button_LoadSaved", "press btn_saved_scene_0");
            app.Run("click MenuLoadSaved.Button_LoadSaved");
            for (int i = 0; i < shown.Length; i++)
                Assert.Equal(before[i], Strip(app.Run("show \"" + shown[i] + "\"")));
            Assert.DoesNotContain("(off)", app.Run("show objGrid"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- E2: select joints ----

        /// <summary>Tap selects a joint, a second joint is added, a tap on a selected one removes it, the label
        /// names the joint or counts them, and Deselect clears the selection.</summary>
        [Fact]
        public void E2_TapsSelectAddAndRemoveJointsAndDeselectClears()
        {
            using var app = new App();
            app.StartFreeMannequin();
            var one = Tap(app, "pelvisCollider");
            Assert.Contains("lbl_selection_info: \"Selected Pelvis\"", one);
            Assert.Contains("lbl_Adjust_Selected: \"Pelvis\"", one);
            Assert.Contains("btn_Deselect shown", one);
            var two = Tap(app, "neck1Collider");
            Assert.Contains("lbl_selection_info: \"Added Neck 2 to Selection\"", two);
            Assert.Contains("lbl_Adjust_Selected: \"2 Joints\"", two);
            Assert.Contains("[_Color=RGBA(1.000, 1.000, 0.000, 0.500)]", app.Run("show pelvisCollider"));
            var removed = Tap(app, "pelvisCollider");
            Assert.Contains("lbl_selection_info: \"Removed Pelvis from Selection\"", removed);
            Assert.Contains("lbl_Adjust_Selected: \"Neck 2\"", removed);
            Assert.Contains("[_Color=RGBA(0.000, 1.000, 0.000, 0.100)]", app.Run("show pelvisCollider"));

            var cleared = app.Run("press btn_Deselect");
            Assert.Contains("btn_Deselect hidden", cleared);
            Assert.Contains("btn_AdjustSelectedUniversal hidden", cleared);
            Assert.Contains("[_Color=RGBA(0.000, 0.000, 1.000, 0.200)]", app.Run("show neck1Collider"));
            Assert.Contains("lbl_selection_info: \"Selected Pelvis\"", Tap(app, "pelvisCollider"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Groups follow AddBone's group starts: a double tap selects the run of bones from a group
        /// start to the next one (named by the start, or by the start bone's name when it has none), a double
        /// tap on a selected group removes it, a triple tap clears all, and once a selection has been posed a
        /// tap on one of its joints starts a new selection.</summary>
        [Fact]
        public void E2_DoubleTapTogglesTheGroupTripleTapClearsAndAPosedSelectionRestarts()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // neck0 starts "Neck & Head" (neck0-3 and head); "left eye" starts a group of its own, unnamed.
            var neck = Tap(app, "headCollider", 2);
            Assert.Contains("lbl_selection_info: \"Selected Neck & Head\"", neck);
            Assert.Contains("lbl_Adjust_Selected: \"Neck & Head\"", neck);
            foreach (var n in new[] { "neck0", "neck3", "head" })
                Assert.Contains("0.000, 0.500)]", app.Run("show " + n + "Collider"));
            Assert.Contains("0.000, 1.000, 0.000, 0.100)]", app.Run("show \"left eyeCollider\""));
            var eye = Tap(app, "left eyeCollider", 2);
            Assert.Contains("lbl_selection_info: \"Added Left Eye to Selection\"", eye);
            Assert.Contains("lbl_Adjust_Selected: \"6 Joints\"", eye);
            var removed = Tap(app, "neck2Collider", 2);
            Assert.Contains("lbl_selection_info: \"Removed Neck & Head from Selection\"", removed);
            Assert.Contains("lbl_Adjust_Selected: \"Left Eye\"", removed);

            var all = Tap(app, "tail3Collider", 3);
            Assert.Contains("lbl_selection_info: \"Triple Tap - Deselect All\"", all);
            Assert.Contains("btn_Deselect hidden", all);

            // Posing a two-joint selection, then tapping one of its joints: a new selection of that joint.
            Tap(app, "pelvisCollider");
            Tap(app, "rootCollider");
            app.Run("swipe btn_AdjustSelectedUniversal 40 0");
            var restart = Tap(app, "rootCollider");
            Assert.Contains("lbl_selection_info: \"Selected Root\"", restart);
            Assert.Contains("lbl_Adjust_Selected: \"Root\"", restart);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- E3: joint markers ----

        /// <summary>The same player's data folder started again: a fresh launch that reads the saved choices.</summary>
        static string Relaunch(App app, params string[] commands)
        {
            var output = new StringWriter();
            var session = new Host.Session(output);
            session.Start();
            foreach (var c in commands) session.Execute(c);
            return output.ToString();
        }

        const string Blue = "[_Color=RGBA(0.000, 0.000, 1.000, 0.200)] \n", Yellow = "[_Color=RGBA(1.000, 1.000, 0.000, 0.500)] \n",
                     Green = "[_Color=RGBA(0.000, 1.000, 0.000, 0.100)] \n";
        static string Marker(App app, string collider) => Regex.Match(app.Run("show " + collider), @"\[_Color.*\n").Value;

        /// <summary>The joint options toggle the markers of unselected, selected and grouped joints; the colliders
        /// are tinted or hidden at once, and the choices are kept in PlayerPrefs for the next launch.</summary>
        [Fact]
        public void E3_JointMarkerTogglesTintOrHideTheCollidersAndAreKept()
        {
            using var app = new App();
            app.StartFreeMannequin();
            Assert.Equal(Blue, Marker(app, "spine0Collider"));
            Tap(app, "pelvisCollider");
            Assert.Equal(Yellow, Marker(app, "pelvisCollider"));
            Assert.Equal(Green, Marker(app, "spine0Collider"));
            var open = app.Run("press btn_Joint");
            Assert.Contains("pnl_JointOptions shown", open);
            Assert.Contains("image sprite_checkmark", app.Run("show img_MultiSelectionJointToggle"));

            Assert.Contains("\"Hiding Multiple Selection Joints.\"", app.Run("press btn_MultiSelectionJoint"));
            Assert.Equal(Green.Replace("\n", "(off)\n"), Marker(app, "spine0Collider"));
            Assert.Equal(Yellow, Marker(app, "pelvisCollider"));
            Assert.Contains("\"Hiding Selected Joints.\"", app.Run("press btn_SelectedJoint"));
            Assert.Equal(Yellow.Replace("\n", "(off)\n"), Marker(app, "pelvisCollider"));
            Assert.Contains("image sprite_x", app.Run("show img_SelectedJointToggle"));
            Assert.Contains("\"Hiding All Unselected Joints.\"", app.Run("press btn_UnselectedJoint"));
            app.Run("press btn_Deselect");
            Assert.EndsWith("(off)\n", Marker(app, "spine0Collider"));
            var prefs = File.ReadAllText(app.File("PlayerPrefs.txt"));
            foreach (var key in new[] { "showUnselectedJoints", "showSelectedJoints", "showMultiSelectionJoints" })
                Assert.Contains(key + "\t0", prefs);

            var again = Relaunch(app, "click MenuStart.Button_StartNew", "press btn_MannequinPackage_7", "click MenuPackage.Button_Go",
                                 "show spine0Collider", "touch " + Point(app, "pelvisCollider"), "press btn_Joint", "press btn_SelectedJoint", "show pelvisCollider");
            Assert.Contains("spine0Collider: active\n  position (0.00, 0.20, -0.15) rotation (0.00, 270.00, 0.00) scale (1.00, 1.00, 1.00)\n" +
                            "  screen 607 218\n  materials Materials/mat_joint_highlight (off)\n", again);
            Assert.Contains("\"Showing Selected Joints.\"", again);
            Assert.EndsWith(Yellow, again);
            Assert.Contains("showSelectedJoints\t1", File.ReadAllText(app.File("PlayerPrefs.txt")));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
