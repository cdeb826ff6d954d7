using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class BackAndFocusTests : SceneTest
    {
        readonly EventSystem events;
        readonly GameObject modal;

        public BackAndFocusTests()
        {
            events = Add<EventSystem>(Make("EventSystem"));
            modal = Make("ModalUI");
        }

        [Theory]
        [InlineData("settingsScreen", "ReturnButtonSettings")]
        [InlineData("logScreen", "LogCloseButton")]
        [InlineData("pauseScreen", "ContinuePlayButton_Pause")]
        [InlineData("confirmScreen", "ConfirmScreenCancelButton")]
        [InlineData("saveLoadScreen", "ReturnButtonSL")]
        [InlineData("galleryScreen", "ReturnButtonGallery")]
        [InlineData("upcomingScreen", "ReturnButtonUpcomingTitles")]
        [InlineData("secretScenes", "ReturnButtonEndingGallery")]
        [InlineData("upcomingScreenVL", "ReturnButtonUpcomingTitlesVL")]
        [InlineData("upcomingScreenBK", "ReturnButtonUpcomingTitlesBK")]
        public void CancelPressesTheReturnButtonOfTheScreenOnTopOncePerFifthOfASecond(string tag, string returnButton)
        {
            // The tag on the screen under "ModalUI" decides which return button Cancel presses.
            Make("Screen", modal).tag = tag;
            int clicks = 0;
            Add<Button>(Make(returnButton)).onClick.AddListener(() => clicks++);
            var cancel = Add<CancelController>(Make("CancelController"));
            cancel.Cancel();
            Assert.Equal(1, clicks);
            // After 0.1 s the second Cancel is ignored, and after 0.25 s the third one goes
            // through. The lockout therefore ends between the two times.
            Run(0.1f);
            cancel.Cancel();
            Assert.Equal(1, clicks);
            Run(0.15f);
            cancel.Cancel();
            Assert.Equal(2, clicks);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void CancelOnTheTitleScreenPressesNothing()
        {
            Make("Screen", modal).tag = "titleScreen";
            int clicks = 0;
            Add<Button>(Make("ReturnButtonSettings")).onClick.AddListener(() => clicks++);
            // The title screen maps to no return button, so the button that is present is left
            // alone.
            Add<CancelController>(Make("CancelController")).Cancel();
            Assert.Equal(0, clicks);
        }

        /// <summary>
        /// A choice list ("ButtonList_pp") shown on "ModalUI" with "FocusChoice" watching the right
        /// stick, while the confirmation screen's button holds the focus.
        /// </summary>
        [Fact]
        public void TheRightStickMovesFocusFromAMenuButtonToTheFirstChoice()
        {
            var list = Make("ButtonList_pp", modal);
            var choice = Make("Choice1", Make("Content", list));
            Add<Button>(choice);
            var focus = Add<FocusChoiceController>(Make("FocusChoice"));
            Add<SetModalInFocusChoice>(Make("ChoiceHandler"));
            var confirm = Make("ConfirmScreenConfirmButton");
            // The run lets FocusChoice find "ModalUI" as its go before the stick is pressed.
            Run(0.1f);
            Assert.Same(modal, focus.go);
            events.SetSelectedGameObject(confirm);
            // The press starts on a menu button, not on a choice. The focus must still land on the
            // first button under "ButtonList_pp/Content".
            InputSystem.Press("<Gamepad>/rightStick", new Vector2(1, 0));
            Run(0.2f);
            Assert.Same(choice, events.currentSelectedGameObject);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheChoiceFocusLetsGoOfTheStickWhenDestroyed()
        {
            var handler = Make("ChoiceHandler", modal);
            Add<focusChoice>(handler);
            var choice = Make("Choice1", Make("ButtonList", handler));
            Run(0.1f);
            InputSystem.Press("<Gamepad>/rightStick", new Vector2(1, 0));
            // No frame runs between the press and this check, so focus moves during the press
            // itself.
            Assert.Same(choice, events.currentSelectedGameObject);
            events.SetSelectedGameObject(null);
            // Destroy takes effect at the end of a frame, so a run has to come before the second
            // press.
            Object.Destroy(handler);
            Run(0.1f);
            InputSystem.Press("<Gamepad>/rightStick", new Vector2(1, 0));
            Assert.Null(events.currentSelectedGameObject);
        }

        [Fact]
        public void FocusReturnsWhereTheMenusPutIt()
        {
            var screen = Make("SettingsUI", modal);
            var fallback = Make("MessageSpeedSlider");
            Add<FocusObjectWhenNullFocused>(screen).go = fallback;
            var returnSettings = Add<SetFocusObject>(Make("ReturnButtonSettings"));
            var returnSL = Add<SetFocusObject>(Make("ReturnButtonSL"));
            var fromVariable = Add<SetSettingsFromVariable>(Make("SettingsOpener"));
            Run(0.1f);
            // With nothing selected, the screen's FocusObjectWhenNullFocused picks the fallback.
            Assert.Same(fallback, events.currentSelectedGameObject);

            fromVariable.SetVariableSettingsFrom("game");
            fromVariable.SetVariableSLFrom("title");
            Assert.Equal("game", returnSettings.settingsFrom);
            Assert.Equal("title", returnSL.SLFrom);
            // The focus target is found by its object name.
            returnSettings.SelectFocusObject("ReturnButtonSL");
            Assert.Same(returnSL.gameObject, events.currentSelectedGameObject);
            returnSettings.SelectFocusObjectSettings();
            // At 0.05 s the focus is unchanged. By 0.15 s it has been cleared and the fallback has
            // taken it, so the delay falls between those two times.
            Run(0.05f);
            Assert.Same(returnSL.gameObject, events.currentSelectedGameObject);
            Run(0.1f);
            Assert.Same(fallback, events.currentSelectedGameObject);

            int blockerClicks = 0;
            Add<Button>(Make("Blocker")).onClick.AddListener(() => blockerClicks++);
            // RemoveBlockerIfAny clicks the "Blocker" button exactly once.
            Add<RemoveBlockerIfAnyExists>(Make("BlockerRemover")).RemoveBlockerIfAny();
            Assert.Equal(1, blockerClicks);
        }

        [Fact]
        public void ButtonLabelsFollowPointerSelectionAndTheCursorFollowsTheDevice()
        {
            var button = Make("NewGameButton", null, typeof(Button));
            var label = Add<TextMeshProUGUI>(Make("Label", button));
            var ui = Add<buttonUIpp>(button);
            (ui.textNormal, ui.textSelected) = (Color.white, Color.red);
            Add<ChangeColorTitleScreenVL>(button);
            Add<CursorController>(Make("Cursor"));
            Run(0.1f);
            ((IPointerDownHandler)ui).OnPointerDown(new PointerEventData(events));
            Assert.Equal(Color.red, label.color);
            ((IPointerUpHandler)ui).OnPointerUp(new PointerEventData(events));
            Assert.Equal(Color.white, label.color);
            events.SetSelectedGameObject(button);
            Run(0.1f);
            // Black is neither textNormal nor textSelected, so the colour for a selected button
            // comes from the button's other script.
            Assert.Equal(Color.black, label.color);

            Gamepad.current = new Gamepad();
            // The cursor follows Gamepad.current. A connected pad hides and locks the cursor, and
            // a missing pad shows it again.
            Run(1f);
            Assert.False(Cursor.visible);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Gamepad.current = null;
            Run(1f);
            Assert.True(Cursor.visible);

            var settings = Make("TextPanelSettings");
            var colours = Add<ButtonColorWhenSelected>(Make("SettingsTabs"));
            (colours.buttonInit, colours.buttonInit2) = (Add<Toggle>(Make("TextTab")), Add<Toggle>(Make("SoundTab")));
            (colours.color, colours.color2) = (Color.green, Color.gray);
            Run(0.1f);
            // Each tab's normal colour is taken from its own field: color for buttonInit and
            // color2 for buttonInit2.
            Assert.Equal(Color.green, colours.buttonInit.colors.normalColor);
            Assert.Equal(Color.gray, colours.buttonInit2.colors.normalColor);
            Assert.Empty(Host.Errors);
        }
    }
}
