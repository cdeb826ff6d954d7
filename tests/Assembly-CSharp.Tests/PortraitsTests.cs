/*
 * Checks the character portraits. The constructor wires the large "CharacterReference" portrait,
 * which starts transparent and switches sprite and fades in from the "currentCharacter" variable.
 * A "null" character hides it again. The last test builds the mini portrait and several helpers
 * and checks them against the speaker's name, the story, a parent frame and explicit fade calls.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class PortraitsTests : SceneTest
    {
        readonly Image portrait;

        /// <summary>"ModalUI" and the transparent "CharacterReference" portrait.</summary>
        public PortraitsTests()
        {
            Make("ModalUI");
            var reference = Make("CharacterReference", null, typeof(RectTransform));
            // The portrait stays inactive until its Image, fade and position components are all
            // added.
            reference.SetActive(false);
            portrait = Add<Image>(reference);
            // The portrait starts fully transparent, so the fade-in can be measured from alpha 0.
            portrait.color = new Color(1, 1, 1, 0);
            var fade = Add<FadeIn_pp_img>(reference);
            (fade.holt, fade.lee, fade.fade) = (new Sprite("holt"), new Sprite("lee"), 2f);
            Add<CorrectPositionCharacterReference>(reference);
            reference.SetActive(true);
        }

        [Fact]
        public void AnEnteringCharacterFadesIn()
        {
            // The scale is already (4, 4, 4) before any story command has run.
            Assert.Equal(new Vector3(4, 4, 4), portrait.transform.localScale);
            SetVar("currentCharacter", "Holt");
            Play("@character_in");
            Assert.Equal("holt", portrait.sprite.name);
            // The "@character_in" command swaps the sprite at once and leaves the alpha at 0 until
            // frames run.
            Assert.Equal(0f, portrait.color.a);
            Run(0.1f);
            Assert.InRange(portrait.color.a, 0.05f, 0.95f);
            Run(0.5f);
            Assert.True(portrait.color.a >= 1f);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AnUnknownCharacterKeepsThePortraitAndNullHidesIt()
        {
            // Setting the variable alone, without the command, switches the portrait within a
            // second.
            SetVar("currentCharacter", "Lee");
            Run(1f);
            Assert.Equal("lee", portrait.sprite.name);
            SetVar("currentCharacter", "Nobody");
            Play("@character_in");
            // An unrecognised name leaves the previous sprite in place.
            Assert.Equal("lee", portrait.sprite.name);
            Run(1f);
            // The string "null" hides the portrait by alpha but keeps the last sprite.
            SetVar("currentCharacter", "null");
            Run(0.1f);
            Assert.Equal(0f, portrait.color.a);
            Assert.Equal("lee", portrait.sprite.name);
        }

        [Fact]
        public void ANewCharacterFadesInAfterNullCutAFadeEvenBeforeModalUI()
        {
            // Deactivating "ModalUI" checks that a fade which "null" cut short can still finish
            // for the next character.
            GameObject.Find("ModalUI").SetActive(false);
            SetVar("currentCharacter", "Holt");
            Run(0.1f);
            Assert.Equal("holt", portrait.sprite.name);
            SetVar("currentCharacter", "null");
            Run(0.1f);
            SetVar("currentCharacter", "Lee");
            Run(1f);
            Assert.Equal("lee", portrait.sprite.name);
            Assert.True(portrait.color.a >= 1f);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheMiniPortraitFollowsTheSpeakerAndTheStory()
        {
            var mini = Add<MiniPortraitController>(Make("MiniPortrait"));
            mini.tm = Add<TextMeshProUGUI>(Make("Name"));
            mini.image = Add<Image>(Make("MiniImage"));
            (mini.Holt, mini.Lee, mini.LeeO) = (new Sprite("holt"), new Sprite("lee"), new Sprite("leeOld"));
            var frame = Make("Frame");
            var frameSprite = Add<SpriteRenderer>(frame);
            var picture = Make("Picture", frame);
            Add<SpriteRenderer>(picture);
            // The picture takes its own portrait sprite, and it is hidden when the parent frame's
            // renderer is disabled.
            Add<ParentAnimationRendererController>(picture).portrait = new Sprite("framed");
            var fading = Add<FadePortraits>(Make("Fading", null, typeof(Image)));
            (fading.fade, fading.waitToFade) = (4f, 0f);
            fading.GetComponent<Image>().color = new Color(1, 1, 1, 0);
            var ui = Make("Scaled", null, typeof(RectTransform));
            // The test expects a scale of (4, 4, 4) on this object after the frames run.
            Add<AdjustToScreenResolution>(ui);

            SetVar("G_tellaRio", "vl");
            mini.tm.text = "HOLT";
            Run(0.1f);
            Assert.Equal("holt", mini.image.sprite.name);
            mini.tm.text = "LEE";
            Run(0.1f);
            Assert.Equal("leeOld", mini.image.sprite.name);
            Assert.Equal("framed", picture.GetComponent<SpriteRenderer>().sprite.name);
            frameSprite.enabled = false;
            Run(0.1f);
            Assert.False(picture.GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(new Vector3(4, 4, 4), ui.transform.localScale);

            fading.FadeIn();
            Run(0.4f);
            Assert.True(fading.GetComponent<Image>().color.a >= 1f);
            fading.FadeOut();
            Run(0.4f);
            Assert.True(fading.GetComponent<Image>().color.a <= 0f);
            Assert.Empty(Host.Errors);
        }
    }
}
