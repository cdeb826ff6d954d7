/*
 * Runs a card game in Unity whose cards are the children of this object. It shuffles them, deals
 * five face up onto a cross, puts one face up on a discard pile as the salvation card and keeps
 * the rest face down as a stock. It then compares a salvation total against a condemnation card
 * flipped from that stock. Game state passes to and from Naninovel scripts through custom
 * variables: Update reads and writes them every frame, and they gate actions such as turning over.
 * A normal hand moves cross cards into support and then flips with TurnOverVC, while a miracle
 * round flips two cards through TurnOverVC2 and TurnOverVC3. DOTween animates each move, but list
 * membership changes at once, so the lists show where cards are headed rather than where they are
 * drawn.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using TMPro;
using Naninovel;

public class SolitaireVCController : MonoBehaviour
{
    /// <summary>
    /// Position every card is sent back to by ResetPosition; assigned in Start.
    /// </summary>
    private Vector3 originalPosition;
    /// <summary>
    /// Scratch copy of Support taken by HandWon and MiracleWon, so Support can be emptied before
    /// the delayed move to the score pile.
    /// </summary>
    List<GameObject> DummySupport = new List<GameObject>();
    /// <summary>
    /// Every card child in shuffled order; filled by CreateCardList and walked by DealCardList.
    /// </summary>
    List<GameObject> Deck = new List<GameObject>();
    /// <summary>
    /// Children of the "s_Slots" object in hierarchy order, indexed by a cross card's slot number
    /// minus one when dealing and undoing.
    /// </summary>
    List<GameObject> Slots = new List<GameObject>();
    List<GameObject> Uncovers = new List<GameObject>();
    /// <summary>
    /// Face-down cards left after the deal; discardCardToFlip walks through it, and no card is ever
    /// removed from it.
    /// </summary>
    public List<GameObject> Stock = new List<GameObject>();
    /// <summary>
    /// Cards still on the cross, kept in slot order; the selection index points into it, and it is
    /// rebuilt whenever a card leaves.
    /// </summary>
    public List<GameObject> Peaks = new List<GameObject>();
    /// <summary>
    /// Scratch list that ReArrangePeakList uses to filter out discarded cards.
    /// </summary>
    public List<GameObject> PeaksDummy = new List<GameObject>();
    /// <summary>
    /// Cross cards moved to support during a normal hand; their numbers add to the salvation total.
    /// </summary>
    public List<GameObject> Support = new List<GameObject>();
    /// <summary>
    /// Cross cards moved to support while miracle mode is on; they count toward the miracle
    /// salvation total instead of Support.
    /// </summary>
    public List<GameObject> MiracleSupport = new List<GameObject>();
    /// <summary>
    /// Cards sent to the score pile; it can hold the same card twice until GetScore removes
    /// duplicates.
    /// </summary>
    public List<GameObject> Score = new List<GameObject>();
    /// <summary>
    /// Snapshot of Peaks that UndoAllVC restores; it is retaken after the deal, after each hand
    /// result and after each replenish.
    /// </summary>
    public List<GameObject> OriginalPeaks = new List<GameObject>();
    /// <summary>
    /// Cards gathered during a miracle round that MiracleWon sends to the score pile; it is cleared
    /// when a miracle is lost.
    /// </summary>
    public List<GameObject> MiracleToMove = new List<GameObject>();
    /// <summary>
    /// Support as it stood when TurnOverVC2 began, so MiracleWon can still score those cards.
    /// </summary>
    public List<GameObject> SupportToMove = new List<GameObject>();

    /// <summary>
    /// Number on the current salvation card on the discard pile, which is the base of the normal
    /// salvation total.
    /// </summary>
    public int currentDiscardCardNumber = 0;
    /// <summary>
    /// Index into Peaks of the highlighted card; it is reset to 0 whenever Peaks is rebuilt.
    /// </summary>
    public int currentSelectedCardIndex;
    /// <summary>
    /// Index into Stock of the next card to flip. Once the stock runs out it stays on the last
    /// index, and solitaireVCCanTurnOver is set to false instead.
    /// </summary>
    private int discardCardToFlip = 0;
    public int cardsDiscarded;
    private bool possibleMov;
    /// <summary>
    /// Set once the deal has placed its first non-cross card on the discard pile, so every later
    /// card goes to Stock.
    /// </summary>
    private bool cardAdded = false;

    /// <summary>
    /// Cross slots set in the scene. Their occupied flags are freed when a card leaves and set
    /// again on undo or replenish.
    /// </summary>
    public List<GameObject> CruzSlot = new List<GameObject>();
    public Transform support_slot_1;
    public Transform support_slot_2;
    public Transform support_slot_3;
    public Transform support_slot_4;
    public Transform support_slot_5;
    /// <summary>
    /// Where the condemnation card flipped by TurnOverVC lands.
    /// </summary>
    public Transform condenaSlot;
    public Transform ScorePile;
    public Transform SalvationMiracle;
    public Transform CondenaMiracle;
    public GameObject SalvationScore;
    public GameObject CondenaScore;
    public GameObject ScoreScore;
    public GameObject CrucesScore;
    int i = -1;
    /// <summary>
    /// Number on the most recently flipped condemnation card.
    /// </summary>
    public int condenaNumber = 0;
    /// <summary>
    /// Current salvation total, shown in SalvationScore.
    /// </summary>
    public int salvationNumber = 0;
    /// <summary>
    /// Number of distinct cards on the score pile, published to bk_solitaire_score every frame.
    /// </summary>
    public int score = 0;
    public GameObject CardDiscarded;
    public GameObject CardTurnedOver;
    public GameObject MiracleCondena;
    public GameObject MiracleSalvacion;
    /// <summary>
    /// World position of the discard pile, where salvation cards land.
    /// </summary>
    public Vector3 discardPile = new Vector3(-0.131f, 0.113f, 0);
    int topMost = 25;
    /// <summary>
    /// When true, the next TurnOverVC deals a new salvation card instead of a condemnation card; it
    /// is set after a won hand or miracle.
    /// </summary>
    private bool turnOverSalvation;
    /// <summary>
    /// Mirrors buscarMilagroVC every frame in Update, so any assignment elsewhere lasts only until
    /// the next frame.
    /// </summary>
    public bool milagro;
    public bool tied;
    /// <summary>
    /// Salvation total of the last lost hand, used as the base of the salvation total in miracle
    /// mode.
    /// </summary>
    public int scorePreMilagro;
    /// <summary>
    /// Count of ties since the last reset, won miracle or ConfirmMiracle call; a won miracle adds
    /// it to crucesVC.
    /// </summary>
    public int empates;


    void Start()
    {
        originalPosition = new Vector3(-0.412f, 0.113f, 0);

    }

    /// <summary>
    /// Keeps the script variables and the crosses display in sync every frame. Each helper returns
    /// early when the variable manager service is absent.
    /// </summary>
    void Update()
    {
        CheckPeaksNull();
        CheckIfUndoPossible();
        CheckMilagro();
        CheckCruces();
    }

    /// <summary>
    /// Publishes cardsDiscarded to the cardsDiscardedNani script variable.
    /// </summary>
    private void updateCardsDiscardedWithNani()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        variableManager.SetVariableValue("cardsDiscardedNani", cardsDiscarded.ToString());
    }
    /// <summary>
    /// Shows the crucesVC value in CrucesScore and publishes score as bk_solitaire_score.
    /// </summary>
    void CheckCruces()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        var cruces = variableManager.GetVariableValue("crucesVC");
        CrucesScore.GetComponent<TextMeshProUGUI>().text = cruces;

        variableManager.SetVariableValue("bk_solitaire_score", score.ToString());
    }

    void CheckMilagro()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        var VCobjectState = variableManager.GetVariableValue("buscarMilagroVC");

        // Only the exact string "False" turns miracle mode off; any other value, including
        // lowercase "false", turns it on.
        if (VCobjectState == "False")
        {
            milagro = false;
        }
        else
        {
            milagro = true;
        }
    }

    /// <summary>
    /// Starting point for a new game. It replaces four lists and stops any running coroutine, such
    /// as an unfinished DealCardList or HandWon, before ResetEverything rebuilds the state.
    /// </summary>
    public void DealSolitaire()
    {
        Deck = new List<GameObject>();
        Slots = new List<GameObject>();
        Uncovers = new List<GameObject>();
        Stock = new List<GameObject>();
        StopAllCoroutines();
        StartCoroutine(ResetEverything());
    }

    /// <summary>
    /// Sends every child except the three named ones back to the deck position, face down,
    /// undiscarded and unselected.
    /// </summary>
    public void ResetPosition()
    {

        foreach (Transform child in transform)
        {
            int order = -1;
            if (child.gameObject.name != "s_Slots" && child.gameObject.name != "extra_Slots" && child.gameObject.name != "UIVC")
            {
                order++;
                child.transform.position = originalPosition;
                child.gameObject.GetComponent<CardController>().cardCover = true;
                child.gameObject.GetComponent<CardController>().discarded = false;
                child.gameObject.GetComponent<CardController>().selected = false;
                // ShuffleCardList later assigns each card's real stacking order.
                child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = order;
            }
        }
    }
    /// <summary>
    /// Appends every card child to Deck without clearing it first, so it relies on ResetEverything
    /// clearing Deck beforehand.
    /// </summary>
    public void CreateCardList()
    {
        foreach (Transform child in transform)
        {

            if (child.gameObject.name != "s_Slots" && child.gameObject.name != "extra_Slots" && child.gameObject.name != "UIVC")
            {

                Deck.Add(child.gameObject);
            }

        }

    }
    /// <summary>
    /// Appends each child of the scene object named "s_Slots" to Slots in hierarchy order; it
    /// throws if no such object is found.
    /// </summary>
    public void CreateSlotList()
    {
        GameObject SlotsTransform = GameObject.Find("s_Slots");
        int order = -1;
        foreach (Transform child in SlotsTransform.transform)
        {
            order++;
            Slots.Add(child.gameObject);
        }

    }
    public void ShuffleCardList()
    {


        // Fisher–Yates shuffle: each position i swaps with a random index from i to the end. The
        // integer Random.Range excludes its upper bound, so every index stays in range.
        for (int i = 0; i < Deck.Count; i++)
        {
            GameObject temp = Deck[i];
            int randomIndex = Random.Range(i, Deck.Count);
            Deck[i] = Deck[randomIndex];
            Deck[randomIndex] = temp;
        }
        // The first card in Deck gets the highest order, so with 30 cards the orders run from 30
        // down to 1 and Deck[0] sits on top.
        int topSortingOrder = Deck.Count;
        foreach (var card in Deck)
        {
            card.gameObject.GetComponent<SpriteRenderer>().sortingOrder = topSortingOrder;

            topSortingOrder--;
        }
        // Starting the coroutine runs it immediately up to its first yield, so the first cross
        // card is placed before ResetEverything continues.
        StartCoroutine(DealCardList());
    }

    /// <summary>
    /// Deals Deck in order. Cards 0 to 4 go face up onto the five slots as the cross, card 5 goes
    /// face up to the discard pile as the salvation card, and every later card goes into Stock face
    /// down with slot 0.
    /// </summary>
    public IEnumerator DealCardList()
    {
        int j = -1;

        foreach (var go in Deck)
        {

            // j counts from 0, so cards 0 to 4 fill Slots[0] to Slots[4] and get slot numbers 1 to
            // 5.
            if (++j < 5)
            {
                Peaks.Add(go);
                // Retaken after each cross card, so the snapshot matches Peaks once all five are
                // dealt.
                OriginalPeaks.Clear();
                OriginalPeaks = new List<GameObject>(Peaks);

                go.GetComponent<CardController>().slot = j + 1;
                go.GetComponent<CardController>().cardCover = false;
                Uncovers.Add(go);
                go.transform.DOMove(Slots[j].transform.position, 0.5f);
                Slots[j].GetComponent<VCSlotController>().occupied = true;
                yield return new WaitForSeconds(0.2f);
            }
            else if (j >= 5)
            {
                // This is set again on every non-cross card, not only once.
                var variableManager = Engine.GetService<ICustomVariableManager>();
                string Value = "true";
                variableManager.SetVariableValue("deckWasDealt", Value);
                if (!cardAdded)
                {

                    // Extra pause before the salvation card, on top of the 0.2 s the last cross
                    // card already waited.
                    yield return new WaitForSeconds(0.2f);
                    cardAdded = true;
                    go.GetComponent<CardController>().cardCover = false;
                    go.GetComponent<CardController>().discarded = true;
                    go.transform.DOMove(discardPile, 0.2f);
                    currentDiscardCardNumber = go.GetComponent<CardController>().cardNumber;
                    // Support is empty at this point, so outside miracle mode the salvation total
                    // equals this card's number.
                    SetSalvationScore();

                    CardDiscarded = go;
                }
                else
                {
                    go.GetComponent<CardController>().slot = 0;
                    Stock.Add(go);
                }
                yield return new WaitForSeconds(0.1f);
            }
            // Cross cards draw at order 1 and every other card at 2, replacing the stacking set by
            // the shuffle.
            if (j < 5)
            {
                go.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
            }
            else
            {
                go.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;
            }
        }
    }

    /// <summary>
    /// Yields once, then clears all state and rebuilds the game. ShuffleCardList starts the deal
    /// partway through this method. The resets that follow it run before the deal reaches the
    /// salvation card about 1.2 s later, so they don't wipe the CardDiscarded or salvation text
    /// that the deal sets.
    /// </summary>
    private IEnumerator ResetEverything()
    {
        yield return new WaitForSeconds(0f);
        currentDiscardCardNumber = 0;
        cardsDiscarded = 0;
        possibleMov = false;
        cardAdded=false;
        // ResetPosition walks the scene children, so it does not depend on Deck, which is cleared
        // next.
        ResetPosition();
        DummySupport.Clear();
        Deck.Clear();
        Slots.Clear();
        Uncovers.Clear();
        Stock.Clear();
        Peaks.Clear();
        PeaksDummy.Clear();
        Support.Clear();
        MiracleSupport.Clear();

        Score.Clear();
        OriginalPeaks.Clear();
        MiracleToMove.Clear();
        SupportToMove.Clear();
        // Score was just cleared, so this sets score to 0 and shows "0".
        GetScore();
        milagro=false;
        tied=false;
        empates = 0;

        turnOverSalvation = false;
        // These must follow the clears: CreateCardList and CreateSlotList only append, so without
        // the clears every card and slot would be listed twice.
        CreateCardList();
        CreateSlotList();
        ShuffleCardList();
        
        discardCardToFlip = 0;
        var variableManager = Engine.GetService<ICustomVariableManager>();
        // Re-enables turning over, which the flip methods set to false once the last stock card is
        // used.
        variableManager.SetVariableValue("solitaireVCCanTurnOver", "true");
        condenaNumber = 0;
        salvationNumber = 0;
        ScoreScore.GetComponent<TextMeshProUGUI>().text = "0";
        CondenaScore.GetComponent<TextMeshProUGUI>().text = "0";
        SalvationScore.GetComponent<TextMeshProUGUI>().text = "0";
        CardDiscarded = null;
        CardTurnedOver = null;

    }

    /// <summary>
    /// Called every frame: solitaireVCCanSupport is "false" exactly when the cross is empty.
    /// </summary>
    public void CheckPeaksNull()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        if (Peaks.Count == 0)
        {
            variableManager.SetVariableValue("solitaireVCCanSupport", "false");
        }
        else
        {
            variableManager.SetVariableValue("solitaireVCCanSupport", "true");
        }
    }
    /// <summary>
    /// Highlights the first cross card and tells scripts whether the highlight can move, so Peaks
    /// must hold at least one card. With a single card, left and right both land on index 0, hence
    /// solitaireVCCannotSelect is "true".
    /// </summary>
    public void InitialSelect()
    {
        Peaks[0].gameObject.GetComponent<CardController>().selected = true;
        currentSelectedCardIndex = 0;
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        if (Peaks.Count > 1)
        {
            variableManager.SetVariableValue("solitaireVCCannotSelect", "false");
            variableManager.SetVariableValue("solitaireVCCanSupport", "true");
        }
        else
        {
            variableManager.SetVariableValue("solitaireVCCannotSelect", "true");
            variableManager.SetVariableValue("solitaireVCCanSupport", "true");
        }

    }
    /// <summary>
    /// Clears the highlight on every cross card and resets the index; cards already in support are
    /// left untouched.
    /// </summary>
    public void Deselect()
    {
        foreach (var card in Peaks)
        {
            card.GetComponent<CardController>().selected = false;
        }
        currentSelectedCardIndex = 0;
    }
    /// <summary>
    /// Moves the highlight one card left, wrapping from first to last: with 4 cards, index 0 goes
    /// to 3.
    /// </summary>
    public void SelectCardLeft()
    {
        if (currentSelectedCardIndex == 0)
        {
            Peaks[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
            Peaks[Peaks.Count - 1].gameObject.GetComponent<CardController>().selected = true;
            currentSelectedCardIndex = Peaks.Count - 1;
        }
        else
        {
            Peaks[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
            Peaks[currentSelectedCardIndex - 1].gameObject.GetComponent<CardController>().selected = true;
            currentSelectedCardIndex = currentSelectedCardIndex - 1;
        }
    }

    /// <summary>
    /// Moves the highlight one card right, wrapping from last to first: with 4 cards, index 3 goes
    /// to 0.
    /// </summary>
    public void SelectCardRight()
    {

        if (currentSelectedCardIndex == Peaks.Count - 1)
        {
            Peaks[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
            Peaks[0].gameObject.GetComponent<CardController>().selected = true;
            currentSelectedCardIndex = 0;
        }
        else
        {
            Peaks[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
            Peaks[currentSelectedCardIndex + 1].gameObject.GetComponent<CardController>().selected = true;
            currentSelectedCardIndex = currentSelectedCardIndex + 1;
        }
    }
    /// <summary>
    /// Flips the next stock card. Normally it becomes the condemnation card and the hand is judged
    /// at once. When turnOverSalvation was set by a win, the card instead becomes the new salvation
    /// card and the support lists start empty. When turning over is blocked, it reports "99" in
    /// VC_handResult.
    /// </summary>
    public void TurnOverVC()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        var solitaireCanTurnOver = variableManager.GetVariableValue("solitaireVCCanTurnOver");
        Debug.Log("ACA");

        // Both capitalisations of true count as allowed.
        if (solitaireCanTurnOver == "True" || solitaireCanTurnOver == "true")
        {



            if (!turnOverSalvation)
            {

                Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardCover = false;
                // DOMove only starts a 0.2 s tween; the card's data changes below take effect
                // immediately.
                Stock[discardCardToFlip].gameObject.transform.DOMove(condenaSlot.position, 0.2f);
                condenaNumber = Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardNumber;

                Stock[discardCardToFlip].gameObject.GetComponent<CardController>().discarded = true;


                // Draws above cross cards at order 1 and support cards, whose orders start at 5.
                Stock[discardCardToFlip].gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;

                CardTurnedOver = Stock[discardCardToFlip].gameObject;

                // On the last stock card the index is not advanced and turning over is switched
                // off, so the next call answers "99" instead of reading past the end of Stock.
                if (discardCardToFlip == Stock.Count - 1)
                {
                    variableManager.SetVariableValue("solitaireVCCanTurnOver", "false");
                }
                else
                {
                    discardCardToFlip++;
                }


                SetCondenaScore();

                // Must follow the condemnation update: the judgement compares the condenaNumber
                // just set against the salvation total built from the support picks.
                CheckIfWinHand();
            }
            else
            {
                turnOverSalvation = false;
                // The new hand starts with empty support lists.
                Support.Clear();
                MiracleSupport.Clear();

                Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardCover = false;
                Stock[discardCardToFlip].gameObject.GetComponent<CardController>().discarded = true;
                Stock[discardCardToFlip].gameObject.transform.DOMove(discardPile, 0.2f);
                currentDiscardCardNumber = Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardNumber;
                // Support is now empty, so outside miracle mode the salvation total equals the new
                // card's number.
                SetSalvationScore();

                CardDiscarded = Stock[discardCardToFlip].gameObject;

                if (discardCardToFlip == Stock.Count - 1)
                {
                    variableManager.SetVariableValue("solitaireVCCanTurnOver", "false");
                }
                else
                {
                    discardCardToFlip++;
                }

            }



        }
        else
        {
            Debug.Log("SALE");
            variableManager.SetVariableValue("VC_handResult", "99");
        }



    }
    /// <summary>
    /// First step of a miracle. It keeps the current Support in SupportToMove and flips the next
    /// stock card to the miracle salvation position. After 0.3 s TurnOverVC3 flips the miracle
    /// condemnation card. Invoke finds that method by its name string, so renaming TurnOverVC3
    /// breaks the chain without a compile error.
    /// </summary>
    public void TurnOverVC2()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        var solitaireCanTurnOver = variableManager.GetVariableValue("solitaireVCCanTurnOver");

        if (solitaireCanTurnOver == "True" || solitaireCanTurnOver == "true")
        {

            SupportToMove = new List<GameObject>(Support);
            Support.Clear();

            Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardCover = false;
            Stock[discardCardToFlip].gameObject.GetComponent<CardController>().discarded = true;

            Stock[discardCardToFlip].gameObject.GetComponent<CardController>().transform.DOMove(SalvationMiracle.position, 0.2f);
            currentDiscardCardNumber = Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardNumber;

            // In miracle mode this total is scorePreMilagro plus MiracleSupport, not this card;
            // the miracle outcome compares only the two flipped cards.
            SetSalvationScore();

            MiracleSalvacion = Stock[discardCardToFlip].gameObject;

            CondenaScore.GetComponent<TextMeshProUGUI>().text = "0";

            if (discardCardToFlip == Stock.Count - 1)
            {
                variableManager.SetVariableValue("solitaireVCCanTurnOver", "false");
            }
            else
            {
                discardCardToFlip++;
            }

            MiracleToMove.Add(MiracleSalvacion);
            // The sorting order follows the count in MiracleToMove, so each later miracle card
            // draws above the earlier ones.
            MiracleSalvacion.GetComponent<SpriteRenderer>().sortingOrder = MiracleToMove.Count;
            // If this flip used the last stock card, turning over is now off and TurnOverVC3
            // reports "99" instead of flipping.
            Invoke("TurnOverVC3", 0.3f);
        }
        else
        {
            variableManager.SetVariableValue("VC_handResult", "99");
        }
    }

    /// <summary>
    /// Second step of a miracle, run by Invoke from TurnOverVC2: it flips the next stock card to
    /// the miracle condemnation position and decides the miracle.
    /// </summary>
    public void TurnOverVC3()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        var solitaireCanTurnOver = variableManager.GetVariableValue("solitaireVCCanTurnOver");

        if (solitaireCanTurnOver == "True" || solitaireCanTurnOver == "true")
        {
            Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardCover = false;
            Stock[discardCardToFlip].gameObject.transform.DOMove(CondenaMiracle.position, 0.2f);
            condenaNumber = Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardNumber;

            Stock[discardCardToFlip].gameObject.GetComponent<CardController>().discarded = true;


            Stock[discardCardToFlip].gameObject.GetComponent<SpriteRenderer>().sortingOrder = 10;

            MiracleCondena = Stock[discardCardToFlip].gameObject;

            if (discardCardToFlip == Stock.Count - 1)
            {
                variableManager.SetVariableValue("solitaireVCCanTurnOver", "false");
            }
            else
            {
                discardCardToFlip++;
            }

            MiracleToMove.Add(MiracleCondena);
            MiracleCondena.GetComponent<SpriteRenderer>().sortingOrder = MiracleToMove.Count;
            CondenaScore.GetComponent<TextMeshProUGUI>().text = MiracleCondena.GetComponent<CardController>().cardNumber.ToString();
            CheckIfMiracleWon();
        }
        else
        {
            variableManager.SetVariableValue("VC_handResult", "99");
        }

    }

    /// <summary>
    /// Decides a miracle by the two flipped card numbers alone, ignoring the support totals. A win
    /// adds the ties in empates to crucesVC: with crucesVC "2" and empates 1 it becomes "3". A loss
    /// drops the gathered cards from MiracleToMove, and a tie adds one to empates.
    /// </summary>
    void CheckIfMiracleWon()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        if (MiracleSalvacion.GetComponent<CardController>().cardNumber > MiracleCondena.GetComponent<CardController>().cardNumber)
        {
            variableManager.SetVariableValue("VC_handResult", "1");


            var cruces = variableManager.GetVariableValue("crucesVC");

            int crucesVC = 0;
            // A value that fails to parse counts as 0.
            int.TryParse(cruces, out crucesVC);
            crucesVC += empates;
            string newCantidadCruces = crucesVC.ToString();
            variableManager.SetVariableValue("crucesVC", newCantidadCruces);
            empates = 0;

            // MiracleWon moves the cards after a 1 s pause, then deals the next salvation card
            // through TurnOverVC.
            StartCoroutine(MiracleWon());
        }
        else if (MiracleSalvacion.GetComponent<CardController>().cardNumber < MiracleCondena.GetComponent<CardController>().cardNumber)
        {
            variableManager.SetVariableValue("VC_handResult", "2");
            MiracleToMove.Clear();
        }
        else if (MiracleSalvacion.GetComponent<CardController>().cardNumber == MiracleCondena.GetComponent<CardController>().cardNumber)
        {
            variableManager.SetVariableValue("VC_handResult", "3");
            empates++;
        }

    }

    /// <summary>
    /// Moves the highlighted cross card to the next support position. If several cards are marked
    /// selected, the last one in Peaks is taken; with none selected, only the peak list is rebuilt.
    /// </summary>
    public void SelectCardFromCross()
    {
        GameObject card = null;
        foreach (var go in Peaks)
        {
            if (go.GetComponent<CardController>().selected)
            {
                card = go;
            }
        }

        if (card != null)
        {
            EmptySlot(card);
            card.GetComponent<CardController>().selected = false;
            card.GetComponent<CardController>().discarded = true;

            if (milagro)
            {
                MiracleSupport.Add(card);
                // In miracle mode the position counts both support lists, so miracle picks
                // continue after the normal ones: with two Support cards, the first miracle pick
                // goes to support slot 3. A count above 5 matches no case, so the card is not
                // moved.
                switch (MiracleSupport.Count + Support.Count)
                {

                    case 1:

                        card.transform.DOMove(support_slot_1.position, 0.5f);

                        break;

                    case 2:

                        card.transform.DOMove(support_slot_2.position, 0.5f);

                        break;
                    case 3:

                        card.transform.DOMove(support_slot_3.position, 0.5f);

                        break;

                    case 4:

                        card.transform.DOMove(support_slot_4.position, 0.5f);

                        break;

                    case 5:

                        card.transform.DOMove(support_slot_5.position, 0.5f);

                        break;
                }
            }
            else
            {
                Support.Add(card);
                // Support.Count has just grown, so the first pick lands on support slot 1, and
                // counts above 5 move nothing.
                switch (Support.Count)
                {

                    case 1:

                        card.transform.DOMove(support_slot_1.position, 0.5f);

                        break;

                    case 2:

                        card.transform.DOMove(support_slot_2.position, 0.5f);

                        break;
                    case 3:

                        card.transform.DOMove(support_slot_3.position, 0.5f);

                        break;

                    case 4:

                        card.transform.DOMove(support_slot_4.position, 0.5f);

                        break;

                    case 5:

                        card.transform.DOMove(support_slot_5.position, 0.5f);

                        break;
                }

            }


            SetSalvationScore();
        }
        // Runs even when nothing was picked, which also resets the highlight index to 0.
        ReArrangePeakList();
        // With no peak selected there is no card to add for MiracleWon.
        if (milagro && card != null)
        {
            MiracleToMove.Add(card);
        }
    }

    /// <summary>
    /// Drops discarded cards from Peaks, keeping the rest in order, then restacks the support
    /// cards. Support cards take orders from 5 upward and MiracleSupport continues after them: two
    /// Support cards and one MiracleSupport card get 5, 6 and 7.
    /// </summary>
    private void ReArrangePeakList()
    {
        PeaksDummy.Clear();
        foreach (var card in Peaks)
        {
            if (card.GetComponent<CardController>().discarded == false)
            {
                PeaksDummy.Add(card);
            }
        }
        Peaks.Clear();
        Peaks = new List<GameObject>(PeaksDummy);

        // The highlighted card has just left, so the index restarts at the first card.
        currentSelectedCardIndex = 0;

        var topSortingorderSupport = 5;
        foreach (var card in Support)
        {

            card.gameObject.GetComponent<SpriteRenderer>().sortingOrder = topSortingorderSupport;

            topSortingorderSupport++;

        }
        foreach (var card in MiracleSupport)
        {

            card.gameObject.GetComponent<SpriteRenderer>().sortingOrder = topSortingorderSupport;

            topSortingorderSupport++;

        }
    }

    /// <summary>
    /// Frees the CruzSlot entry for the card's slot number, 1 to 5. Slot 0, which stock cards
    /// carry, matches no case.
    /// </summary>
    void EmptySlot(GameObject card)
    {
        switch (card.GetComponent<CardController>().slot)
        {

            case 1:

                CruzSlot[0].GetComponent<VCSlotController>().occupied = false;

                break;

            case 2:

                CruzSlot[1].GetComponent<VCSlotController>().occupied = false;

                break;

            case 3:

                CruzSlot[2].GetComponent<VCSlotController>().occupied = false;

                break;

            case 4:

                CruzSlot[3].GetComponent<VCSlotController>().occupied = false;

                break;

            case 5:

                CruzSlot[4].GetComponent<VCSlotController>().occupied = false;

                break;



        }
    }

    /// <summary>
    /// Computes the salvation total. Normally it is the discard card plus every Support card: a
    /// discarded 4 with support cards 3 and 2 gives 9. In miracle mode it is scorePreMilagro plus
    /// the MiracleSupport cards: a lost hand at 7 plus a miracle pick of 5 gives 12.
    /// </summary>
    void SetSalvationScore()
    {
        int tempNumber = 0;
        if (!milagro)
        {
            foreach (var card in Support)
            { tempNumber += card.GetComponent<CardController>().cardNumber; }
            salvationNumber = currentDiscardCardNumber + tempNumber;
        }
        else
        {
            foreach (var card in MiracleSupport)
            { tempNumber += card.GetComponent<CardController>().cardNumber; }
            salvationNumber = scorePreMilagro + tempNumber;

        }

        SalvationScore.GetComponent<TextMeshProUGUI>().text = salvationNumber.ToString();
    }

    void SetCondenaScore()
    {
        CondenaScore.GetComponent<TextMeshProUGUI>().text = condenaNumber.ToString();

    }

    /// <summary>
    /// Judges a normal hand. Salvation above condemnation is a win ("1") and starts HandWon. Below
    /// is a loss ("2") and stores the salvation total in scorePreMilagro as the miracle base. Equal
    /// is a tie ("3") and counts in empates. In every case Peaks is snapshotted for undo.
    /// </summary>
    void CheckIfWinHand()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        if (salvationNumber > condenaNumber)
        {
            Debug.Log("Ganaste");
            variableManager.SetVariableValue("VC_handResult", "1");

            StartCoroutine(HandWon());

        }
        else if (condenaNumber > salvationNumber)
        {
            Debug.Log("Perdiste");
            scorePreMilagro = salvationNumber;
            variableManager.SetVariableValue("VC_handResult", "2");

        }
        else if (condenaNumber == salvationNumber)
        {
            Debug.Log("Empataste");
            variableManager.SetVariableValue("VC_handResult", "3");
            empates++;

        }
        OriginalPeaks.Clear();
        OriginalPeaks = new List<GameObject>(Peaks);

    }



    /// <summary>
    /// Support is emptied before the 1 s wait, so the pile is built from the DummySupport copy.
    /// After the wait, the old support cards, the salvation card and the condemnation card go face
    /// down to the score pile, and the next salvation card is dealt.
    /// </summary>
    IEnumerator HandWon()
    {
        DummySupport.Clear();
        DummySupport = new List<GameObject>(Support);
        Support.Clear();
        yield return new WaitForSeconds(1f);
        foreach (var card in DummySupport)
        {
            card.transform.DOMove(ScorePile.position, 0.5f);
            Score.Add(card);
            card.GetComponent<CardController>().cardCover = true;
        }
        CardDiscarded.transform.DOMove(ScorePile.position, 0.5f);
        Score.Add(CardDiscarded);
        CardDiscarded.GetComponent<CardController>().cardCover = true;

        CardTurnedOver.transform.DOMove(ScorePile.position, 0.5f);
        Score.Add(CardTurnedOver);
        CardTurnedOver.GetComponent<CardController>().cardCover = true;
        Support.Clear();

        GetScore();
        yield return new WaitForSeconds(0.2f);
        CondenaScore.GetComponent<TextMeshProUGUI>().text = "0";
        turnOverSalvation = true;
        // turnOverSalvation makes this call deal a new salvation card rather than another
        // condemnation card.
        TurnOverVC();
    }

    /// <summary>
    /// Removes repeated references, since some cards reach Score through more than one list, then
    /// counts the rest: a card added twice counts once.
    /// </summary>
    void GetScore()
    {
        Score = Score.Distinct().ToList();
        ScoreScore.GetComponent<TextMeshProUGUI>().text = Score.Count.ToString();
        score = Score.Count;

    }

    /// <summary>
    /// Returns every card in the active support list (Support normally, MiracleSupport in miracle
    /// mode) to its dealt position. Each card is marked undiscarded and its CruzSlot entry occupied
    /// again. Peaks is then restored from OriginalPeaks and the salvation total recomputed. All
    /// picks are undone together, not one at a time.
    /// </summary>
    public void UndoAllVC()
    {
        if (!milagro)
        {
            if (Support.Count != 0)
            {
                foreach (var card in Support)
                {
                    // Cards return to the slot position they were dealt to, and their slot in
                    // CruzSlot is occupied again.
                    switch (card.GetComponent<CardController>().slot)
                    {

                        case 1:

                            card.transform.DOMove(Slots[0].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 2:

                            card.transform.DOMove(Slots[1].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 3:

                            card.transform.DOMove(Slots[2].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 4:

                            card.transform.DOMove(Slots[3].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 5:

                            card.transform.DOMove(Slots[4].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;
                    }
                    // Cross cards carry slot 1 to 5, so slot - 1 indexes CruzSlot the same way
                    // EmptySlot does.
                    CruzSlot[card.GetComponent<CardController>().slot - 1].GetComponent<VCSlotController>().occupied = true;
                }
                // Peaks comes back from the last snapshot rather than being rebuilt from the
                // returned cards.
                Peaks = new List<GameObject>(OriginalPeaks);
                Support.Clear();
                SetSalvationScore();
            }
        }
        else
        {
            if (MiracleSupport.Count != 0)
            {
                foreach (var card in MiracleSupport)
                {
                    switch (card.GetComponent<CardController>().slot)
                    {

                        case 1:

                            card.transform.DOMove(Slots[0].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 2:

                            card.transform.DOMove(Slots[1].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 3:

                            card.transform.DOMove(Slots[2].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 4:

                            card.transform.DOMove(Slots[3].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;

                        case 5:

                            card.transform.DOMove(Slots[4].transform.position, 0.5f);
                            card.GetComponent<CardController>().discarded = false;
                            break;
                    }
                    CruzSlot[card.GetComponent<CardController>().slot - 1].GetComponent<VCSlotController>().occupied = true;
                    // Back on the cross, so MiracleWon does not send it to the score pile.
                    MiracleToMove.Remove(card);
                }

                Peaks = new List<GameObject>(OriginalPeaks);

                MiracleSupport.Clear();
                SetSalvationScore();
            }
        }

    }

    /// <summary>
    /// Called every frame: VCcanUndo is "true" exactly when the support list for the current mode
    /// holds cards.
    /// </summary>
    private void CheckIfUndoPossible()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        if (!milagro)
        {
            if (Support.Count != 0)
            {
                variableManager.SetVariableValue("VCcanUndo", "true");
            }
            else
            {
                variableManager.SetVariableValue("VCcanUndo", "false");
            }
        }
        else
        {
            if (MiracleSupport.Count != 0)
            {
                variableManager.SetVariableValue("VCcanUndo", "true");
            }
            else
            {
                variableManager.SetVariableValue("VCcanUndo", "false");
            }
        }



    }

    /// <summary>
    /// Resets empates. If the current salvation and condemnation totals are equal, it sets
    /// milagroVC to "true" and counts that tie as the first in empates; otherwise milagroVC is
    /// "false".
    /// </summary>
    public void ConfirmMiracle()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        int miracleCardsNumber = 0;
        empates = 0;
        foreach (var card in MiracleSupport)
        {
            miracleCardsNumber += card.GetComponent<CardController>().cardNumber;
        }
        if (salvationNumber == condenaNumber)
        {
            variableManager.SetVariableValue("milagroVC", "true");

            empates++;
        }
        else
        {
            variableManager.SetVariableValue("milagroVC", "false");
        }


    }

    /// <summary>
    /// Works like HandWon, but also scores the Support cards saved by TurnOverVC2, the
    /// MiracleSupport picks and every card in MiracleToMove, including both miracle flips. A card
    /// reached through two lists is added twice, and GetScore's Distinct counts it once.
    /// </summary>
    private IEnumerator MiracleWon()
    {
        DummySupport.Clear();
        DummySupport = new List<GameObject>(Support);
        Support.Clear();
        yield return new WaitForSeconds(1f);
        foreach (var card in SupportToMove)
        {
            card.transform.DOMove(ScorePile.position, 0.5f);
            Score.Add(card);
            card.GetComponent<CardController>().cardCover = true;
        }
        foreach (var card in DummySupport)
        {
            card.transform.DOMove(ScorePile.position, 0.5f);
            Score.Add(card);
            card.GetComponent<CardController>().cardCover = true;
        }
        foreach (var card in MiracleSupport)
        {
            card.transform.DOMove(ScorePile.position, 0.5f);
            Score.Add(card);
            card.GetComponent<CardController>().cardCover = true;
        }

        CardDiscarded.transform.DOMove(ScorePile.position, 0.5f);
        Score.Add(CardDiscarded);
        CardDiscarded.GetComponent<CardController>().cardCover = true;

        CardTurnedOver.transform.DOMove(ScorePile.position, 0.5f);
        Score.Add(CardTurnedOver);
        CardTurnedOver.GetComponent<CardController>().cardCover = true;
        Support.Clear();
        MiracleSupport.Clear();

        // MiracleToMove holds the two flipped miracle cards and the cross cards picked in miracle
        // mode.
        foreach (var card in MiracleToMove)
        {
            card.transform.DOMove(ScorePile.position, 0.5f);
            card.GetComponent<CardController>().cardCover = true;
            Score.Add(card);
        }
        MiracleToMove.Clear();

        GetScore();
        yield return new WaitForSeconds(0.2f);
        CondenaScore.GetComponent<TextMeshProUGUI>().text = "0";
        turnOverSalvation = true;
        SupportToMove.Clear();
        TurnOverVC();
    }

    /// <summary>
    /// Sets crossCanBeReplenishVC to "true" only when the cross has fewer than 5 cards and crucesVC
    /// parses to more than 0.
    /// </summary>
    public void CheckIfCrossReplenish()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }
        var cruces = variableManager.GetVariableValue("crucesVC");

        int crucesVC = 0;
        int.TryParse(cruces, out crucesVC);

        if (Peaks.Count < 5 && crucesVC > 0)
        {
            variableManager.SetVariableValue("crossCanBeReplenishVC", "true");
        }
        else
        {
            variableManager.SetVariableValue("crossCanBeReplenishVC", "false");
        }

    }
    /// <summary>
    /// Fills each free CruzSlot in order with the next stock card, face up. The card gets that
    /// slot's 1-based number and joins Peaks, then Peaks is sorted by slot and snapshotted for
    /// undo. With slots 2 and 4 free, the next two stock cards get slots 2 and 4.
    /// </summary>
    public void ReplenishCruz()
    {
        int counter = 1;
        foreach (var card in CruzSlot)
        {
            var variableManager = Engine.GetService<ICustomVariableManager>();
            if (variableManager == null) { return; }
            var solitaireCanTurnOver = variableManager.GetVariableValue("solitaireVCCanTurnOver");

            if (solitaireCanTurnOver == "True" || solitaireCanTurnOver == "true")
            {
                if (!card.GetComponent<VCSlotController>().occupied)
                {
                    // The flag is switched off before the last stock card is placed, so that card
                    // is still dealt and any later free slot reports "99" instead.
                    if (discardCardToFlip == Stock.Count - 1)
                    {
                        variableManager.SetVariableValue("solitaireVCCanTurnOver", "false");
                    }
                    Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardCover = false;
                    Stock[discardCardToFlip].gameObject.transform.DOMove(card.transform.position, 0.2f);
                    Stock[discardCardToFlip].gameObject.GetComponent<CardController>().slot = counter;
                    card.GetComponent<VCSlotController>().occupied = true;
                    Peaks.Add(Stock[discardCardToFlip].gameObject);

                    discardCardToFlip++;


                }

                // counter also advances past occupied slots, so it equals the slot's 1-based
                // position in CruzSlot.
                counter++;
            }
            else
            {
                variableManager.SetVariableValue("VC_handResult", "99");
            }

        }
        // Replenished cards were appended at the end, so sorting restores slot order for
        // selection.
        Peaks = Peaks.OrderBy(e => e.GetComponent<CardController>().slot).ToList();
        OriginalPeaks.Clear();
        OriginalPeaks = new List<GameObject>(Peaks);
    }
}
