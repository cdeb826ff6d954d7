/*
 * Moves the selection across the five holy cards with @estampitasLeft and @estampitasRight. The
 * tests check which card shows its lit sprite, the currentEstampita variable and the end-of-row
 * flags. The chapter in bk_chapter decides which cards form the row. In chapter 1 the selection
 * starts at card 1. In chapter 2, card 1 has no sprite and the selection stays between cards 2 and
 * 4.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class HolyCardsTests : SceneTest
    {
        readonly SpriteRenderer[] cards;

        /// <summary>EstampitasOn over "EstampitasAssets" with the five holy cards.</summary>
        public HolyCardsTests()
        {
            var assets = Minigame<EstampitasOn>("Estampitas", "EstampitasAssets");
            var controller = Add<EstampitasController>(assets);
            cards = Enumerable.Range(1, 5).Select(n =>
            {
                var card = Make($"Estampita_{n}", assets);
                typeof(EstampitasController).GetField($"Estampita_{n}").SetValue(controller, card);
                typeof(EstampitasController).GetField($"estampita_{n}_on").SetValue(controller, new Sprite($"{n}_on"));
                typeof(EstampitasController).GetField($"estampita_{n}_off").SetValue(controller, new Sprite($"{n}_off"));
                return Add<SpriteRenderer>(card);
            }).ToArray();
            TurnOn(assets, "estampitasOn");
        }

        /// <summary>
        /// Gives the one-based number of the first card whose sprite name ends in _on. When none is
        /// lit it gives 0, because FindIndex returns -1.
        /// </summary>
        int Lit => System.Array.FindIndex(cards, c => c.sprite != null && c.sprite.name.EndsWith("_on")) + 1;

        void Move(string direction)
        {
            Play($"@estampitas{direction}");
            Run(0.1f);
        }

        [Fact]
        public void TheSelectionMovesRightFromTheFirstCard()
        {
            SetVar("bk_chapter", "1");
            SetVar("currentEstampita", "1");
            Run(0.1f);
            Assert.Equal(1, Lit);
            Assert.Equal("false", Var("estampitaIzq"));
            Move("Right");
            Assert.Equal("2", Var("currentEstampita"));
            Assert.Equal(2, Lit);
            // The selected card is drawn in front, at sorting order 10.
            Assert.Equal(10, cards[1].sortingOrder);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void TheSelectionStopsAtTheEndsOfTheChapterTwoRow()
        {
            SetVar("bk_chapter", "2");
            SetVar("currentEstampita", "3");
            Run(0.1f);
            Assert.Null(cards[0].sprite);
            // Two left moves from card 3 stop at card 2, and three right moves from there stop at
            // card 4.
            Move("Left");
            Move("Left");
            Assert.Equal("2", Var("currentEstampita"));
            Assert.Equal(2, Lit);
            Move("Right");
            Move("Right");
            Move("Right");
            Assert.Equal("4", Var("currentEstampita"));
            Assert.Equal(4, Lit);
            Assert.Equal("false", Var("estampitaDer"));
        }
    }
}
