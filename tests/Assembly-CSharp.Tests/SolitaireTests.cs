/*
 * Drives the classic peak solitaire through its story commands: dealing, selecting open cards,
 * discarding onto the pile by rank, turning over the stock against a colour bet, and winning. The
 * constructor builds the table, the deck and the remaining-cards label under an active root, and
 * leaves the table inactive. Each test deals by setting solitaireOn and playing @dealSolitaire.
 * The helper properties read card state straight from the CardController components. Open cards
 * are ordered by x, so the number of cursor moves to a card is its index.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class SolitaireTests : SceneTest
    {
        readonly GameObject table;
        readonly SolitaireController controller;
        /// <summary>
        /// The label's text is read as the count of peak cards left.
        /// </summary>
        readonly TextMeshProUGUI remaining;

        /// <summary>
        /// The classic solitaire table: SolitaireActivator over "solitaire_Assets", whose children are
        /// a full deck and "s_Slots" with the 28 peak slots (bottom row 18..27 left to right), and the
        /// remaining-cards label.
        /// </summary>
        public SolitaireTests()
        {
            var root = Make("Solitaire");
            root.SetActive(false);
            Add<SolitaireActivator>(root);
            table = Make("solitaire_Assets", root);
            controller = Add<SolitaireController>(table);
            var slots = Make("s_Slots", table);
            // The rows hold 3 + 6 + 9 + 10 = 28 slots. Each row is centred on x = 0, so the row of
            // ten runs from -5 to 4, and row y steps down from 1 to -0.5.
            int[] rows = { 3, 6, 9, 10 };
            for (int row = 0; row < rows.Length; row++)
                for (int i = 0; i < rows[row]; i++)
                    Make("slot", slots).transform.position = new Vector3(i - rows[row] / 2f, 1f - row * 0.5f, 0);
            // The rank cycles 1..13. Card n is red when n / 13 is even, so cards 0-12 and 26-38
            // are red and the other two suits are black.
            for (int n = 0; n < 52; n++) MakeCard(table, n % 13 + 1, n / 13 % 2 == 0);
            var ui = Make("CardsRemainingUI", root);
            var label = Make("CardsRemaining", ui, typeof(RectTransform));
            remaining = Add<TextMeshProUGUI>(label);
            Add<cardsRemainingSolitaire>(label).Controller = table;
            Add<CardRemainingUIController>(ui).go = label;
            root.SetActive(true);
            // The table stays hidden until Deal turns it on through solitaireOn.
            table.SetActive(false);
        }

        CardController[] Cards => table.GetComponentsInChildren<CardController>();
        // The stock card turnOverCard flips next: the stock is ordered by sorting order.
        CardController NextStockCard => Cards.Where(c => c.slot == 0 && !c.discarded).OrderBy(c => c.GetComponent<SpriteRenderer>().sortingOrder).First();
        /// <summary>
        /// Leftmost first: Open[0] is the card that initialSelect is expected to select.
        /// </summary>
        CardController[] Open => Cards.Where(c => !c.cardCover && !c.discarded).OrderBy(c => c.transform.position.x).ToArray();

        /// <summary>
        /// The &amp;&amp; binds before the ||, so the ace wrap applies only to a sum of 14. For
        /// example, 1 and 13 give true, 12 and 13 give true, and 2 and 13 give false.
        /// </summary>
        static bool OneRankApart(int a, int b) => a - b == 1 || b - a == 1 || a + b == 14 && (a == 1 || b == 1);

        void Deal()
        {
            SetVar("solitaireOn", "True");
            // A tenth of a second lets the activator show the table before the deal command.
            Run(0.1f);
            Play("@dealSolitaire");
            // Twenty seconds leaves room for the whole dealing animation to finish.
            Run(20f);
        }

        [Fact]
        public void DealDiscardTurnOverThroughTheStory()
        {
            Deal();
            Assert.Equal("true", Var("deckWasDealt"));
            Assert.Equal("true", Var("canTurnOver"));

            Play("@getAvailableCards");
            Play("@initialSelect");
            Run(0.1f);
            Assert.True(Open[0].selected);
            Assert.True(Open[0].transform.GetChild(0).GetComponent<SpriteRenderer>().enabled);

            int pile = controller.currentDiscardCardNumber;
            // The first open card that can go on the current pile. Its index is the number of
            // @moveCursorRight steps needed to reach it.
            int target = System.Array.FindIndex(Open, c => OneRankApart(c.cardNumber, pile));
            Assert.True(target >= 0, "the seeded deal leaves a playable card");
            for (int i = 0; i < target; i++) Play("@moveCursorRight");
            var played = Open[target];
            Play("@discardCard");
            Run(0.5f);
            Assert.Equal("true", Var("canDiscard"));
            Assert.True(played.discarded);
            Assert.Equal(new Vector3(0.134f, -0.023f, 0), played.transform.position);
            // One card has been discarded, so 28 - 1 = 27 peak cards remain.
            Assert.Equal("1", Var("cardsDiscardedNani"));
            Assert.Equal("27", remaining.text);

            // Discarding again without a new selection is expected to be refused.
            Play("@discardCard");
            Assert.Equal("false", Var("canDiscard"));

            var next = NextStockCard;
            // The bet is set to the opposite of the next stock card's colour, so turning it over
            // loses.
            SetVar("colorBetRed", next.red ? "False" : "True");
            Play("@turnOverCard");
            Assert.Equal("true", Var("solitaireLost"));
            Assert.True(next.discarded);
            Assert.Equal(next.cardNumber, controller.currentDiscardCardNumber);
            Assert.Empty(Host.Errors);
        }

        /// <summary>
        /// Overrides the selected card's rank and the pile's rank after the deal, so the rank rule
        /// can be tested with chosen numbers whatever the deal was.
        /// </summary>
        CardController SelectFirstOpen(int rank, int pile)
        {
            Deal();
            Play("@getAvailableCards");
            Play("@initialSelect");
            var card = Open[0];
            card.cardNumber = rank;
            controller.currentDiscardCardNumber = pile;
            return card;
        }

        [Theory]
        [InlineData(1, 13, "true")]
        [InlineData(1, 12, "false")]
        [InlineData(13, 1, "true")]
        [InlineData(13, 2, "false")]
        [InlineData(7, 6, "true")]
        [InlineData(7, 9, "false")]
        public void DiscardTakesOneRankEitherSideWithKingAndAceWrapping(int rank, int pile, string accepted)
        {
            var card = SelectFirstOpen(rank, pile);
            Play("@discardCard");
            Assert.Equal(accepted, Var("canDiscard"));
            Assert.Equal(accepted == "true", card.discarded);
            // On a refusal the pile keeps its old rank.
            Assert.Equal(accepted == "true" ? rank : pile, controller.currentDiscardCardNumber);
        }

        [Theory]
        [InlineData("True", true)]
        [InlineData(null, false)]
        public void TurningOverTheBetColourIsNotALoss(string bet, bool red)
        {
            Deal();
            var next = NextStockCard;
            next.red = red;
            if (bet != null) SetVar("colorBetRed", bet);
            Play("@turnOverCard");
            Assert.Null(Var("solitaireLost"));
            Assert.True(next.discarded);
        }

        [Fact]
        public void TheTwentyEighthDiscardWins()
        {
            // Rank 5 on pile 4 is always accepted. With 27 already discarded this discard is the
            // 28th, one per peak slot.
            SelectFirstOpen(5, 4);
            controller.cardsDiscarded = 27;
            Play("@discardCard");
            Assert.Equal("true", Var("s_win"));
        }
    }
}
