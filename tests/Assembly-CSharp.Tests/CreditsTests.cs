/*
 * Tests the credits roll. The first test turns on the animator with an ActiveAnimator command,
 * then calls the animation-event methods in the order the roll reaches them. It checks the pass
 * flag, the exit button's selection, the post-credits script and the final reset. The second test
 * checks that RemoveCredits stops the roll, hides the confirm screen and plays the title script
 * only once.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class CreditsTests : SceneTest
    {
        /// <summary>
        /// An EventSystem, an empty "ModalUI", and "Credits": the roll (RectTransform, disabled
        /// Animator, CreditsController, its post-credits PlayScript) with its invisible exit button.
        /// The roll's animation events are called as the Animator would call them.
        /// </summary>
        [Fact]
        public void TheCreditsRollAndLeave()
        {
            var events = Add<EventSystem>(Make("EventSystem"));
            var modal = Make("ModalUI");
            var credits = Make("Credits", null, typeof(RectTransform));
            // The start position -500 is what DeactivateAnimator is later expected to restore
            // after the test moves the roll to 800.
            credits.transform.localPosition = new Vector3(0, -500, 0);
            var animator = Add<Animator>(credits);
            animator.enabled = false;
            Add<PlayScript>(credits).scriptName = "PostCredits";
            var roll = Add<CreditsController>(credits);
            roll.go = Make("ExitCredits", null, typeof(Image), typeof(Button));
            Run(0.1f);

            Play("@ActiveAnimator AnimatorGO:Credits");
            Assert.True(animator.enabled);
            // The pass bool is expected to stay false for about the first second after the
            // animator turns on and to be true by 1.1 seconds.
            Run(0.9f);
            Assert.False(animator.GetBool("pass"));
            Run(0.2f);
            Assert.True(animator.GetBool("pass"));

            // Moving the roll up before ActivateExitCredits stands for it having scrolled, so the
            // reset below can be seen to put it back at -500.
            credits.transform.localPosition = new Vector3(0, 800, 0);
            roll.ActivateExitCredits();
            Run(0.1f);
            Assert.True(roll.go.GetComponent<Image>().enabled);
            Assert.Same(roll.go, events.currentSelectedGameObject);
            roll.PostCredits();
            Assert.Equal(new[] { "PostCredits" }, Player.PlayedScripts);

            // DeactivateAnimator is expected to undo the whole roll: animator off, pass false,
            // position restored, exit button non-interactive and deselected.
            roll.DeactivateAnimator();
            Assert.False(animator.enabled);
            Assert.False(animator.GetBool("pass"));
            Assert.Equal(new Vector3(0, -500, 0), credits.transform.localPosition);
            Assert.False(roll.go.GetComponent<Button>().interactable);
            Assert.Null(events.currentSelectedGameObject);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void LeavingToTheTitleFromTheConfirmScreenEndsTheCredits()
        {
            Add<EventSystem>(Make("EventSystem"));
            var modal = Make("ModalUI");
            var confirm = Make("ConfirmScreen", modal);
            confirm.tag = "confirmScreen";
            Add<CanvasGroup>(confirm);
            var credits = Make("Credits", null, typeof(RectTransform));
            var animator = Add<Animator>(credits);
            var roll = Add<CreditsController>(credits);
            roll.go = Make("ExitCredits", null, typeof(Image), typeof(Button));
            var remover = Make("TitleButton");
            Add<PlayScript>(remover).scriptName = "Title";
            var remove = Add<RemoveCredits>(remover);
            Run(0.1f);

            // The confirm screen is tagged confirmScreen and sits under ModalUI, which is how it
            // is expected to be found and faded to alpha 0.
            remove.RemoveCreditsInTitleScreen();
            Assert.False(animator.enabled);
            Assert.Equal(0f, confirm.GetComponent<CanvasGroup>().alpha);
            Assert.Equal(new[] { "Title" }, Player.PlayedScripts);
            // A second call must not play Title again, so the played-scripts list still holds a
            // single entry.
            remove.RemoveCreditsInTitleScreen();
            Assert.Single(Player.PlayedScripts);
        }
    }
}
