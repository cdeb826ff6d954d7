/*
 * Checks how the scene's animated pictures and props respond to story variables and commands. Gif
 * makes a tagged SpriteRenderer; "gifs" is the tag for the pictures that loading clears.
 * UpdateAnimAfterLoading reads the "animation" variable: it hides and clears the "gifs" pictures,
 * then shows the picture it names. The other tests cover fading pictures, the Fade panel with and
 * without a delay, and props whose Animator parameters follow their own story variables.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class SceneAnimationTests : SceneTest
    {
        /// <summary>
        /// Makes a named object with the given tag and a SpriteRenderer, and returns the renderer.
        /// </summary>
        static SpriteRenderer Gif(string name, string tag = "gifs")
        {
            var go = Make(name);
            go.tag = tag;
            return Add<SpriteRenderer>(go);
        }

        /// <summary>
        /// Two animated pictures tagged "gifs", the time-based choice bar (with its fill as child 0)
        /// fading in through FadeIn_pp, and the loader that restores them after a game is loaded.
        /// </summary>
        [Fact]
        public void LoadingAGameBringsBackTheStorysAnimation()
        {
            var gifs = new[] { Gif("gif_1"), Gif("gif_2") };
            var bar = Gif("timeBasedChoiceBar");
            bar.color = new Color(1, 1, 1, 0);
            Add<Animator>(bar.gameObject);
            // The fade of 4 takes the bar from alpha 0 to full within the 0.4 s run below.
            Add<FadeIn_pp>(bar.gameObject).fade = 4f;
            var fill = Add<SpriteRenderer>(Make("Fill", bar.gameObject));
            fill.enabled = false;
            var loader = Add<UpdateAnimAfterLoading>(Make("AnimLoader"));
            // The bar is named as the current animation. Loading hides both gifs and sets their
            // alpha to 0, shows the bar and its fill, and fires "active".
            SetVar("animation", "timeBasedChoiceBar");
            loader.UpdateAnimAfterLoad();
            Assert.All(gifs, g => Assert.False(g.enabled));
            Assert.All(gifs, g => Assert.Equal(0f, g.color.a));
            Assert.True(bar.enabled);
            Assert.True(fill.enabled);
            Assert.Contains("active", bar.GetComponent<Animator>().Triggers);
            Run(0.4f);
            Assert.True(bar.color.a >= 1f);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void AStillShowingAnimationKeepsTheOthersAndNullHidesThemAll()
        {
            var gif = Gif("gif_1");
            // An enabled object tagged "animationControl" keeps the gifs visible when an animation
            // is restored.
            var control = Gif("control", "animationControl");
            var loader = Add<UpdateAnimAfterLoading>(Make("AnimLoader"));
            var picture = Gif("vl_07H", "gameSprite");
            picture.enabled = false;
            Add<FadeIn_pp>(picture.gameObject).fade = 4f;
            SetVar("animation", "vl_07H");
            loader.UpdateAnimAfterLoad();
            Assert.True(gif.enabled);
            Assert.True(picture.enabled);
            control.enabled = false;
            // Once control is disabled, "null" hides the gifs. The "gameSprite" picture stays
            // enabled.
            SetVar("animation", "null");
            loader.UpdateAnimAfterLoad();
            Assert.False(gif.enabled);
            Assert.True(picture.enabled);

            var remover = Add<RemoveGifs>(Make("GifRemover"));
            // RemoveGifs deactivates the whole picture object, not just its renderer.
            remover.DisableSpriteRenderersFromScreen();
            Assert.False(picture.gameObject.activeSelf);
        }

        [Fact]
        public void TheStoryCommandsShowAndFadeItsPictures()
        {
            var credits = Make("Credits");
            var animator = Add<Animator>(credits);
            animator.enabled = false;
            // The command enables the Animator on the object named in AnimatorGO.
            Play("@ActiveAnimator AnimatorGO:Credits");
            Assert.True(animator.enabled);

            var picture = Gif("vl_castillo_03r");
            picture.enabled = false;
            picture.color = new Color(1, 1, 1, 0);
            Add<FadeIn_pp>(picture.gameObject).fade = 4f;
            SetVar("animation", "vl_castillo_03r");
            Play("@animNani");
            Assert.True(picture.enabled);
            // Hiding the picture does not stop its alpha from reaching full during the next
            // frames.
            Play("@hideAnimNani");
            Assert.False(picture.enabled);
            Run(0.4f);
            Assert.True(picture.color.a >= 1f);

            var fade = Add<Image>(Make("BlackFade"));
            // A new Fade panel fades out to alpha 0 by itself. DoFade(1) then brings it back to
            // full.
            Add<Fade>(fade.gameObject).fadeIntensity = 4f;
            Run(0.4f);
            Assert.True(fade.color.a <= 0f);
            fade.GetComponent<Fade>().DoFade(1);
            Run(0.4f);
            Assert.True(fade.color.a >= 1f);

            var waiting = Add<Image>(Make("WaitingFade"));
            var slow = Add<Fade>(waiting.gameObject);
            (slow.fadeIntensity, slow.waitToFade) = (4f, 0.5f);
            // Runs one frame on the waiting panel before DoFade is called.
            Host.Frame();
            slow.DoFade(1);
            Run(1f);
            Assert.True(waiting.color.a >= 1f);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheAnimatedPropsFollowTheirStoryVariables()
        {
            // Makes a prop with a SpriteRenderer, an Animator and the given follower component,
            // and returns its Animator.
            Animator Prop(string name, System.Type follower)
            {
                var go = Make(name, null, typeof(SpriteRenderer), typeof(Animator), follower);
                return go.GetComponent<Animator>();
            }
            var lee = Prop("Lee", typeof(leeDisappearController));
            var goat = Prop("Goat", typeof(goatBabyAnimController));
            var transform = Prop("Transform", typeof(vl_Transform_anim));
            var castle = Prop("Castle", typeof(vl_Castle_anim));
            var shot = Prop("Shot", typeof(disparo_anim));
            var star = Prop("ShootingStar", typeof(shootingStarLeeAnimController));
            Gif("04Ic").enabled = false;
            var intro = Make("IntroText", null, typeof(RectTransform));
            var introText = Add<TextMeshProUGUI>(intro);
            introText.enabled = false;
            var caption = Add<showIntroText>(intro);
            // The caption's normal position becomes the text's anchored position, (0, 10).
            caption.normal = new Vector3(0, 10, 0);

            SetVar("leeDisappear", "True");
            SetVar("goatBaby", "False");
            SetVar("transformAnimated", "True");
            SetVar("castleAnimated", "True");
            SetVar("disparoAnimated", "True");
            SetVar("animation", "character_lee");
            Run(0.1f);
            // Each prop copies its variable into an Animator bool or fires "resetAnim". The
            // shooting star starts for the "character_lee" animation.
            Assert.True(lee.GetBool("leeDisappear"));
            Assert.False(goat.GetBool("goatBaby"));
            Assert.Contains("resetAnim", transform.Triggers);
            Assert.Contains("resetAnim", castle.Triggers);
            Assert.Contains("resetAnim", shot.Triggers);
            Assert.True(star.GetBool("start"));
            Assert.False(introText.enabled);
            Run(2.4f);
            // The intro text stays hidden at 0.1 s and has appeared by 2.5 s.
            Assert.True(introText.enabled);
            Assert.Equal(new Vector2(0, 10), ((RectTransform)intro.transform).anchoredPosition);

            // For "disparo_10", SetAnim fires "animFull", and the intro text is hidden again on
            // the next frame.
            SetVar("animation", "disparo_10");
            shot.GetComponent<disparo_anim>().SetAnim();
            Assert.Contains("animFull", shot.Triggers);
            Run(0.1f);
            Assert.False(introText.enabled);
            Assert.Empty(Host.Errors);
        }
    }
}
