/*
 * Checks that menus and the game UI take on the look of the current story. The constructor
 * registers the "vl" story and builds the screens and styled parts, each given one sprite, colour
 * or texture per story. It then sets "G_tellaRio" and runs a frame. The tests check when the look
 * is applied: on a story change, when a screen is brought to the front of "ModalUI", and when the
 * shoulder icons come back. They also check that it is not re-applied on every frame.
 */
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class RestyleTests : SceneTest
    {
        readonly Image frame, handle;
        readonly RawImage loading;
        readonly Button confirm;
        readonly GameObject credits;

        /// <summary>
        /// "CurrentTellaRio", an EventSystem, "ModalUI" showing the title screen, the credits, the
        /// confirmation frame and button, the loading icon and the settings slider handle.
        /// </summary>
        public RestyleTests()
        {
            var current = Make("CurrentTellaRio");
            current.SetActive(false);
            // The story is fixed at "vl" before the controller starts.
            Add<CurrentTellaRioController>(current).cpp = "vl";
            current.SetActive(true);
            Add<EventSystem>(Make("EventSystem"));
            Make("TitleScreen", Make("ModalUI")).tag = "titleScreen";
            credits = MakeCredits();

            frame = Add<Image>(Make("DialoguePanelConfirmation"));
            var frames = Add<ChangeFrameAccordingPP>(frame.gameObject);
            (frames.frame, frames.frame2, frames.frame3) = (new Sprite("frame_mm66"), new Sprite("frame_vl"), new Sprite("frame_bk"));
            confirm = Add<Button>(Make("ConfirmScreenConfirmButton"));
            Add<TextMeshProUGUI>(Make("Label", confirm.gameObject));
            var colours = Add<ButtonChangeAccordingPP>(confirm.gameObject);
            (colours.mm66, colours.vl, colours.bk) = (Color.red, Color.green, Color.blue);
            loading = Add<RawImage>(Make("LoadingIcon"));
            var icons = Add<ChangeLoadingIconAccordingPP>(loading.gameObject);
            (icons.loading_mm66, icons.loading_vl) = (new Texture("loading_mm66"), new Texture("loading_vl"));
            var handleGo = Make("Handle_ChangeColor");
            // The handle starts inactive. Its colour is only expected to change once it is
            // switched on.
            handleGo.SetActive(false);
            handle = Add<Image>(handleGo);
            var handleColours = Add<HandleColorChangeAccordingTellaRio>(handleGo);
            (handleColours.mm66, handleColours.vl, handleColours.bk) = (Color.red, Color.green, Color.blue);
            SetVar("G_tellaRio", "vl");
            Run(0.1f);
        }

        [Fact]
        public void TheMenusTakeTheStorysLookOncePerChange()
        {
            Assert.Equal("frame_vl", frame.sprite.name);
            Assert.Equal(Color.green, confirm.colors.selectedColor);
            // In the "vl" look, credits child 1 is shown and child 0 is hidden.
            Assert.True(credits.transform.GetChild(1).gameObject.activeSelf);
            Assert.False(credits.transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal("loading_vl", loading.texture.name);
            handle.gameObject.SetActive(true);
            Assert.Equal(Color.green, handle.color);

            // The look is applied only when something changes, so a sprite cleared by hand stays
            // null while the story stays the same.
            frame.sprite = null;
            Run(0.1f);
            Assert.Null(frame.sprite);

            SetVar("G_tellaRio", "mm66");
            Run(0.1f);
            Assert.Equal("frame_mm66", frame.sprite.name);
            Assert.Equal("loading_mm66", loading.texture.name);
            // With "mm66", the confirm button's label turns white.
            Assert.Equal(Color.white, confirm.transform.GetChild(0).GetComponent<TextMeshProUGUI>().color);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AScreenBroughtToTheFrontTakesTheLookWithoutCredits()
        {
            // Removing the credits shows that a screen brought to the front still re-applies the
            // look without them.
            Object.Destroy(credits);
            frame.sprite = null;
            Make("SettingsScreen", GameObject.Find("ModalUI")).transform.SetAsFirstSibling();
            Run(0.1f);
            Assert.Equal("frame_vl", frame.sprite.name);
            SetVar("G_tellaRio", "mm66");
            Run(0.1f);
            Assert.Equal("loading_mm66", loading.texture.name);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheGameUITakesTheLookAgainWhenItReturns()
        {
            handle.gameObject.SetActive(true);
            handle.color = Color.black;
            // The shoulder icons take the "vl" sprites vl_8 and vl_9 and re-colour the handle.
            var shoulder = MakeShoulderIcons();
            Run(0.1f);
            Assert.Equal("vl_8", shoulder.Auto.GetComponent<Image>().sprite.name);
            Assert.Equal("vl_9", shoulder.Auto.GetComponent<Naninovel.UI.ControlPanelPlayButtonPP>().spriteLocked.name);
            Assert.Equal(Color.green, handle.color);

            // Black stays black until the shoulder icons are deactivated and shown again.
            handle.color = Color.black;
            Run(0.1f);
            Assert.Equal(Color.black, handle.color);
            shoulder.gameObject.SetActive(false);
            Run(0.1f);
            shoulder.gameObject.SetActive(true);
            Run(0.1f);
            Assert.Equal(Color.green, handle.color);
        }
    }
}
