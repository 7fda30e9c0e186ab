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
        internal static int[] Changed(float[] a, float[] b) => Enumerable.Range(0, 3).Where(i => Math.Abs(a[i] - b[i]) > 0.015f).ToArray();

        static float Distance(float[] a, float[] b) => (float)Math.Sqrt(Enumerable.Range(0, 3).Sum(i => (a[i] - b[i]) * (a[i] - b[i])));

        static void StartAllosaurus(App app) =>
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_0", "click MenuPackage.Button_Go");

        // ---- load the mannequins ----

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
            Assert.DoesNotContain("rotation (0.00, 270.00, 0.00)", before[0]);
            Assert.DoesNotContain("scale (1.00, 1.00, 1.00)", before[0]);
            Assert.DoesNotContain("fov 26.5 ", before[2]);
            Assert.DoesNotContain("intensity 1.3 ", before[3]);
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

        // ---- select joints ----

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

        // ---- joint markers ----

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
            Assert.Matches(@"> show spine0Collider\n(.*\n){3}  materials Materials/mat_joint_highlight \(off\)\n", again);
            Assert.Contains("\"Showing Selected Joints.\"", again);
            Assert.EndsWith(Yellow, again);
            Assert.Contains("showSelectedJoints\t1", File.ReadAllText(app.File("PlayerPrefs.txt")));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- adjust modes on the selection ----

        /// <summary>The universal swipe adjusts by joint type: a free joint turns ("Angle"), a lever joint turns
        /// ("Lever"), a distance joint slides ("Distance"); the button's icon follows the type.</summary>
        [Fact]
        public void E4_UniversalSwipeTurnsFreeAndLeverJointsAndSlidesDistanceJoints()
        {
            using var app = new App();
            StartAllosaurus(app);
            var hips = Pose(app, "D:bjHips");
            var pick = Tap(app, "D:bjHipsCollider");
            Assert.Contains("img_AdjustSelectedUniversal_Distance shown", pick);
            Assert.Contains("\"Pelvis Distance\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedUniversal 0 300"));
            var slid = Pose(app, "D:bjHips");
            Assert.NotEmpty(Changed(hips.pos, slid.pos));
            Assert.Empty(Changed(hips.rot, slid.rot));

            var jaw = Pose(app, "D:bjJaw");
            Assert.Contains("img_AdjustSelectedUniversal_Lever shown", Tap(app, "D:bjJawCollider"));
            Assert.Contains("\"Jaw Lever\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedUniversal 0 40"));
            var levered = Pose(app, "D:bjJaw");
            Assert.NotEmpty(Changed(jaw.rot, levered.rot));
            Assert.Empty(Changed(jaw.pos, levered.pos));

            var thigh = Pose(app, "D:bjLeftThigh");
            Assert.Contains("img_AdjustSelectedUniversal shown", Tap(app, "D:bjLeftThighCollider"));
            Assert.Contains("\"Left Thigh Angle\\nSwipe Button in any Direction.\"", app.Run("swipe btn_AdjustSelectedUniversal 40 40"));
            Assert.Equal(new[] { 0, 1, 2 }, Changed(thigh.rot, Pose(app, "D:bjLeftThigh").rot));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Joint types and axis codes (1 right, 2 up, 3 forward, sign = direction): a lever joint turns
        /// about its own joint axis only, a distance joint slides along its own joint axis only, and each of
        /// the aligned / horizontal / vertical swipes turns a joint about the axis it was registered with.</summary>
        [Fact]
        public void E4_E6_JointsTurnOrSlideAboutTheAxesTheirMannequinRegistered()
        {
            using var app = new App();
            StartAllosaurus(app);
            // Each joint starts turned only by the model's yaw of 270 (its X axis is world Z, Y is up).
            void Expect(string bone, string swipe, int[] rotated, int[] moved)
            {
                var before = Pose(app, bone);
                Tap(app, bone + "Collider");
                app.Run("swipe " + swipe);
                var after = Pose(app, bone);
                Assert.Equal(rotated, Changed(before.rot, after.rot));
                Assert.Equal(moved, Changed(before.pos, after.pos));
            }
            // Lever "Jaw" (3,1,2): joint axis 1, its right: Euler X. Lever "Left Elbow" (3,-2,1): joint axis -2, up: Euler Y.
            Expect("D:bjJaw", "btn_AdjustSelectedUniversal 0 40", new[] { 0 }, new int[0]);
            Expect("D:bjLeftArmLower", "btn_AdjustSelectedUniversal 0 40", new[] { 1 }, new int[0]);
            // Distance "Pelvis" (3,1,2, no joint axis given: the aligned axis 3, forward = world -X);
            // distance "Left Upper Eyelid" (joint axis -2: down = world Y).
            Expect("D:bjHips", "btn_AdjustSelectedUniversal 0 300", new int[0], new[] { 0 });
            Expect("D:bjLeftEyeLidUp", "btn_AdjustSelectedUniversal 0 300", new int[0], new[] { 1 });
            // "Left Thigh" (3,-2,1): aligned 3 (forward: Euler Z); "Left Knee" (3,-2,1): horizontal -2 (down: Euler Y);
            // "Left Ankle" (-3,-2,-1): vertical -1 (left: Euler X).
            Expect("D:bjLeftThigh", "btn_AdjustSelectedAlignedAxis 40 0", new[] { 2 }, new int[0]);
            Expect("D:bjLeftCalf", "btn_AdjustSelectedHorizontalAxis 0 40", new[] { 1 }, new int[0]);
            Expect("D:bjLeftFoot", "btn_AdjustSelectedVerticalAxis 40 0", new[] { 0 }, new int[0]);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Free rotation is offered beside lever and distance joints only, and turns them like free
        /// joints (about the camera's up for a sideways swipe).</summary>
        [Fact]
        public void E5_FreeRotationTurnsLeverAndDistanceJointsLikeFreeOnes()
        {
            using var app = new App();
            StartAllosaurus(app);
            Assert.DoesNotContain("btn_AdjustSelectedFree shown", Tap(app, "D:bjLeftThighCollider"));
            app.Run("press btn_Deselect");
            var hips = Pose(app, "D:bjHips");
            Assert.Contains("btn_AdjustSelectedFree shown", Tap(app, "D:bjHipsCollider"));
            Assert.Contains("\"Pelvis Angle\\nSwipe Button in any Direction.\"", app.Run("swipe btn_AdjustSelectedFree 40 0"));
            var turned = Pose(app, "D:bjHips");
            // Mostly a yaw: the camera's up leans 4.72 degrees from the world's.
            Assert.InRange(Math.Abs(turned.rot[1] - hips.rot[1]), 5f, 20f);
            Assert.InRange(Math.Abs(turned.rot[0] - hips.rot[0]) + Math.Abs(turned.rot[2] - hips.rot[2]), 0.05f, 2f);
            Assert.Empty(Changed(hips.pos, turned.pos));
            Assert.Contains("\"Undo: 1 / 2\"", app.Run("press btn_UndoBackwards"));
            Assert.Empty(Changed(hips.rot, Pose(app, "D:bjHips").rot));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>The three axis swipes turn the selected joint about its aligned, horizontal and vertical
        /// axes, and the turn is shared out over a selection of several joints.</summary>
        [Fact]
        public void E6_AxisSwipesTurnTheSelectionAndShareTheTurnOut()
        {
            using var app = new App();
            app.StartFreeMannequin();
            // Pelvis (-2,-1,-3): aligned = down (Euler Y), horizontal = left (Euler X), vertical = back (Euler Z).
            var pelvis = Pose(app, "pelvis");
            Tap(app, "pelvisCollider");
            Assert.Contains("\"Pelvis Rotation on Aligned Axis\\nSwipe Button Left or Right.\"", app.Run("swipe btn_AdjustSelectedAlignedAxis 40 0"));
            var aligned = Pose(app, "pelvis");
            Assert.Equal(new[] { 1 }, Changed(pelvis.rot, aligned.rot));
            Assert.Contains("\"Pelvis Rotation on Horizontal Axis\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedHorizontalAxis 0 40"));
            var horizontal = Pose(app, "pelvis");
            Assert.Equal(new[] { 0 }, Changed(aligned.rot, horizontal.rot));
            Assert.Contains("\"Pelvis Rotation on Vertical Axis\\nSwipe Button Left or Right.\"", app.Run("swipe btn_AdjustSelectedVerticalAxis 40 0"));
            Assert.Equal(new[] { 2 }, Changed(horizontal.rot, Pose(app, "pelvis").rot));

            // The same swipe with two joints selected turns each by half as much.
            float single = aligned.rot[1] - pelvis.rot[1];
            var spine = Pose(app, "spine1");
            Tap(app, "spine1Collider");
            Tap(app, "spine2Collider");
            Assert.Contains("\"2 Joints Rotation on Aligned Axis\\nSwipe Button Left or Right.\"", app.Run("swipe btn_AdjustSelectedAlignedAxis 40 0"));
            Assert.InRange(Pose(app, "spine1").rot[1] - spine.rot[1], -single / 2 - 0.02f, -single / 2 + 0.02f);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Advanced options (kept in PlayerPrefs) add scale and the three moves; for one swipe a move
        /// goes 1/200 and a scale 1/2000 of what an aligned turn goes in degrees.</summary>
        [Fact]
        public void E7_AdvancedOptionsScaleAndMoveTheJointByTheCodesAmounts()
        {
            using var app = new App();
            app.StartFreeMannequin();
            Tap(app, "pelvisCollider");
            var open = app.Run("press btn_AdjustSelectedAdvancedOptions");
            Assert.Contains("\"Advanced Adjustment - Scale and Position.\"", open);
            foreach (var b in new[] { "btn_AdjustSelectedScale", "btn_AdjustSelectedMoveBoneAligned", "btn_AdjustSelectedMoveBoneHorizontal", "btn_AdjustSelectedMoveBoneVertical" })
                Assert.Contains(b + " shown", open);
            Assert.Contains("showAdvancedLimbOptions\t1", File.ReadAllText(app.File("PlayerPrefs.txt")));

            var p0 = Pose(app, "pelvis");
            Assert.Contains("\"Pelvis Scale\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedScale 200 0"));
            var p1 = Pose(app, "pelvis");
            Assert.Contains("\"Pelvis Horizontal Position\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedMoveBoneHorizontal 200 0"));
            var p2 = Pose(app, "pelvis");
            Assert.Contains("\"Pelvis Aligned Position\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedMoveBoneAligned 200 0"));
            var p3 = Pose(app, "pelvis");
            Assert.Contains("\"Pelvis Vertical Position\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedMoveBoneVertical 0 200"));
            var p4 = Pose(app, "pelvis");
            app.Run("swipe btn_AdjustSelectedAlignedAxis 200 0");
            float degrees = Math.Abs(Pose(app, "pelvis").rot[1] - p4.rot[1]);

            // Pelvis (-2,-1,-3): horizontal moves along its left (world Z), aligned along its down (world Y),
            // vertical along its back (world X).
            Assert.Equal(new[] { 2 }, Changed(p1.pos, p2.pos));
            Assert.Equal(new[] { 1 }, Changed(p2.pos, p3.pos));
            Assert.Equal(new[] { 0 }, Changed(p3.pos, p4.pos));
            Assert.InRange(Distance(p1.pos, p2.pos) * 200, degrees - 1.5f, degrees + 1.5f);
            Assert.InRange(Distance(p2.pos, p3.pos) * 200, degrees - 1.5f, degrees + 1.5f);
            Assert.InRange((p1.scale[0] - p0.scale[0]) * 2000, degrees - 10f, degrees + 10f);

            var close = app.Run("press btn_AdjustSelectedAdvancedOptions");
            Assert.Contains("btn_AdjustSelectedScale hidden", close);
            Assert.Contains("showAdvancedLimbOptions\t0", File.ReadAllText(app.File("PlayerPrefs.txt")));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- undo and redo ----

        /// <summary>Undo steps back through the edits and redo steps forward again, with "Undo: i / n" and the
        /// buttons shown only while there is somewhere to go.</summary>
        [Fact]
        public void E8_UndoAndRedoWalkThroughTheEdits()
        {
            using var app = new App();
            app.StartFreeMannequin();
            var start = Pose(app, "jaw0");
            Tap(app, "jaw0Collider");
            app.Run("swipe btn_AdjustSelectedUniversal 0 40");
            var lever = Pose(app, "jaw0");
            app.Run("swipe btn_AdjustSelectedFree 40 0");
            var free = Pose(app, "jaw0");

            var back = app.Run("press btn_UndoBackwards");
            Assert.Contains("lbl_selection_info: \"Undo: 2 / 3\"", back);
            Assert.Contains("btn_UndoForwards shown", back);
            Assert.Equal(lever.rot, Pose(app, "jaw0").rot);
            back = app.Run("press btn_UndoBackwards");
            Assert.Contains("lbl_selection_info: \"Undo: 1 / 3\"", back);
            Assert.Contains("btn_UndoBackwards hidden", back);
            Assert.Equal(start.rot, Pose(app, "jaw0").rot);

            Assert.Contains("lbl_selection_info: \"Undo: 2 / 3\"", app.Run("press btn_UndoForwards"));
            var forward = app.Run("press btn_UndoForwards");
            Assert.Contains("lbl_selection_info: \"Undo: 3 / 3\"", forward);
            Assert.Contains("btn_UndoForwards hidden", forward);
            Assert.Equal(free.rot, Pose(app, "jaw0").rot);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>The ring has 10 slots, two per edit: after six edits undo reaches back four of them (the
        /// display counts five states) and redo comes all the way forward again.</summary>
        [Fact]
        public void E8_TheUndoRingKeepsTheLastFourEditsOfSix()
        {
            using var app = new App();
            app.StartFreeMannequin();
            Tap(app, "pelvisCollider");
            var after = new float[7][];
            after[0] = Pose(app, "pelvis").rot;
            for (int i = 1; i <= 6; i++)
            {
                app.Run("swipe btn_AdjustSelectedAlignedAxis 20 0");
                after[i] = Pose(app, "pelvis").rot;
            }
            for (int i = 4; i >= 1; i--)
            {
                var back = app.Run("press btn_UndoBackwards");
                Assert.Contains("lbl_selection_info: \"Undo: " + i + " / 5\"", back);
                Assert.Equal(i == 1, back.Contains("btn_UndoBackwards hidden"));
                Assert.Equal(after[i + 1], Pose(app, "pelvis").rot);
            }
            for (int i = 2; i <= 5; i++)
            {
                var forward = app.Run("press btn_UndoForwards");
                Assert.Contains("lbl_selection_info: \"Undo: " + i + " / 5\"", forward);
                Assert.Equal(i == 5, forward.Contains("btn_UndoForwards hidden"));
                Assert.Equal(after[i + 1], Pose(app, "pelvis").rot);
            }
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- the whole body ----

        /// <summary>With the body selected the swipes move it about and up, roll, tip and turn it and scale it,
        /// Flip mirrors it; the swipes can be undone, the flip cannot.</summary>
        [Fact]
        public void E9_BodySwipesMoveTurnScaleAndFlipTheMannequin()
        {
            const string body = "model_compsognathusmu";
            using var app = new App();
            app.StartFreeMannequin();
            var select = app.Run("press btn_ModelSelect");
            Assert.Contains("lbl_selection_info: \"Selected: Body\"", select);
            Assert.Contains("lbl_Adjust_Selected: \"Body\"", select);
            Assert.Contains("btn_AdjustSelectedFlip shown", select);

            var p0 = Pose(app, body);
            Assert.Contains("\"Move Body Around\\nSwipe Button in any Direction.\"", app.Run("swipe btn_AdjustSelectedUniversal 40 0"));
            var p1 = Pose(app, body);
            Assert.Equal(new[] { 0, 2 }, Changed(p0.pos, p1.pos));
            Assert.Contains("\"Body Height\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedMoveVertical 0 40"));
            var p2 = Pose(app, body);
            Assert.Equal(new[] { 1 }, Changed(p1.pos, p2.pos));
            Assert.True(p2.pos[1] > p1.pos[1]);
            Assert.Contains("\"Do a Barrel Roll\\nSwipe Button Left or Right.\"", app.Run("swipe btn_AdjustSelectedAlignedAxis 40 0"));
            var p3 = Pose(app, body);
            Assert.NotEmpty(Changed(p2.rot, p3.rot));
            Assert.Contains("\"Roll Forwards or Backwards\\nSwipe Button Up or Down.\"", app.Run("swipe btn_AdjustSelectedHorizontalAxis 0 40"));
            var p4 = Pose(app, body);
            Assert.NotEmpty(Changed(p3.rot, p4.rot));
            Assert.Contains("\"Turn Body On Platform\\nSwipe Button Left or Right.\"", app.Run("swipe btn_AdjustSelectedVerticalAxis 40 0"));
            var p5 = Pose(app, body);
            Assert.NotEmpty(Changed(p4.rot, p5.rot));
            Assert.Contains("\"Scale Body Size\\nSwipe Button Left or Right.\"", app.Run("swipe btn_AdjustSelectedScale -40 0"));
            var p6 = Pose(app, body);
            Assert.True(p6.scale[0] < 1f && p6.scale[0] == p6.scale[1] && p6.scale[1] == p6.scale[2]);
            Assert.Contains("\"Flip Mannequin\"", app.Run("press btn_AdjustSelectedFlip"));
            var flipped = Pose(app, body);
            Assert.Equal(-p6.scale[0], flipped.scale[0]);

            // Undo takes back the scale swipe (the flip with it) and then the turn, not the flip alone.
            app.Run("press btn_UndoBackwards");
            Assert.Equal(p5.scale, Pose(app, body).scale);
            app.Run("press btn_UndoBackwards");
            var undone = Pose(app, body);
            Assert.Equal(p4.rot, undone.rot);
            Assert.Equal(p4.pos, undone.pos);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        // ---- the lock rule of this edition ----

        /// <summary>Edition type 5 (per-mannequin full purchase, subscription, rewarded coins): a mannequin is
        /// fully unlocked by its own full purchase, by the subscription, or by its free flag (Compsognathus);
        /// otherwise (another mannequin's purchase included) only its first 2 skins and 5 animations are open.</summary>
        [Theory]
        [InlineData(0, null, 0, false)]
        [InlineData(0, "MenuPurchase.PurchaseMenuMannequinFull", 0, true)]
        [InlineData(0, "MenuPurchase.PurchaseMenuSubscribe", 0, true)]
        [InlineData(0, "MenuPurchase.PurchaseMenuMannequinFull", 21, false)]
        [InlineData(21, "MenuPurchase.PurchaseMenuMannequinFull", 21, true)]
        [InlineData(7, null, 7, true)]
        public void LockRule_FullUnlockComesFromTheOwnPurchaseTheSubscriptionOrTheFreeFlag(int buyFor, string product, int start, bool full)
        {
            using var app = new App();
            app.Run("click MenuStart.Button_StartNew", "press btn_MannequinPackage_" + buyFor);
            if (product != null)
            {
                app.Run("click MenuPackage.Button_Buy", "click " + product);
                StandIn.StoreStandIn.ApproveNextPurchase();
                app.Run("click MenuPurchase.PurchaseMenuBuy");
            }
            app.Run("press btn_MannequinPackage_" + start);
            var go = app.Run("click MenuPackage.Button_Go");
            Assert.Contains("img_skin1_lock_1 hidden", go);
            Assert.Contains("img_animation_lock_4 hidden", go);
            Assert.Equal(full, go.Contains("img_skin1_lock_2 hidden"));
            Assert.Equal(full, go.Contains("img_animation_lock_5 hidden"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
