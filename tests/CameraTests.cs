// Level1 camera: the swipe buttons, a drag on empty space, a two-finger pinch, and the momentum that
// keeps the last camera move going after the finger lifts.
using System;
using System.Text.RegularExpressions;
using Xunit;
using static Tests.PoseTests;

namespace Tests
{
    public class CameraTests
    {
        const string Camera = "Main Camera";

        static string Fov(App app) => Regex.Match(app.Run("show \"" + Camera + "\""), @"camera fov (\S+)").Groups[1].Value;

        /// <summary>Orbit, pan, zoom, roll and distance by their swipe buttons, the angle by dragging empty
        /// space, and zoom by pinching, each with its hint.</summary>
        [Fact]
        public void E10_EachCameraGestureMovesTheCameraItsOwnWay()
        {
            using var app = new App();
            app.StartFreeMannequin();
            var c0 = Pose(app, Camera);
            Assert.Contains("\"Camera Move Around\\nSwipe Button in any Direction.\"", app.Run("swipe btn_CameraMoveAround 40 0"));
            var c1 = Pose(app, Camera);
            Assert.NotEmpty(Changed(c0.pos, c1.pos));
            Assert.NotEmpty(Changed(c0.rot, c1.rot));
            Assert.Contains("\"Camera Pan\\nSwipe Button in any Direction.\"", app.Run("swipe btn_CameraPan 0 300"));
            var c2 = Pose(app, Camera);
            Assert.True(c2.pos[1] > c1.pos[1]);
            Assert.Equal(c1.rot, c2.rot);
            Assert.Contains("\"Camera Zoom\\nSwipe Button Left or Right.\"", app.Run("swipe btn_CameraZoom 40 0"));
            Assert.True(float.Parse(Fov(app)) < 26.5f);
            Assert.Contains("\"Camera Angle\\nSwipe Button in any Direction.\"", app.Run("drag 1000 600 1100 600"));
            var c3 = Pose(app, Camera);
            Assert.Equal(c2.pos, c3.pos);
            Assert.Equal(new[] { 1 }, Changed(c2.rot, c3.rot));
            Assert.Contains("\"Camera Roll\\nSwipe Button Up or Down.\"", app.Run("swipe btn_CameraRoll 0 40"));
            var c4 = Pose(app, Camera);
            Assert.Equal(new[] { 2 }, Changed(c3.rot, c4.rot));
            Assert.Contains("\"Camera Distance\\nSwipe Button Up or Down.\"", app.Run("swipe btn_CameraDistance 0 40"));
            var c5 = Pose(app, Camera);
            Assert.NotEmpty(Changed(c4.pos, c5.pos));
            Assert.Equal(c4.rot, c5.rot);
            var fov = float.Parse(Fov(app));
            Assert.Contains("\"Camera Zoom\"", app.Run("pinch 100 200"));
            Assert.True(float.Parse(Fov(app)) < fov);
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>After the finger lifts, the last move keeps going and slows to a stop: one 10-pixel move
        /// frame is a delta of 3.14 reference units, so 0.157 degrees of roll, and the momentum frame after
        /// the lift rolls the same again before friction stops it.</summary>
        [Fact]
        public void E10_TheLastMoveCarriesOnAfterTheFingerLifts()
        {
            using var app = new App();
            app.StartFreeMannequin();
            app.Run("swipe btn_CameraRoll 0 10");
            Assert.Contains("rotation (4.72, 123.71, 359.69)", app.Run("show \"" + Camera + "\""));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }

        /// <summary>Orbiting turns the camera about the last selected joint, or about the mannequin's origin when
        /// nothing is selected, so that point stays where it is on the screen; zoom stops at 120 and 0.1.</summary>
        [Fact]
        public void E10_OrbitKeepsTheSelectedJointOrTheOriginInPlaceAndZoomIsBounded()
        {
            using var app = new App();
            app.StartFreeMannequin();
            string Screen(string n) => Regex.Match(app.Run("show " + n), @"screen (\d+ \d+)").Groups[1].Value;
            var origin = Screen("spine0Collider");
            var jaw = Screen("jaw0Collider");
            app.Run("swipe btn_CameraMoveAround 60 30");
            Assert.Equal(origin, Screen("spine0Collider"));
            Assert.NotEqual(jaw, Screen("jaw0Collider"));

            jaw = Screen("jaw0Collider");
            app.Run("touch " + jaw, "swipe btn_CameraMoveAround 60 30");
            Assert.Equal(jaw, Screen("jaw0Collider"));
            Assert.NotEqual(origin, Screen("spine0Collider"));

            app.Run("swipe btn_CameraZoom -1500 0");
            Assert.Equal("120", Fov(app));
            app.Run("swipe btn_CameraZoom 3000 0");
            Assert.Equal("0.1", Fov(app));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
