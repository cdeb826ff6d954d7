/*
 * Plays the Via Crucis solitaire through its story commands with decks of chosen ranks. A hand
 * picked from the five cross cards is added to the pile, turned over against a condemnation card
 * and then scored, lost, tied, undone, replayed as a miracle or refilled. Deal replays the seeded
 * shuffle so that each rank lands where the deal order needs it. It then builds the scene inside
 * the inactive minigame, turns it on and plays @dealVC. The fields keep the labels, the score pile
 * and the cards in deal order for the assertions.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

namespace AssemblyCSharp.Tests
{
    public class SolitaireVCTests : SceneTest
    {
        TextMeshProUGUI salvation, condena;
        Transform scorePile;
        CardController[] dealt;
        SolitaireVCController controller;

        /// <summary>
        /// SolitaireViaCrucisActivator over "SolitaireVCAssets": the cards, "s_Slots" with the five
        /// cross slots, "extra_Slots" with the support, condemnation, score and miracle places, and
        /// "UIVC" with the four score labels. The cards are dealt in the order of ranks: five to the
        /// cross, one to the discard pile, the rest to the stock.
        /// </summary>
        void Deal(params int[] ranks)
        {
            // This uses the same random draws the game will make and then reseeds, so the game's
            // shuffle repeats this order.
            var order = SeededDealOrder(ranks.Length);
            var assets = Minigame<SolitaireViaCrucisActivator>("SolitaireVC", "SolitaireVCAssets");
            var cards = new CardController[ranks.Length];
            // Card n is dealt at the step k where order[k] == n, and it gets ranks[k]. For
            // example, with order [2, 0, 1] card 0 is dealt second and takes ranks[1].
            for (int n = 0; n < ranks.Length; n++) cards[n] = MakeCard(assets, ranks[System.Array.IndexOf(order, n)], false);
            // dealt[k] is the k-th card dealt, so dealt[k] has rank ranks[k].
            dealt = order.Select(n => cards[n]).ToArray();
            var slots = Make("s_Slots", assets);
            var extra = Make("extra_Slots", assets);
            var ui = Make("UIVC", assets);
            controller = Add<SolitaireVCController>(assets);
            // Five cross slots 0.2 apart at y = 0.5, listed in CruzSlot left to right.
            for (int i = 0; i < 5; i++)
            {
                var slot = Make($"slot_{i + 1}", slots);
                slot.transform.position = new Vector3(i * 0.2f, 0.5f, 0);
                controller.CruzSlot.Add(slot);
                Add<VCSlotController>(slot);
            }
            Transform Place(string name, float x) { var t = Make(name, extra).transform; t.position = new Vector3(x, -0.5f, 0); return t; }
            controller.support_slot_1 = Place("support_1", 0.1f);
            controller.support_slot_2 = Place("support_2", 0.2f);
            controller.support_slot_3 = Place("support_3", 0.3f);
            controller.support_slot_4 = Place("support_4", 0.4f);
            controller.support_slot_5 = Place("support_5", 0.5f);
            controller.condenaSlot = Place("condena", 0.8f);
            // The score pile's transform is kept so that scored cards can be found by position.
            controller.ScorePile = scorePile = Place("score", 1.2f);
            controller.SalvationMiracle = Place("salvationMiracle", -0.8f);
            controller.CondenaMiracle = Place("condenaMiracle", -1.0f);
            GameObject Label(string name) { var go = Make(name, ui); Add<TextMeshProUGUI>(go); return go; }
            controller.SalvationScore = Label("SalvationScore");
            controller.CondenaScore = Label("CondenaScore");
            controller.ScoreScore = Label("ScoreScore");
            controller.CrucesScore = Label("CrucesScore");
            salvation = controller.SalvationScore.GetComponent<TextMeshProUGUI>();
            condena = controller.CondenaScore.GetComponent<TextMeshProUGUI>();
            // Miracle search starts off. One test switches it on later.
            SetVar("buscarMilagroVC", "False");
            TurnOn(assets, "solitaireVCOn");
            Play("@dealVC");
            Run(3f);
        }

        [Fact]
        public void AWonHandGoesToTheScorePile()
        {
            // The cross gets 3, 2, 1, 1, 1, the pile gets 5, and the stock holds 7, then 4.
            // Salvation first shows the pile's 5.
            Deal(3, 2, 1, 1, 1, 5, 7, 4);
            Assert.Equal("5", salvation.text);

            Play("@initialSelectVC");
            Play("@selectFromCrossVC");
            // Picking the 3 from the cross raises salvation to 5 + 3 = 8.
            Assert.Equal("8", salvation.text);

            Play("@turnOverVC");
            Assert.Equal("7", condena.text);
            // The condemnation card is the 7, and 8 beats 7, so the hand result is 1.
            Assert.Equal("1", Var("VC_handResult"));

            Run(1.6f);
            // Three cards, the pick, the pile and the condemnation, are scored and moved to the
            // score pile.
            Assert.Equal("3", Var("bk_solitaire_score"));
            foreach (var card in new[] { dealt[0], dealt[5], dealt[6] })
                Assert.Equal(scorePile.position, card.transform.position);
            // The stock's 4 is expected to become the new salvation value.
            Assert.Equal("4", salvation.text);

            Play("@turnOverVC");
            // The stock is now empty, and the test expects result code 99.
            Assert.Equal("99", Var("VC_handResult"));
            Assert.Empty(Host.Errors);
        }

        [Theory]
        [InlineData(9, "2")]
        [InlineData(8, "3")]
        public void AHandNotAboveTheCondemnationIsLostOrTied(int condemnation, string result)
        {
            Deal(3, 2, 1, 1, 1, 5, condemnation, 4);
            Play("@initialSelectVC");
            Play("@selectFromCrossVC");
            Play("@turnOverVC");
            Assert.Equal(result, Var("VC_handResult"));
            Run(1.6f);
            Assert.Equal("0", Var("bk_solitaire_score"));
        }

        [Fact]
        public void UndoPutsTheSupportsBackOnTheCross()
        {
            Deal(3, 2, 1, 1, 1, 5, 7, 4);
            // The picked card's cross position, which undo must restore.
            var cross = dealt[0].transform.position;
            Play("@initialSelectVC");
            Play("@selectFromCrossVC");
            Run(0.1f);
            Assert.Equal("true", Var("VCcanUndo"));
            Play("@undoAllVC");
            Run(0.6f);
            Assert.Equal("5", salvation.text);
            Assert.Equal(cross, dealt[0].transform.position);
            Assert.False(dealt[0].discarded);
            Assert.Equal("false", Var("VCcanUndo"));
        }

        [Fact]
        public void AWonMiracleScoresNeitherAnEmptyPickNorAnUndoneSupport()
        {
            // The first hand, 5 + 3 = 8 against the stock's 8, ties with code 3. The stock then
            // holds 9 and 4 for the miracle.
            Deal(3, 2, 1, 1, 1, 5, 8, 9, 4);
            Play("@initialSelectVC");
            Play("@selectFromCrossVC");
            Play("@turnOverVC");
            Assert.Equal("3", Var("VC_handResult"));
            SetVar("buscarMilagroVC", "True");
            Run(0.1f);
            var cross = dealt[1].transform.position;

            // After deselecting, selectFromCrossVC picks nothing. The next pick is undone, so the
            // miracle turnover runs with no support card.
            Play("@deselectAllVC");
            Play("@selectFromCrossVC");
            Play("@initialSelectVC");
            Play("@selectFromCrossVC");
            Play("@undoAllVC");
            Play("@turnOverVC2");
            Run(0.5f);
            Assert.Equal("1", Var("VC_handResult"));
            Run(1.5f);
            // dealt[7] is the condemnation 9, which is scored, while dealt[1] stays on its cross
            // place.
            Assert.Equal(scorePile.position, dealt[7].transform.position);
            Assert.Equal(cross, dealt[1].transform.position);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public void ARefillAfterAnUndoFillsOnlyThePlaceTheHandEmptied()
        {
            // The cross gets 1, 1, 1, 5, 1, the pile gets 3, and the stock holds 7, 4, 2, 2, 2.
            // Two picks are made and then undone, so every card goes back to the cross.
            Deal(1, 1, 1, 5, 1, 3, 7, 4, 2, 2, 2);
            Play("@initialSelectVC");
            Play("@selectRightVC");
            Play("@selectFromCrossVC");
            Play("@initialSelectVC");
            Play("@selectFromCrossVC");
            Play("@undoAllVC");
            Run(0.6f);

            Play("@initialSelectVC");
            // Three moves right select the fourth cross card, the 5, so 3 + 5 = 8 beats the 7.
            for (int i = 0; i < 3; i++) Play("@selectRightVC");
            Play("@selectFromCrossVC");
            Play("@turnOverVC");
            Assert.Equal("1", Var("VC_handResult"));
            Run(1.6f);
            // crucesVC is set by hand so that @checkIfCrossReplenish reports that a refill is
            // allowed.
            SetVar("crucesVC", "1");
            Play("@checkIfCrossReplenish");
            Assert.Equal("true", Var("crossCanBeReplenishVC"));
            Play("@replenishCruz");
            Run(0.6f);

            // Each cross place must hold exactly one card, so a refill must not stack cards on
            // places the undo already refilled.
            foreach (var place in controller.CruzSlot)
                Assert.Single(dealt, card => card.transform.position == place.transform.position);
            // dealt[8], the first 2 in the stock after the 7 and the 4, goes to the fourth place,
            // the one the hand emptied.
            Assert.Equal(dealt[8].transform.position, controller.CruzSlot[3].transform.position);
        }
    }
}
