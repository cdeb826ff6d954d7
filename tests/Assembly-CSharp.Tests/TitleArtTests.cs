/*
 * Covers title-screen pieces driven by per-frame polling. AnimateCaratula triggers its animator
 * and shows the Japanese name sprite after the title art appears. BadgeController enters about two
 * seconds after the title menu shows under ModalUI. AudioController_pp picks the title track from
 * CurrentTellaRioController.cpp on "AudioControllerTitle", or plays a given clip otherwise. Two
 * layout helpers zero a rect's anchored position and scale the save and load titles.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class TitleArtTests : SceneTest
    {
        [Fact]
        public void TheJapaneseNameArtFollowsTheTitleArt()
        {
            // With the "ja" locale selected, AnimateCaratula toggles NameJa rather than Name.
            Engine.GetService<ILocalizationManager>().SelectLocaleAsync("ja");
            var art = Make("Caratula");
            var artSprite = Add<SpriteRenderer>(art);
            artSprite.enabled = false;
            var animator = Add<Animator>(art);
            Add<AnimateCaratula>(art);
            var name = Add<SpriteRenderer>(Make("Name", art));
            var nameJa = Add<SpriteRenderer>(Make("NameJa", art));
            name.enabled = nameJa.enabled = false;
            // While the art sprite is disabled the component fires "desanim".
            Run(0.1f);
            Assert.Contains("desanim", animator.Triggers);

            artSprite.enabled = true;
            Run(0.1f);
            Assert.Contains("anim", animator.Triggers);
            // NameJa is still off 0.1 s after the art shows and on after a further 0.15 s; Name
            // stays off throughout.
            Assert.False(nameJa.enabled);
            Run(0.15f);
            Assert.True(nameJa.enabled);
            Assert.False(name.enabled);
            // Hiding the art again turns NameJa off within 0.05 s.
            artSprite.enabled = false;
            Run(0.05f);
            Assert.False(nameJa.enabled);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// "Badge" with the title menu under "ModalUI" and the upcoming and ending menus elsewhere,
        /// each telling the badge of itself; "CharacterReference" hears of the title menu too.
        /// </summary>
        [Fact]
        public void TheBadgeEntersTwoSecondsAfterTheTitleMenuShows()
        {
            var holder = Make("BadgeHolder");
            var badge = Make("Badge", holder);
            Add<SpriteRenderer>(badge);
            var animator = Add<Animator>(badge);
            Add<BadgeController>(badge);
            // Adding BadgeController places its holder at x = -0.2, compared to three decimal
            // places.
            Assert.Equal(-0.2f, holder.transform.position.x, 3);
            var reference = Make("CharacterReference");
            Add<Image>(reference);
            Add<FadeIn_pp_img>(reference);
            var modal = Make("ModalUI");
            var title = Make("TitleMenu", modal);
            Add<setTitleGo>(title);
            var elsewhere = Make("Menus");
            Add<setUpcomingGo>(Make("UpcomingMenu", elsewhere));
            Add<setEndingGo>(Make("EndingMenu", elsewhere));
            SetVar("currentCharacter", "null");
            // At 1.9 s the badge has not entered and by 2.1 s it has, which puts the delay at
            // about two seconds.
            Run(1.9f);
            Assert.False(animator.GetBool("enter"));
            Run(0.2f);
            Assert.True(animator.GetBool("enter"));

            // Moving the title menu out of ModalUI counts as it no longer showing, and "enter"
            // goes back to false.
            title.transform.SetParent(elsewhere.transform);
            Run(0.1f);
            Assert.False(animator.GetBool("enter"));
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData("bk")]
        [InlineData("vl")]
        public void TheTitleMusicFollowsTheStory(string cpp)
        {
            var current = Make("CurrentTellaRio");
            current.SetActive(false);
            // cpp is set while the object is inactive, so the controller already has it when
            // enabled.
            Add<CurrentTellaRioController>(current).cpp = cpp;
            current.SetActive(true);
            var music = Make("AudioControllerTitle");
            var source = Add<AudioSource>(music);
            var controller = Add<AudioController_pp>(music);
            (controller.mm66, controller.vl, controller.bk) = (new AudioClip("mm66"), new AudioClip("vl"), new AudioClip("bk"));
            Run(0.1f);
            // The chosen clip is the field whose clip name matches cpp.
            Assert.Equal(cpp, source.clip.name);

            // On the title controller a given clip is not played directly. Nothing plays by 1.7 s,
            // and by 1.9 s the story's track has played once.
            controller.PlayMusic(new AudioClip("chapter"));
            Run(1.6f);
            Assert.Empty(source.PlayedClips);
            Run(0.2f);
            Assert.Equal(cpp, Assert.Single(source.PlayedClips).name);
            // StopMusic stops the source immediately, without a Run.
            controller.StopMusic();
            Assert.False(source.isPlaying);
        }

        [Fact]
        public void InGameMusicPlaysTheClipItIsGivenAndTheTitleArtIsScaledAndPlaced()
        {
            // Under the in-game name the same component plays the clip it is given, within 0.7 s.
            var music = Make("AudioController");
            var source = Add<AudioSource>(music);
            var controller = Add<AudioController_pp>(music);
            var content = Make("Content_Main", null, typeof(RectTransform));
            // The (5,5) offset lets the check show that CorrectRect zeroed it on the first update.
            Add<CorrectRect>(content);
            ((RectTransform)content.transform).anchoredPosition = new Vector2(5, 5);
            Add<UISpriteController>(Make("UISpriteController"));
            var titles = Add<hideTitleWithScale>(Make("SaveLoadTitles"));
            titles.SaveTitle = Make("SaveTitle", null, typeof(RectTransform));
            titles.LoadTitle = Make("LoadTitle", null, typeof(RectTransform));
            Run(0.1f);
            Assert.Equal(Vector2.zero, ((RectTransform)content.transform).anchoredPosition);

            controller.PlayMusic(new AudioClip("chapter"));
            Run(0.7f);
            Assert.Equal("chapter", Assert.Single(source.PlayedClips).name);

            // Each hide call scales one title to zero and the other to one.
            titles.hideSaveShowLoad();
            Assert.Equal(Vector3.zero, titles.SaveTitle.transform.localScale);
            Assert.Equal(Vector3.one, titles.LoadTitle.transform.localScale);
            titles.hideLoadShowSave();
            Assert.Equal(Vector3.zero, titles.LoadTitle.transform.localScale);
        }
    }
}
