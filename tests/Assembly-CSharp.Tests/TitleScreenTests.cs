/*
 * Drives SetCurrentTellaRioTitleScreen. It reads the story code and demo flag from the persistent
 * CurrentTellaRioController, turns on the matching button set, title controller and version text,
 * selects that set's New Game button, and writes "G_tellaRio", "G_MainGame" and "G_ppDemo". Build
 * makes six button sets, three stories with and without "Demo", plus credits, the title picture
 * and mega screens, all inactive. It enables CurrentTellaRio before the screen. Other cases cover
 * TitleController, PlayVarneyLakeDemo and the BK endings buttons.
 */
using Naninovel.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class TitleScreenTests : SceneTest
    {
        /// <summary>
        /// Set by Build and read by the cases to check which parts came on.
        /// </summary>
        SetCurrentTellaRioTitleScreen title;
        GameObject credits, uiSprite, mega;
        EventSystem events;

        /// <summary>
        /// The title scene: the persistent "CurrentTellaRio", an EventSystem, "ModalUI" showing the
        /// title screen (tag "titleScreen") with each story's button set, title controller, New
        /// Game button and version text, the credits, the title picture and the mega title screens.
        /// </summary>
        void Build(string cpp, bool demo)
        {
            // Kept inactive until cpp, demo and DDOL are in place.
            var current = Make("CurrentTellaRio");
            current.SetActive(false);
            var controller = Add<CurrentTellaRioController>(current);
            (controller.cpp, controller.demo) = (cpp, demo);
            Add<DDOL>(current);
            events = Add<EventSystem>(Make("EventSystem"));

            var modal = Make("ModalUI");
            var screen = Make("TitleScreen", modal);
            // The tag lets code find the screen as "titleScreen".
            screen.tag = "titleScreen";
            screen.SetActive(false);
            Add<FocusObjectWhenNullFocused>(screen);
            title = Add<SetCurrentTellaRioTitleScreen>(screen);
            foreach (var story in new[] { "VL", "MM66", "BK" })
                foreach (var variant in new[] { "", "Demo" })
                {
                    var buttons = Make($"Buttons{story}{variant}", screen);
                    var newGame = Make($"NewGame{story}{variant}", buttons);
                    Add<Button>(newGame);
                    buttons.SetActive(false);
                    var titleController = Make($"TitleController{story}{variant}", screen);
                    titleController.SetActive(false);
                    // Names are built as prefix + story + variant; every combination must exist as
                    // a field, or GetField returns null and SetValue throws.
                    typeof(SetCurrentTellaRioTitleScreen).GetField($"Buttons{story}{variant}").SetValue(title, buttons);
                    typeof(SetCurrentTellaRioTitleScreen).GetField($"TitleController{story}{variant}").SetValue(title, titleController);
                    typeof(SetCurrentTellaRioTitleScreen).GetField($"NewGame{story}{variant}").SetValue(title, newGame);
                }
            title.VersionText = Make("VersionText", screen);
            title.VersionText_Demo = Make("VersionText_Demo", screen);
            title.BlackPanel = Make("BlackPanel", screen);
            title.VersionText.SetActive(false);
            title.VersionText_Demo.SetActive(false);
            title.BlackPanel.SetActive(false);
            Add<TitleInvisibleControl>(Make("TitleInvisible", screen));

            credits = MakeCredits();
            uiSprite = Make("UISpriteController");
            Add<SpriteRenderer>(uiSprite).enabled = false;
            Add<Animator>(uiSprite);
            mega = Make("MegaTitleScreen");
            var megaController = Add<MegaTitleScreenController>(mega);
            (megaController.vl, megaController.vl_demo, megaController.mm66, megaController.mm66_demo) = (Make("vl", mega), Make("vl_demo", mega), Make("mm66", mega), Make("mm66_demo", mega));
            // Every mega screen starts off, so the one the controller picks is visible.
            foreach (Transform screenChild in mega.transform) screenChild.gameObject.SetActive(false);

            // CurrentTellaRio is enabled before the screen, so the story and demo flag are set
            // when the screen chooses its parts.
            current.SetActive(true);
            screen.SetActive(true);
            Run(0.1f);
        }

        /// <summary>
        /// Reads back a field wired in Build by the same name.
        /// </summary>
        GameObject Part(string name) => (GameObject)typeof(SetCurrentTellaRioTitleScreen).GetField(name).GetValue(title);

        [Fact]
        public void TheTitleShowsTheChosenStory()
        {
            Build("vl", demo: false);
            Assert.Equal("vl", Var("G_tellaRio"));
            Assert.Equal("vl", Var("G_MainGame"));
            Assert.Equal("False", Var("G_ppDemo"));
            Assert.True(Part("ButtonsVL").activeSelf && Part("TitleControllerVL").activeSelf && title.VersionText.activeSelf && title.BlackPanel.activeSelf);
            Assert.False(Part("ButtonsVLDemo").activeSelf || Part("ButtonsMM66").activeSelf || title.VersionText_Demo.activeSelf);
            Assert.Same(Part("NewGameVL"), events.currentSelectedGameObject);
            // For full vl, credits child 1 shows and child 0 stays hidden; mega child 0 (vl)
            // shows.
            Assert.True(credits.transform.GetChild(1).gameObject.activeSelf);
            Assert.False(credits.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(mega.transform.GetChild(0).gameObject.activeSelf);

            var titleController = Add<TitleController>(Make("TitleController"));
            titleController.EditSpace = Make("EditSpace");
            Run(0.1f);
            // TitleController hides EditSpace on its first update.
            Assert.False(titleController.EditSpace.activeSelf);
            // With a null argument the UISpriteController animator's "pulp" is set to 2 and its
            // sprite enabled.
            titleController.ActivateTitleImage(null);
            Assert.Equal(2, uiSprite.GetComponent<Animator>().GetInteger("pulp"));
            Assert.True(uiSprite.GetComponent<SpriteRenderer>().enabled);

            // The pause-menu command clears the EventSystem selection.
            Play("@PauseMenuControlAC");
            Assert.Null(events.currentSelectedGameObject);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheDemoShowsTheDemoSetAndItsButtonPlaysTheDemo()
        {
            Build("vl", demo: true);
            Assert.Equal("True", Var("G_ppDemo"));
            Assert.True(Part("ButtonsVLDemo").activeSelf && Part("TitleControllerVLDemo").activeSelf && title.VersionText_Demo.activeSelf);
            Assert.False(Part("ButtonsVL").activeSelf || title.VersionText.activeSelf);
            Assert.Same(Part("NewGameVLDemo"), events.currentSelectedGameObject);
            // The demo shows mega child 1, vl_demo.
            Assert.True(mega.transform.GetChild(1).gameObject.activeSelf);
            Assert.True(GameObject.Find("CurrentTellaRio").GetComponent<CurrentTellaRioController>().demo);

            // "chapter" is set so the demo button can be seen to clear it.
            SetVar("chapter", "3");
            var demoButton = Part("NewGameVLDemo");
            Add<PlayVarneyLakeDemo>(demoButton);
            demoButton.GetComponent<Button>().onClick.Invoke();
            // The button plays only "VL_DEMO", clears "chapter" and keeps "G_ppDemo" as "True".
            Assert.Equal(new[] { "VL_DEMO" }, Player.PlayedScripts);
            Assert.Null(Var("chapter"));
            Assert.Equal("True", Var("G_ppDemo"));
        }

        [Theory]
        [InlineData("End1EnabledButton", "BK_ENDING1PRE")]
        [InlineData("End2EnabledButton", "BK_ENDING2PRE")]
        public void TheBKEndingsButtonsHideTheTitleMenuAndPlayTheirEnding(string button, string script)
        {
            var menu = Add<TitleMenu>(Make("TitleMenu"));
            var go = Make(button, menu.gameObject);
            Add<Button>(go);
            Add<EndingsBKFromTitle>(go);
            // Each endings button hides its parent TitleMenu and plays its own pre-ending script
            // once.
            go.GetComponent<Button>().onClick.Invoke();
            Assert.False(menu.Visible);
            Assert.Equal(new[] { script }, Player.PlayedScripts);
        }
    }
}
