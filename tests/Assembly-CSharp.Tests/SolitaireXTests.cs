/*
 * Plays the sum-to-ten solitaire through its story commands. The base card's rank is the running
 * sum, and a selected card can be added to it and undone. A sum of ten is converted into score,
 * and drawing from an empty stock ends the turns. The constructor replays the seeded shuffle so
 * that the first card dealt is a red 6 and the last, the base, is a red 4, with every other card a
 * black 1. It builds the scene with assets and slots inactive, then turns it on through
 * solitaireXOn and allows five seconds for the deal.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class SolitaireXTests : SceneTest
    {
        readonly TextMeshProUGUI sum, total;
        readonly CardController first, baseCard;

        /// <summary>
        /// SolitaireXActivator over "SolitaireXAssets" (ten cards, each with an icon under its
        /// marker) and "x_slots" (nine slots). The seeded shuffle is replayed so that a red 6 is
        /// dealt first and a red 4 last, the base card.
        /// </summary>
        public SolitaireXTests()
        {
            // This consumes the game's random draws and then reseeds, so the deal in the game
            // matches this order.
            var order = SeededDealOrder(10);

            var root = Make("SolitaireX");
            root.SetActive(false);
            Add<SolitaireXActivator>(root);
            var assets = Make("SolitaireXAssets", root);
            var slots = Make("x_slots", root);
            // Nine slots 0.2 apart. With the base card they take all ten cards, so the stock is
            // left empty.
            for (int i = 0; i < 9; i++) Add<XSlotController>(Make("x_slot", slots)).transform.position = new Vector3(i * 0.2f, 0, 0);
            // Card n is a red 6 if it is dealt first and a red 4 if it is dealt tenth. Any other
            // card is a black 1.
            var cards = Enumerable.Range(0, 10).Select(n => MakeCard(assets, n == order[0] ? 6 : n == order[9] ? 4 : 1, n == order[0] || n == order[9])).ToArray();
            foreach (var card in cards)
            {
                Add<XSolitaire_CardController>(card.gameObject);
                // The icon sits under the card's marker (child 0), where the tests read its plus
                // or minus sprite.
                var icon = Make("icon", card.transform.GetChild(0).gameObject);
                Add<SpriteRenderer>(icon);
                var help = Add<iconHelpController>(icon);
                help.plus = new Sprite("plus");
                help.minus = new Sprite("minus");
            }
            first = cards[order[0]];
            baseCard = cards[order[9]];
            var controller = Add<SolitaireXController>(assets);
            controller.currentSumText = Add<TextMeshProUGUI>(Make("currentSum", root));
            controller.currentTotalCards = Add<TextMeshProUGUI>(Make("currentTotal", root));
            sum = controller.currentSumText;
            total = controller.currentTotalCards;
            // Assets and slots stay inactive when the root is turned on, and the game shows them
            // through solitaireXOn.
            assets.SetActive(false);
            slots.SetActive(false);
            root.SetActive(true);

            SetVar("solitaireXOn", "True");
            Run(5f);
        }

        [Fact]
        public void AddingToTenScoresTheCards()
        {
            Assert.Equal("true", Var("deckWasDealt"));
            // Before any move the sum shows the base card's 4.
            Assert.Equal("4", sum.text);

            Play("@x_InitialSelect");
            Assert.True(first.selected);
            Assert.Equal("plus", first.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
            Play("@x_AddCardToSum");
            Run(0.5f);
            Assert.Equal("True", Var("xUndoEnabled"));
            // The base 4 plus the added 6 gives 10.
            Assert.Equal("10", sum.text);

            Play("@x_ConvertTen");
            Run(1f);
            Assert.Equal("True", Var("xSumIsTen"));
            // The two cards that made ten, the 6 and the base 4, are scored.
            Assert.Equal("2", Var("superTenScore"));
            Assert.Equal("2", total.text);
            Assert.True(first.cardCover && baseCard.cardCover);
            Assert.Equal(1.0f, first.transform.position.x, 3);
            Assert.Equal(1.0f, baseCard.transform.position.x, 3);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ConvertingAnotherSumOnlyReportsFalse()
        {
            Play("@x_InitialSelect");
            Play("@x_ConvertTen");
            Run(1f);
            Assert.Equal("False", Var("xSumIsTen"));
            Assert.Equal("0", Var("superTenScore"));
            // With the sum still at 4, conversion reports False and scores nothing, and the base
            // card stays uncovered.
            Assert.False(baseCard.cardCover);
            Assert.Equal("4", sum.text);
        }

        [Fact]
        public void UndoReturnsTheCardToItsSlotAndTheSum()
        {
            // The card's slot position before it moves to the sum, which undo must restore.
            var slot = first.transform.position;
            Play("@x_InitialSelect");
            Play("@x_AddCardToSum");
            Run(0.5f);
            Play("@x_ReturnLastCardToUncovers");
            Run(0.5f);
            Assert.Equal("4", sum.text);
            Assert.Equal("False", Var("xUndoEnabled"));
            Assert.Equal(slot, first.transform.position);
        }

        [Fact]
        public void AfterTheLastCardGoesToTheSumTheSelectionWrapsToTheFirst()
        {
            Play("@x_InitialSelect");
            // The test expects SelectLeft from the first card to wrap to the last card in the row,
            // and that card is the one added.
            Play("@x_SelectLeft");
            Play("@x_AddCardToSum");
            Run(0.5f);
            // With the last card gone, moving right is expected to wrap back to the first card.
            Play("@x_SelectRight");
            Assert.True(first.selected);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ANewCardFromAnEmptyStockEndsTheTurns()
        {
            // All ten cards were dealt, so asking for a new card finds the stock empty. The sum
            // label is expected to be blanked to a single space.
            Play("@x_GetNewCard");
            Run(1f);
            Assert.Equal("True", Var("xNoMoreTurns"));
            Assert.Equal(" ", sum.text);
        }
    }
}
