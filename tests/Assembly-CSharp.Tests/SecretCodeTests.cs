/*
 * Checks that a directional code entered through the keyboard, the gamepad d-pad or the left stick
 * starts a story script once, and that a wrong sequence starts nothing. The constructor builds an
 * object holding PlayScript, which names "SecretScenes", and LCBCode, which holds a three-step
 * code. Every press is followed by one host frame.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class SecretCodeTests : SceneTest
    {
        public SecretCodeTests()
        {
            var secret = Make("SecretCode");
            // The object is kept inactive while its components are added, so scriptName and the
            // code are set before Awake runs.
            secret.SetActive(false);
            Add<PlayScript>(secret).scriptName = "SecretScenes";
            var code = Add<LCBCode>(secret);
            (code.secretCode, code.codeLength) = ("up,up,down", 3);
            secret.SetActive(true);
            // Gives the components a tenth of a second to start before any test presses a key.
            Run(0.1f);
        }

        static void Press(string path, float x, float y)
        {
            InputSystem.Press(path, new Vector2(x, y));
            // One frame per press, so each direction arrives as its own input step.
            Host.Frame();
        }

        [Fact]
        public void TheCodePlaysTheSecretScriptOnce()
        {
            Press("<Keyboard>/upArrow", 0, 1);
            // A diagonal d-pad press comes between the two ups, yet the test expects the code
            // still to match.
            Press("<Gamepad>/dpad", 0.7f, 0.7f);
            Press("<Gamepad>/leftStick", 0, 1);
            Press("<Keyboard>/downArrow", 0, -1);
            Run(0.2f);
            Assert.Equal(new[] { "SecretScenes" }, Player.PlayedScripts);
            // Entering up, down a second time must not start the script again, so PlayedScripts
            // keeps a single entry.
            Press("<Keyboard>/upArrow", 0, 1);
            Press("<Keyboard>/downArrow", 0, -1);
            Run(0.2f);
            Assert.Single(Player.PlayedScripts);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AWrongSequencePlaysNothing()
        {
            Press("<Keyboard>/upArrow", 0, 1);
            Press("<Keyboard>/downArrow", 0, -1);
            Press("<Keyboard>/upArrow", 0, 1);
            // Up, down, up, right never contains up, up, down, so nothing plays.
            Press("<Keyboard>/rightArrow", 1, 0);
            Run(0.2f);
            Assert.Empty(Player.PlayedScripts);
        }
    }
}
