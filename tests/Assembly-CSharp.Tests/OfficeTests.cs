/*
 * Checks two office scenes. In the first, a quick-time bar stops when Monique's button is used and
 * re-arms when its sprite is shown again. In the second, a book hint appears only when the reader
 * gets from page 3 to page 6 quickly enough.
 */
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class OfficeTests : SceneTest
    {
        [Fact]
        public void MoniquesButtonStopsTheBarAndTheQuickTimeEventRestartsWhenShown()
        {
            var office = Make("qte_oficina");
            var sprite = Add<SpriteRenderer>(office);
            var animator = Add<Animator>(office);
            var qte = Add<qte_bk>(office);
            var monique = Add<OficinaController>(office);
            // After the first frame, the bar has played "InactiveBar" once, fired "active" once,
            // and qte.control is on.
            Run(0.1f);
            Assert.Equal(new[] { "InactiveBar" }, animator.PlayedStates);
            Assert.Equal(new[] { "active" }, animator.Triggers);
            Assert.True(qte.control);

            // ActivateMonique sets "bk_moniqueTime", hides the sprite and plays "InactiveBar"
            // again. qte.control goes off on the next frames.
            monique.ActivateMonique();
            Assert.Equal("true", Var("bk_moniqueTime"));
            Assert.False(sprite.enabled);
            Assert.Equal("InactiveBar", animator.PlayedStates[^1]);
            Run(0.1f);
            Assert.False(qte.control);

            // Showing the sprite again fires "active" a second time.
            sprite.enabled = true;
            Run(0.1f);
            Assert.Equal(2, animator.Triggers.Count);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// Taking 5 s to get from page 3 to page 6 gives "lecturaRapida" = "true" and moves the
        /// hint sprite to pistaTo. Taking 11 s leaves the variable unset.
        /// </summary>
        [Theory]
        [InlineData(5f, "true")]
        [InlineData(11f, null)]
        public void ReachingPageSixQuicklyGivesTheHint(float readingTime, string lecturaRapida)
        {
            var book = Make("Pista");
            book.SetActive(false);
            var hint = Make("Hint");
            var pista = Add<PistaController>(book);
            pista.spr = Add<SpriteRenderer>(hint);
            pista.pista = new Sprite("pista");
            pista.pistaTo = Make("PistaTo").transform;
            pista.pistaTo.position = new Vector3(1, 1, 0);
            book.SetActive(true);
            SetVar("libroBorges", "True");
            SetVar("bk_BookPage", "3");
            Run(readingTime);
            SetVar("bk_BookPage", "6");
            // Gives the controller 1.5 s after the page change to react.
            Run(1.5f);
            Assert.Equal(lecturaRapida, Var("lecturaRapida"));
            if (lecturaRapida == null) return;
            Assert.Equal("pista", pista.spr.sprite.name);
            Assert.Equal(pista.pistaTo.position, hint.transform.position);
        }
    }
}
