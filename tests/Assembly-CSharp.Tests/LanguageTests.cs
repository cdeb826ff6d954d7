/*
 * Covers the components that swap fonts and that lock or close the language dropdown. Title
 * labels, dropdown items and choice labels get the Japanese font by locale or by their own text. A
 * visible solitaire dialogue disables or closes the dropdown. Choosing a language spawns a
 * short-lived script object that saves the settings. Each test builds only the objects it needs,
 * switches locale through ILocalizationManager where needed, runs a few frames, then reads fonts,
 * sizes, interactable flags and children.
 */
using Naninovel;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class LanguageTests : SceneTest
    {
        [Fact]
        public void JapaneseGivesTheTitleButtonsTheJapaneseFontOnce()
        {
            var fonts = Add<UIFontAccordingLanguage>(Make("TitleFonts"));
            var labels = new[] { Add<TextMeshProUGUI>(Make("NewGameLabel")), Add<TextMeshProUGUI>(Make("ContinueLabel")) };
            fonts.Buttons = new[] { labels[0].gameObject, labels[1].gameObject };
            (fonts.df, fonts.japanese, fonts.defaultSize, fonts.japaneseSize) = (new TMP_FontAsset("latin"), new TMP_FontAsset("japanese"), 30, 24);
            Add<FontAdjustmentAccordingLanguage>(Make("FontAdjustment"));
            Run(0.1f);
            Assert.All(labels, l => Assert.Equal("latin", l.font.name));

            Engine.GetService<ILocalizationManager>().SelectLocaleAsync("ja");
            Run(0.1f);
            Assert.All(labels, l => Assert.Equal("japanese", l.font.name));
            // The Japanese size of 24 replaces the default of 30.
            Assert.All(labels, l => Assert.Equal(24f, l.fontSize));
            // A font cleared after the switch stays cleared, which shows the font is applied on
            // the locale change and not every frame.
            labels[0].font = null;
            Run(0.1f);
            Assert.Null(labels[0].font);

            var option = Make("Item Label");
            var optionText = Add<Text>(option);
            // A dropdown item's font follows its own text: Japanese text gets noto, and other text
            // gets the default size of 16.
            var dropdownFont = Add<FontControllerInDropdown>(option);
            (dropdownFont.df, dropdownFont.japanese, dropdownFont.japaneseSize, dropdownFont.defaultSize) = (new Font("arial"), new Font("noto"), 20, 16);
            optionText.text = "日本語";
            Run(0.1f);
            Assert.Equal("noto", optionText.font.name);
            optionText.text = "English";
            Run(0.1f);
            Assert.Equal(16, optionText.fontSize);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// Kanji and kana-only choices get the Japanese font, while English and Hangul text keep
        /// latin. The check is therefore about Japanese script, not about non-Latin text in
        /// general.
        /// </summary>
        [Theory]
        [InlineData("窓を開ける", "japanese")]
        [InlineData("Open the window", "latin")]
        [InlineData("まどをあける", "japanese")]
        [InlineData("창문을 열어", "latin")]
        public void AJapaneseChoiceGetsTheJapaneseFont(string choice, string font)
        {
            var label = Add<TextMeshProUGUI>(Make("ChoiceLabel"));
            label.text = choice;
            label.font = new TMP_FontAsset("latin");
            Add<IfChoiceIsJA>(label.gameObject).japanese = new TMP_FontAsset("japanese");
            Run(0.1f);
            Assert.Equal(font, label.font.name);
        }

        [Fact]
        public void TheLanguageCannotChangeDuringASolitaireDialogue()
        {
            var dropdown = Make("LanguageDropdown", null, typeof(Dropdown));
            Make("Label", dropdown);
            var arrow = Add<Image>(Make("Arrow", dropdown));
            var avoid = Add<AvoidChangingLanguageDuringSolitaire>(dropdown);
            var dialogue = Make("TMProDialogue_pp3");
            // The check runs only when called. While TMProDialogue_pp3 is active, it disables the
            // dropdown and hides its arrow.
            avoid.CheckIfLangChangeShouldBeAvailable();
            Assert.False(dropdown.GetComponent<Dropdown>().interactable);
            Assert.False(arrow.enabled);
            dialogue.SetActive(false);
            avoid.CheckIfLangChangeShouldBeAvailable();
            // With the dialogue inactive, the same check enables the dropdown again.
            Assert.True(dropdown.GetComponent<Dropdown>().interactable);
        }

        /// <summary>
        /// The language dropdown sits four levels under the settings screen, whose last child is
        /// its return button; a fourth child of the dropdown is its open list.
        /// </summary>
        [Fact]
        public void AnOpenDropdownListClosesWhenTheDialogueShows()
        {
            var screen = Make("SettingsScreen");
            var level = screen;
            for (int i = 0; i < 3; i++) level = Make($"Level{i}", level);
            var clicks = 0;
            // The return button is made after the levels, so it is the screen's last child, and
            // clicks counts its presses.
            Make("ReturnButton", screen, typeof(Button)).GetComponent<Button>().onClick.AddListener(() => clicks++);
            var dropdown = Make("LanguageDropdown", level);
            Add<CloseDropdownWhenCancel>(dropdown);
            foreach (var part in new[] { "Label", "Arrow", "Template", "Dropdown List" }) Make(part, dropdown);
            Make("TMProDialogue_pp3", Make("ModalUI"));
            Run(0.3f);
            // The dialogue under ModalUI causes exactly one return press and removes the open
            // Dropdown List, leaving three children.
            Assert.Equal(1, clicks);
            Assert.Equal(3, dropdown.transform.childCount);
        }

        /// <summary>
        /// Choosing a language puts up the language script's prefab for a frame and saves the
        /// settings; the settings screen refreshes the gallery star afterwards.
        /// </summary>
        [Fact]
        public void ALanguageChangeRunsItsScriptForAFrameAndIsSaved()
        {
            var events = Add<EventSystem>(Make("EventSystem"));
            var prefab = Make("PlayScriptLanguageChange");
            prefab.SetActive(false);
            Add<SaveChangeOfLanguage>(prefab);
            var chooser = Add<InstantiatePlayScript>(Make("LanguageDropdown"));
            chooser.go = Host.Prefab(prefab);
            events.SetSelectedGameObject(chooser.gameObject);
            // The clone appears at once and is gone a tenth of a second later. By then the
            // selection is cleared and the host's state manager has counted one settings save.
            chooser.InstantiateScriptLanguage();
            Assert.NotNull(GameObject.Find("PlayScriptLanguageChange(Clone)"));
            Run(0.1f);
            Assert.Null(GameObject.Find("PlayScriptLanguageChange(Clone)"));
            Assert.Null(events.currentSelectedGameObject);
            Assert.Equal(1, ((StateManager)Engine.GetService<IStateManager>()).SettingsSaves);

            var star = Make("CgGalleryLabel");
            var stars = Add<StarIndicatorAccordingLanguage>(star);
            (stars.Star, stars.StarJP) = (Make("Star", star), Make("StarJP", star));
            stars.starActivated = true;
            var settings = Add<CloseDropdownWhenCancel>(Make("Settings"));
            Run(0.1f);
            Engine.GetService<ILocalizationManager>().SelectLocaleAsync("ja");
            // This is called after the locale switch, so the star picks its Japanese variant.
            settings.SetCorrectStarFromSettings();
            Run(0.3f);
            Assert.True(stars.StarJP.activeSelf);
            Assert.Empty(Host.Errors);
        }
    }
}
