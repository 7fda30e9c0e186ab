/*
 * Runs one session through App.Run and checks the text each command prints: the start menu, the
 * free Compsognathus package, the Level1 animation list, a tap on the pelvis, a swipe that turns
 * it, and an undo that brings its rotation back.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        /// <summary>The README's example: the grid, the free mannequin started, a joint posed and undone.</summary>
        [Fact]
        public void ReadmeSessionPosesAJointAndUndoesIt()
        {
            using var app = new App();
            var start = app.Run();
            Assert.Contains("lbl_StartMenu_Title: \"Dinosaur Mannequins\"", start);
            Assert.Contains("btn_MannequinPackage_7/Child3/Child0: \"Compsognathus\"", start);
            app.Run("click MenuStart.Button_StartNew");
            Assert.Contains("lbl_PackageMenu_Buy: \"Free\"", app.Run("press btn_MannequinPackage_7"));
            Assert.Contains("btn_animation_0/lbl_animation_0: \"Idle\"", app.Run("click MenuPackage.Button_Go"));
            // The tap point is taken from the collider's printed screen position, so the touch
            // lands wherever the collider is drawn.
            var screen = Regex.Match(app.Run("show pelvisCollider"), @"screen (\d+ \d+)").Groups[1].Value;
            Assert.Contains("lbl_selection_info: \"Selected Pelvis\"", app.Run("touch " + screen));
            Assert.Contains("Pelvis Angle", app.Run("swipe btn_AdjustSelectedUniversal 40 0"));
            Assert.Contains("rotation (0.39, 262.27, 0.51)", app.Run("show pelvis"));
            Assert.Contains("lbl_selection_info: \"Undo: 1 / 2\"", app.Run("press btn_UndoBackwards"));
            // One undo restores the rotation the pelvis had before the swipe.
            Assert.Contains("rotation (0.00, 270.00, 0.00)", app.Run("show pelvis"));
            Assert.Empty(StandIn.Engine.ScriptExceptions);
        }
    }
}
