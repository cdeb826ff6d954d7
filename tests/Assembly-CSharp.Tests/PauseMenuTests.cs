/*
 * Checks how the pause menu adapts to the current story and game state. Build assembles the story
 * controller, the credits and the pause panel with its five buttons. Only the Save button has a
 * SaveTitleMenuController, which points back at the panel. Build activates the panel last and then
 * runs a frame. The tests then flip minigame flags or the demo mode and check three things: which
 * buttons are enabled, how their down and up navigation skips the disabled ones, and the greyed
 * label colour. A separate test checks that the pause menu closes itself when another screen comes
 * on top of "ModalUI".
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class PauseMenuTests : SceneTest
    {
        CurrentTellaRioController current;
        PauseMenuControllerAccordingPP pause;
        SaveTitleMenuController save;

        /// <summary>
        /// "CurrentTellaRio", the "Credits" roll (its Animator off), "ModalUI", and the pause menu
        /// "ButtonsPanelPauseMenu" with Continue, Save, Load, Settings and Title buttons.
        /// </summary>
        void Build(string cpp, bool demo)
        {
            var currentGo = Make("CurrentTellaRio");
            // The controller is kept inactive while cpp and demo are set, so it only starts after
            // both values are in place.
            currentGo.SetActive(false);
            current = Add<CurrentTellaRioController>(currentGo);
            (current.cpp, current.demo) = (cpp, demo);
            currentGo.SetActive(true);
            Add<Animator>(MakeCredits()).enabled = false;
            var modal = Make("ModalUI");
            var panel = Make("ButtonsPanelPauseMenu", modal);
            panel.SetActive(false);
            Add<Image>(panel);
            Add<VerticalLayoutGroup>(panel);
            var sprites = Add<ImageSettingsTwoSpritesAccordingPP>(panel);
            (sprites.mm66, sprites.vl, sprites.bk) = (new Sprite("pause_mm66"), new Sprite("pause_vl"), new Sprite("pause_bk"));
            pause = Add<PauseMenuControllerAccordingPP>(panel);
            (pause.padding_mm66, pause.padding_vl, pause.padding_bk) = (new RectOffset(1, 1, 1, 1), new RectOffset(2, 2, 2, 2), new RectOffset(3, 3, 3, 3));
            (pause.colNormal, pause.colDisabled) = (Color.white, Color.gray);
            // Each button gets its text label as child 0, which is the child the Label helper
            // reads.
            Button Entry(string name)
            {
                var button = Add<Button>(Make(name, panel));
                Add<TextMeshProUGUI>(Make("Label", button.gameObject));
                Add<ButtonChangeAccordingPP>(button.gameObject);
                return button;
            }
            (pause.Continue, pause.Save, pause.Load, pause.Settings, pause.Exit) = (Entry("ContinuePlayButton_Pause"), Entry("SaveButton_Pause"), Entry("LoadButton_Pause"), Entry("SettingsButton_Pause"), Entry("TitleButton_Pause"));
            save = Add<SaveTitleMenuController>(pause.Save.gameObject);
            save.PauseMenuController = panel;
            panel.SetActive(true);
            SetVar("G_tellaRio", cpp);
            SetVar("G_MainGame", cpp);
            // All minigame flags start as "False", so Save starts out enabled. Each test then
            // turns on just the flag it is about.
            foreach (var game in new[] { "solitaireOn", "mountRushmoreOn", "fishingVarneyLakeOn", "diceHopscotchOn", "touretteOn", "solitaire_selection", "solitaireXOn", "matchstickOn", "solitaireVCOn" })
                SetVar(game, "False");
            Run(0.1f);
        }

        /// <summary>
        /// Reads the colour of a button's text label, which is gray when the button is disabled.
        /// </summary>
        Color Label(Button button) => button.transform.GetChild(0).GetComponent<TextMeshProUGUI>().color;

        [Fact]
        public void SaveIsOfferedOnlyOutsideTheMinigames()
        {
            Build("mm66", demo: false);
            Assert.False(save.noSave);
            Assert.True(pause.Save.enabled);
            // With Save enabled, down-navigation runs Continue, Save, Load.
            Assert.Same(pause.Save, pause.Continue.navigation.selectOnDown);
            Assert.Same(pause.Load, pause.Save.navigation.selectOnDown);

            SetVar("solitaireOn", "True");
            Run(0.1f);
            Assert.True(save.noSave);
            Assert.False(pause.Save.enabled);
            Assert.Equal(Color.gray, Label(pause.Save));
            // Once Save is disabled, Continue and Load link to each other directly and skip it.
            Assert.Same(pause.Load, pause.Continue.navigation.selectOnDown);
            Assert.Same(pause.Continue, pause.Load.navigation.selectOnUp);

            Assert.Equal("pause_mm66", pause.GetComponent<Image>().sprite.name);
            Assert.Equal(1, pause.GetComponent<VerticalLayoutGroup>().padding.left);
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData("fishingVarneyLakeOn")]
        [InlineData("solitaireVCOn")]
        public void AnyVLMinigameTurnsSaveOff(string minigame)
        {
            Build("vl", demo: false);
            Assert.True(pause.Save.enabled);
            // In the "vl" story, either of these flags turns Save off and leaves Load on.
            SetVar(minigame, "True");
            Run(0.1f);
            Assert.False(pause.Save.enabled);
            Assert.True(pause.Load.enabled);
        }

        [Fact]
        public void TheDemoOffersNeitherSaveNorLoad()
        {
            Build("vl", demo: true);
            Assert.False(pause.Save.enabled);
            Assert.False(pause.Load.enabled);
            // In the demo, down from Continue skips both Save and Load and goes straight to
            // Settings.
            Assert.Same(pause.Settings, pause.Continue.navigation.selectOnDown);
            Assert.Equal(Color.gray, Label(pause.Load));
        }

        /// <summary>
        /// The pause menu assigns itself to its close button, which closes it a second after
        /// another screen comes on top of "ModalUI"; UIController names the screen on top.
        /// </summary>
        [Fact]
        public void ThePauseMenuClosesWhenAnotherScreenIsOnTop()
        {
            var modal = Make("ModalUI");
            var ui = Add<UIController>(Make("UIController"));
            var menu = Make("PauseUI", modal);
            menu.SetActive(false);
            Add<CanvasGroup>(menu);
            var close = Add<Button>(Make("CloseButton", menu));
            Add<RemoveFromModalUI>(close.gameObject);
            Add<PauseUI_ppAssign>(menu).CloseUIButtonGO = close.gameObject;
            // Counts the close button's clicks, so the test can see whether the menu closed
            // itself.
            int closed = 0;
            close.onClick.AddListener(() => closed++);
            menu.SetActive(true);
            // While PauseUI is the only screen, 1.2 s passes without a single close.
            Run(1.2f);
            Assert.Equal("PauseUI", ui.currentUI);
            Assert.Equal(0, closed);

            var settings = Make("SettingsUI", modal);
            // The test treats the first child of "ModalUI" as the screen on top. Moving SettingsUI
            // there makes it the current screen and triggers the close.
            settings.transform.SetAsFirstSibling();
            Run(0.1f);
            Assert.Equal("SettingsUI", ui.currentUI);
            Assert.True(closed > 0);
        }
    }
}
