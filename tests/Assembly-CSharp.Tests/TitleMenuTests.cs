/*
 * Checks two title menus. TitleController_VL shows each minigame entry or its disabled twin from
 * "G_solitaire10" and "G_matchsticks", and relinks button navigation so only the unlocked entry
 * sits between SecretScenes and Exit. TitleContinueButton_pp and TitleScreenNavigationController
 * make Continue interactable only while a game save exists and route navigation around it when
 * there is none. Clicking Continue opens the save/load menu in its last load mode.
 */
using Naninovel;
using Naninovel.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class TitleMenuTests : SceneTest
    {
        /// <summary>
        /// Each entry is a named child with a Button, so its navigation links can be inspected.
        /// </summary>
        static Button Entry(string name, GameObject parent) => Add<Button>(Make(name, parent));

        [Theory]
        [InlineData("True", "False", "Solitaire10")]
        [InlineData("False", "True", "Matchsticks")]
        public void UnlockedEntriesShowAndJoinTheNavigationChain(string solitaire10, string matchsticks, string unlocked)
        {
            var menu = Make("TitleMenuVL");
            // The menu stays inactive while its fields are filled, so TitleController_VL has every
            // reference when it is enabled.
            menu.SetActive(false);
            var vl = Add<TitleController_VL>(menu);
            var secret = Entry("SecretScenes", menu);
            var entries = new System.Collections.Generic.Dictionary<string, Button>();
            foreach (var name in new[] { "Solitaire10", "Solitaire10Disabled", "Matchsticks", "MatchsticksDisabled", "Exit" })
            {
                entries[name] = Entry(name, menu);
                // Field names equal object names; a missing field makes GetField return null and
                // SetValue throw.
                typeof(TitleController_VL).GetField(name).SetValue(vl, entries[name].gameObject);
            }
            vl.SecretScenes = secret.gameObject;
            menu.SetActive(true);
            SetVar("G_solitaire10", solitaire10);
            SetVar("G_matchsticks", matchsticks);
            Run(0.1f);

            // The locked entry is whichever of the two the case did not unlock.
            string locked = unlocked == "Solitaire10" ? "Matchsticks" : "Solitaire10";
            Assert.True(entries[unlocked].gameObject.activeSelf);
            Assert.False(entries[unlocked + "Disabled"].gameObject.activeSelf);
            Assert.False(entries[locked].gameObject.activeSelf);
            Assert.True(entries[locked + "Disabled"].gameObject.activeSelf);
            // Expected chain: SecretScenes down to the unlocked entry, that entry down to Exit,
            // with matching up links; the locked entry is skipped.
            Assert.Same(entries[unlocked], secret.navigation.selectOnDown);
            Assert.Same(secret, entries[unlocked].navigation.selectOnUp);
            Assert.Same(entries["Exit"], entries[unlocked].navigation.selectOnDown);
            Assert.Same(entries[unlocked], entries["Exit"].navigation.selectOnUp);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// The title buttons under "ModalUI": New Game, Continue (with the navigation controller and
        /// the Naninovel Continue button) and Settings, and the save/load menu.
        /// </summary>
        [Fact]
        public void ContinueFollowsTheSavesAndOpensTheSaveLoadMenuInItsLastMode()
        {
            var panel = Make("Buttons", Make("TitleScreen", Make("ModalUI")));
            var newGame = Entry("NewGameButton", panel);
            var settings = Entry("SettingsButton", panel);
            var continueGo = Make("ContinueButton", panel);
            // Continue stays inactive until its components and the menu's state are set, so
            // enable-time code sees them.
            continueGo.SetActive(false);
            var continueButton = Add<Button>(continueGo);
            var navigation = Add<TitleScreenNavigationController>(continueGo);
            (navigation.NewGame, navigation.Continue, navigation.Settings) = (newGame, continueButton, settings);
            Add<TitleContinueButton_pp>(continueGo);
            var saveLoad = Add<SaveLoadMenu>(Make("SaveLoadUI"));
            saveLoad.Visible = false;
            saveLoad.LastLoadMode = SaveLoadUIPresentationMode.QuickLoad;
            continueGo.SetActive(true);
            Run(0.1f);

            // With no save, Continue is not interactable, withoutLoad is set, and New Game and
            // Settings link straight to each other.
            Assert.False(continueButton.interactable);
            Assert.True(navigation.withoutLoad);
            Assert.Same(settings, newGame.navigation.selectOnDown);
            Assert.Same(newGame, settings.navigation.selectOnUp);

            var slots = (SaveSlotManager)Engine.GetService<IStateManager>().GameSlotManager;
            slots.Save("GameSave1");
            // Continue turns interactable right after the save, before any Run, while navigation
            // only relinks on the next update.
            Assert.True(continueButton.interactable);
            Run(0.1f);
            Assert.Same(continueButton, newGame.navigation.selectOnDown);
            Assert.Same(continueButton, settings.navigation.selectOnUp);

            continueButton.onClick.Invoke();
            Assert.True(saveLoad.Visible);
            Assert.Equal(SaveLoadUIPresentationMode.QuickLoad, saveLoad.PresentationMode);

            slots.Delete("GameSave1");
            // Deleting the only save disables Continue again at once.
            Assert.False(continueButton.interactable);
            Assert.Empty(Host.Errors);
        }
    }
}
