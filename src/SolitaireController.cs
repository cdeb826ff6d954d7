/*
 * Deals and plays a solitaire with the card objects parented to this panel, reading and writing
 * game state as Naninovel custom variables. DealSolitaire stops any running deal and starts
 * ResetEverything, which resets every card, rebuilds the card and slot lists and shuffles. The
 * shuffle starts DealCardList, which lays the first 28 cards into rows of 3, 6, 9 and 10 and keeps
 * the rest as a stock. Play then runs through the public methods: selection walks Uncovers,
 * DiscardCard plays the selected card onto the discard pile and TurnOverCard flips the next stock
 * card there.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using Naninovel;

//Este es el PANEL. El script que integra todo el funcionamiento del solitario.
public class SolitaireController : MonoBehaviour
{
    /// <summary>
    /// All cards under this panel except the s_Slots holder, in shuffled order after
    /// ShuffleCardList; that order decides which cards become peaks and which become stock.
    /// </summary>
    List<GameObject> Deck = new List<GameObject>();
    /// <summary>
    /// Target positions taken from the children of s_Slots in hierarchy order; Slots[k] receives
    /// the k-th dealt card, so at least 28 are needed.
    /// </summary>
    List<GameObject> Slots = new List<GameObject>();
    /// <summary>
    /// Face-up, not yet discarded peak cards the player can select, sorted by x;
    /// currentSelectedCardIndex points into this list.
    /// </summary>
    List<GameObject> Uncovers = new List<GameObject>();
    /// <summary>
    /// Cards dealt after the first 28 that were not sent to the discard pile during the deal;
    /// TurnOverCard consumes them in list order through discardCardToFlip.
    /// </summary>
    List<GameObject> Stock = new List<GameObject>();
    /// <summary>
    /// The first 28 dealt cards; index k is the card sent to Slots[k], and UnlockNewCards relies on
    /// indices 0–2, 3–8, 9–17 and 18–27 being the four rows, from the back-most drawn to the
    /// front-most.
    /// </summary>
    List<GameObject> Peaks = new List<GameObject>();
    int i = -1;
    Vector3 originalPosition;
    Vector3 discardPile = new Vector3(0.134f, -0.023f, 0);
    /// <summary>
    /// Rank on top of the discard pile; 0 means nothing has been discarded yet, and then no rank
    /// passes any DiscardCard check.
    /// </summary>
    public int currentDiscardCardNumber;
    public int currentSelectedCardIndex;
    /// <summary>
    /// Sorting order for the next card put on the discard pile, raised after each one so the newest
    /// discard is drawn above older ones and above the peak rows, whose orders are 1 to 4.
    /// </summary>
    int topMost = 25;
    /// <summary>
    /// Index into Stock of the next card TurnOverCard will flip.
    /// </summary>
    int discardCardToFlip = 0;

    /// <summary>
    /// Peak cards played by DiscardCard; reaching 28 means every peak is cleared.
    /// </summary>
    public int cardsDiscarded;

    /// <summary>
    /// Set during the deal when a stock card is one rank from any uncovered card; only
    /// ResetEverything sets it back to false.
    /// </summary>
    bool possibleMov;
    /// <summary>
    /// Keeps the deal from sending more than one stock card to the discard pile.
    /// </summary>
    bool cardAdded;

    void Start()
    {
        // ResetPosition stacks cards here, so this must have run before the first deal.
        originalPosition = new Vector3 (-0.134f, -0.023f, 0);

    }

    void Update()
    {

    updateCardsDiscardedWithNani();    
    }

    void updateCardsDiscardedWithNani(){
        var customVariableManager = Engine.GetService<ICustomVariableManager>();

        if (customVariableManager == null){
            return;
        }

        // Naninovel variables hold strings, so the count is written with ToString each frame and
        // scripts always see the current value.
        customVariableManager.SetVariableValue("cardsDiscardedNani", cardsDiscarded.ToString());
    }

    public void DealSolitaire()
    {
        Deck = new List<GameObject>();
        Slots = new List<GameObject>();
        Uncovers = new List<GameObject>();
        Stock = new List<GameObject>();

        // Stops any deal still running so two deal coroutines never write the same lists, and
        // its card moves, so they do not fight the new ones.
        StopAllCoroutines();
        foreach (Transform child in transform) DOTween.Kill(child);
        StartCoroutine(ResetEverything());
    }

    public void ResetPosition()
    {
        // The local i is declared inside the loop, so it restarts at -1 for every child and each
        // card is given the same sorting order; ShuffleCardList assigns distinct orders
        // afterwards.
        foreach (Transform child in transform)
        {
          int i = -1;

          // The s_Slots holder is a sibling of the cards and is skipped; every other child must
          // carry a CardController and a SpriteRenderer.
          if (child.gameObject.name != "s_Slots"){
          i ++;
          // Stacks every card face down on the undealt pile position, cleared of discard and
          // selection flags.
          child.transform.position = originalPosition;
          child.gameObject.GetComponent<CardController>().cardCover = true;
          child.gameObject.GetComponent<CardController>().discarded = false;
          child.gameObject.GetComponent<CardController>().selected = false;
          child.gameObject.GetComponent<SpriteRenderer>().sortingOrder = i;
          }
          

        }
    }

    public void CreateCardList()
    {
    foreach (Transform child in transform)
        {
            if(child.gameObject.name != "s_Slots"){
                // Appends to the existing list, so Deck has to be cleared first, as
                // ResetEverything does.
                Deck.Add(child.gameObject);
            }
            
        }   
    }

        public void CreateSlotList()
    {
        // Found by name in the whole scene, not only under this panel; slot order is that object's
        // child order.
        var slots = GameObject.Find("s_Slots");
        int j = -1;

        foreach (Transform child in slots.transform)
        {
            j ++;

        Slots.Add(child.gameObject);
        }   
    }

    public void ShuffleCardList()
    {   

        int orderInLayer;

        // Fisher–Yates shuffle: the int overload of Random.Range excludes its upper bound, so
        // position i swaps with a random card from i to the end, possibly itself.
        for (int i = 0; i < Deck.Count; i++)
        {
            GameObject temp = Deck[i];
            int randomIndex = Random.Range(i, Deck.Count);
            Deck[i] = Deck[randomIndex];
            Deck[randomIndex] = temp;
        }

        // Sorting orders then run from Deck.Count down to 1 in deck order; with 10 cards the first
        // gets 10 and the last 1.
        orderInLayer = Deck.Count;

        foreach (GameObject go in Deck)
        {

        go.gameObject.GetComponent<SpriteRenderer>().sortingOrder = orderInLayer;
        orderInLayer --;

        }

        // Dealing starts from here, so each shuffle begins a new deal coroutine.
        StartCoroutine (DealCardList());
    }

    public IEnumerator DealCardList()
    {
        int k = -1;

        foreach (GameObject go in Deck)
        {
            k++;

            // The first 28 cards become peaks, with slot numbers 1–28 and Slots[k] as destination.
            if (k < 28)
            {
                //add cards to the peaks list
                Peaks.Add(go);
                go.GetComponent<CardController>().slot = k+1;

            // Only k 18–27, the last row of ten, starts face up and selectable.
            if (k > 17){
            //fake cover removed
            go.GetComponent<CardController>().cardCover = false;

            //Add the cards that are supposed to be open to the uncovers list
            Uncovers.Add(go);


            }

                // Each move lasts 0.5 s but the next card starts after 0.2 s, so several cards are
                // in flight at once.
                go.transform.DOMove(Slots[k].transform.position, 0.5f, false);
                yield return new WaitForSeconds(0.2f);
            }

            // Every later card is a stock candidate; each one sets deckWasDealt again and waits
            // 0.3 s before being checked against Uncovers.
            if(k >= 28){
            var customVariableManager = Engine.GetService<ICustomVariableManager>();
            string variableValue = "true";

            customVariableManager.SetVariableValue("deckWasDealt", variableValue);

            yield return new WaitForSeconds(0.3f);

            //check matches in discardicle pile
            CheckPossibleMovements(go);

            // Only the first stock card one rank from an uncovered card goes to the discard pile;
            // possibleMov stays true afterwards, but cardAdded sends each later card to Stock. If
            // none matches, currentDiscardCardNumber stays 0.
            if (possibleMov && !cardAdded){

            cardAdded = true;

            go.GetComponent<CardController>().cardCover = false;

            // This card leaves Uncovers and Stock through the discarded flag but does not raise
            // cardsDiscarded.
            go.GetComponent<CardController>().discarded = true;
            go.transform.DOMove(discardPile, 0.2f, false);

            currentDiscardCardNumber = go.GetComponent<CardController>().cardNumber;

            yield return new WaitForSeconds(0.2f);
            } else {

            // Stock cards get slot 0, outside the peak range 1–28.
            go.GetComponent<CardController>().slot = 0;

            //add cards for the stock list, after each one, the match is checked
            Stock.Add(go);

            }

            }

            // Rows by dealing index: 0–2 get order 1, 3–8 order 2, 9–17 order 3 and 18–27 order 4,
            // so each later row draws over the one before; stock cards keep their shuffle order.
            if(k < 3) {go.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;}
            if(k >= 3 && k < 9) {go.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;}
            if(k >= 9 && k < 18) {go.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 3;}
            if(k >= 18 && k < 28) {go.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 4;}

        }

        //init the list aligned from right to left on X
        SortbyXUncovers();
        // Ascending sorting order puts the last-dealt stock card first, since ShuffleCardList gave
        // later cards lower orders.
        SortStockByOrder();

    }

    /// <summary>
    /// Sets possibleMov when go is exactly one rank above or below any uncovered card, for example
    /// a stock 6 or 8 against an uncovered 7; unlike DiscardCard, 1 and 13 are not adjacent here.
    /// </summary>
    void CheckPossibleMovements(GameObject go){
    //checking every uncovered card
    foreach (GameObject go2 in Uncovers)
    {
        //if the discarded card is one digit higher or lowest then the uncovered, possible Mov is true.
            if(go2.GetComponent<CardController>().cardNumber +1 == go.GetComponent<CardController>().cardNumber ||
            go2.GetComponent<CardController>().cardNumber -1 == go.GetComponent<CardController>().cardNumber)

            {possibleMov = true;}
    }

    }


    IEnumerator ResetEverything()
    {

    // Yields once, so the reset runs on a later frame rather than inside the DealSolitaire call.
    yield return new WaitForSeconds(0);

    currentDiscardCardNumber = 0;
    cardsDiscarded = 0;
    possibleMov = false;
    cardAdded = false;


    //reset position
    ResetPosition();


    //clear lists
    Deck.Clear();
    // Cleared so CreateSlotList does not append a second copy of the slots.
    Slots.Clear();
    Uncovers.Clear();
    Stock.Clear();
    Peaks.Clear();

    //Make a list with all the cards in the table
    CreateCardList();

    //Make a list with all the slots in the table
    CreateSlotList();

    //Shuffle all cards
    ShuffleCardList();

    //initialize! The card we want to discard from beginning is
    discardCardToFlip = 0;

    
    var customVariableManager = Engine.GetService<ICustomVariableManager>();

    string variableValue = customVariableManager.GetVariableValue("canTurnOver");
    // The value read above is replaced unconditionally, so every new deal allows turning over
    // stock cards again.
    variableValue = "true";

    customVariableManager.SetVariableValue("canTurnOver", variableValue);

    }

    /// <summary>
    /// Rebuilds Uncovers from scratch; UncoverCardsToList alone appends, so on a filled list it
    /// would add cards twice.
    /// </summary>
    public void UncoverCardsToList_0(){
        Uncovers.Clear();
        UncoverCardsToList();
    }


    public void UncoverCardsToList()
    {   
        // Scans the whole Deck, so peaks opened by UnlockNewCards join the list once their
        // cardCover is false.
        foreach (GameObject go in Deck)
        {
            if(go.GetComponent<CardController>().cardCover == false 
            && go.GetComponent<CardController>().discarded == false){
            Uncovers.Add(go);

           }
        }
        SortbyXUncovers();
    }

    public void SortbyXUncovers(){
            // Ascending x makes index 0 the leftmost card, the order SelectCardLeft and
            // SelectCardRight walk.
            Uncovers = Uncovers.OrderBy(o=>o.transform.position.x).ToList();

    }

    public void SortStockByOrder(){
            Stock = Stock.OrderBy(o=>o.GetComponent<SpriteRenderer>().sortingOrder).ToList();

    }

    public void InitialSelect()
    {   
        // Uncovers must hold at least one card, or the index throws.
        Uncovers[0].gameObject.GetComponent<CardController>().selected = true;
        currentSelectedCardIndex = 0;
    }

    public void Deselect()
    {   
    foreach (GameObject go in Uncovers)
        {
        go.GetComponent<CardController>().selected = false;
        }

        // The index returns to 0 with nothing selected; InitialSelect marks that card again.
        currentSelectedCardIndex = 0;
    }

    public void SelectCardLeft()
    {
        // Moving left from the first card wraps to the last; with 10 cards, index 0 goes to 9.
        if (currentSelectedCardIndex == 0)
        {
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
            Uncovers[Uncovers.Count-1].gameObject.GetComponent<CardController>().selected = true;
            currentSelectedCardIndex = Uncovers.Count-1;

        } else

        {
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
            Uncovers[currentSelectedCardIndex-1].gameObject.GetComponent<CardController>().selected = true;
            currentSelectedCardIndex --;
        }
    }

        public void SelectCardRight()
    {

        // Moving right from the last card wraps back to index 0.
        if (currentSelectedCardIndex == Uncovers.Count-1)
            {
                Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
                Uncovers[0].gameObject.GetComponent<CardController>().selected = true;
                currentSelectedCardIndex = 0;
            } else
            {
                Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().selected = false;
                Uncovers[currentSelectedCardIndex+1].gameObject.GetComponent<CardController>().selected = true;
                currentSelectedCardIndex ++; 
            }
    }

    /// <summary>
    /// Publishes whether the selection sits at either end of Uncovers as "true" or "false" in
    /// s_cantMoveLeft and s_cantMoveRight; with a single card both become "true".
    /// </summary>
    void controlIndicatorLimits(){
            var customVariableManager = Engine.GetService<ICustomVariableManager>();

            string variableValueL = customVariableManager.GetVariableValue("s_cantMoveLeft");
            string variableValueR = customVariableManager.GetVariableValue("s_cantMoveRight");

            if (currentSelectedCardIndex == 0){
                variableValueL = "true";
                customVariableManager.SetVariableValue("s_cantMoveLeft", variableValueL);
            } else
            {
                variableValueL = "false";
                customVariableManager.SetVariableValue("s_cantMoveLeft", variableValueL);
            }

            if(currentSelectedCardIndex == Uncovers.Count-1){
                variableValueR = "true";
                customVariableManager.SetVariableValue("s_cantMoveRight", variableValueR);
            } else
            {
                variableValueR = "false";
                customVariableManager.SetVariableValue("s_cantMoveRight", variableValueR);
            }
    }

    public void TurnOverCard()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        string variableValue = customVariableManager.GetVariableValue("colorBetRed");

        Debug.Log(variableValue);

        // Only the exact string "True" counts as a red bet; "true" or null count as black.
        bool colorBet = variableValue == "True" ? true : false; 

        // A wrong guess only sets solitaireLost; the card is flipped in both branches.
        if (colorBet == Stock[discardCardToFlip].gameObject.GetComponent<CardController>().red){
            TurnOverCard2();
        } else 
        {
            variableValue = customVariableManager.GetVariableValue("solitaireLost");
            variableValue = "true";
            customVariableManager.SetVariableValue("solitaireLost", variableValue);
            TurnOverCard2(); 
        }

    }

    /// <summary>
    /// Stock must be non-empty; discardCardToFlip walks it from index 0.
    /// </summary>
    public void TurnOverCard2(){
        Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardCover = false;
        Stock[discardCardToFlip].gameObject.transform.DOMove(discardPile, 0.2f, false);
        currentDiscardCardNumber = Stock[discardCardToFlip].gameObject.GetComponent<CardController>().cardNumber;
        Stock[discardCardToFlip].gameObject.GetComponent<CardController>().discarded = true;
        Stock[discardCardToFlip].gameObject.GetComponent<SpriteRenderer>().sortingOrder = topMost;
        topMost ++;

        // At the last stock card the index stays where it is and canTurnOver becomes "false".
        if (discardCardToFlip == Stock.Count-1){

            var customVariableManager = Engine.GetService<ICustomVariableManager>();
            string variableValue = customVariableManager.GetVariableValue("canTurnOver");
            variableValue = "false";

            customVariableManager.SetVariableValue("canTurnOver", variableValue);

        } else 
        {
            discardCardToFlip ++;
        }
    }

    /// <summary>
    /// Opens a card in the first three rows once both cards overlapping it in the next row are
    /// discarded. Rows 0–2 and 3–8 pair up per peak (3 and 4 open 0), while 9–17 sits over the
    /// continuous row 18–27, so card n there opens from n+9 and n+10, e.g. 12 from 21 and 22.
    /// </summary>
    public void UnlockNewCards()
    {

        // Only cardCover changes; an opened card becomes selectable after Uncovers is rebuilt, for
        // example by UncoverCardsToList_0.
        if (Peaks[3].GetComponent<CardController>().discarded == true && Peaks[4].GetComponent<CardController>().discarded == true) 
            {Peaks[0].GetComponent<CardController>().cardCover = false;}

        if (Peaks[5].GetComponent<CardController>().discarded == true && Peaks[6].GetComponent<CardController>().discarded == true) 
            {Peaks[1].GetComponent<CardController>().cardCover = false;}

        if (Peaks[7].GetComponent<CardController>().discarded == true && Peaks[8].GetComponent<CardController>().discarded == true) 
            {Peaks[2].GetComponent<CardController>().cardCover = false;}

        if (Peaks[9].GetComponent<CardController>().discarded == true && Peaks[10].GetComponent<CardController>().discarded == true) 
            {Peaks[3].GetComponent<CardController>().cardCover = false;}

        if (Peaks[10].GetComponent<CardController>().discarded == true && Peaks[11].GetComponent<CardController>().discarded == true) 
            {Peaks[4].GetComponent<CardController>().cardCover = false;}

        if (Peaks[12].GetComponent<CardController>().discarded == true && Peaks[13].GetComponent<CardController>().discarded == true) 
            {Peaks[5].GetComponent<CardController>().cardCover = false;}

        if (Peaks[13].GetComponent<CardController>().discarded == true && Peaks[14].GetComponent<CardController>().discarded == true) 
            {Peaks[6].GetComponent<CardController>().cardCover = false;}

        if (Peaks[15].GetComponent<CardController>().discarded == true && Peaks[16].GetComponent<CardController>().discarded == true) 
            {Peaks[7].GetComponent<CardController>().cardCover = false;}

        if (Peaks[16].GetComponent<CardController>().discarded == true && Peaks[17].GetComponent<CardController>().discarded == true) 
            {Peaks[8].GetComponent<CardController>().cardCover = false;}

        if (Peaks[18].GetComponent<CardController>().discarded == true && Peaks[19].GetComponent<CardController>().discarded == true) 
            {Peaks[9].GetComponent<CardController>().cardCover = false;}

        if (Peaks[19].GetComponent<CardController>().discarded == true && Peaks[20].GetComponent<CardController>().discarded == true) 
            {Peaks[10].GetComponent<CardController>().cardCover = false;}

        if (Peaks[20].GetComponent<CardController>().discarded == true && Peaks[21].GetComponent<CardController>().discarded == true) 
            {Peaks[11].GetComponent<CardController>().cardCover = false;}

        if (Peaks[21].GetComponent<CardController>().discarded == true && Peaks[22].GetComponent<CardController>().discarded == true) 
            {Peaks[12].GetComponent<CardController>().cardCover = false;}

        if (Peaks[22].GetComponent<CardController>().discarded == true && Peaks[23].GetComponent<CardController>().discarded == true) 
            {Peaks[13].GetComponent<CardController>().cardCover = false;}

        if (Peaks[23].GetComponent<CardController>().discarded == true && Peaks[24].GetComponent<CardController>().discarded == true) 
            {Peaks[14].GetComponent<CardController>().cardCover = false;}

        if (Peaks[24].GetComponent<CardController>().discarded == true && Peaks[25].GetComponent<CardController>().discarded == true) 
            {Peaks[15].GetComponent<CardController>().cardCover = false;}

        if (Peaks[25].GetComponent<CardController>().discarded == true && Peaks[26].GetComponent<CardController>().discarded == true) 
            {Peaks[16].GetComponent<CardController>().cardCover = false;}

        if (Peaks[26].GetComponent<CardController>().discarded == true && Peaks[27].GetComponent<CardController>().discarded == true) 
            {Peaks[17].GetComponent<CardController>().cardCover = false;}

    }

    public void DiscardCard()
    {
        //Arm the condition to call the Nani variable setting from here
        var customVariableManager = Engine.GetService<ICustomVariableManager>();

        string variableValue = customVariableManager.GetVariableValue("canDiscard");
        
        // Example: with an 8 on the pile a 7 or 9 passes; with a 13 on the pile a 1 or 12 passes.
        int cardSelected = Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().cardNumber;

    // A 1 also follows a 13, and a 13 also follows a 1, so rank wraps around here.
    if(cardSelected == 1){
        if(currentDiscardCardNumber == 13 || currentDiscardCardNumber == 2){
            Uncovers[currentSelectedCardIndex].gameObject.transform.DOMove(discardPile, 0.2f, false);
            currentDiscardCardNumber = Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().cardNumber;
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().discarded = true;
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<SpriteRenderer>().sortingOrder = topMost;
            topMost ++;

        variableValue = "true";
        customVariableManager.SetVariableValue("canDiscard", variableValue);

        // A discard can free cards in the row behind, so covers are rechecked after each success.
        UnlockNewCards();
        // Only this method raises the count, and Uncovers holds only peak cards, so it counts
        // peaks.
        cardsDiscarded ++;

        } else


        {
        variableValue = "false";
        customVariableManager.SetVariableValue("canDiscard", variableValue);
        }
    }
    
    else if(cardSelected == 13){
                if(currentDiscardCardNumber == 1 || currentDiscardCardNumber == 12){
            Uncovers[currentSelectedCardIndex].gameObject.transform.DOMove(discardPile, 0.2f, false);
            currentDiscardCardNumber = Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().cardNumber;
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().discarded = true;
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<SpriteRenderer>().sortingOrder = topMost;
            topMost ++;

        variableValue = "true";
        customVariableManager.SetVariableValue("canDiscard", variableValue);

        UnlockNewCards();
        cardsDiscarded ++;

        } else


        {
        variableValue = "false";
        customVariableManager.SetVariableValue("canDiscard", variableValue);
        }
    } else if(cardSelected > 1 && cardSelected < 13){
        if(cardSelected == currentDiscardCardNumber-1
         || cardSelected == currentDiscardCardNumber+1)
        {
            Uncovers[currentSelectedCardIndex].gameObject.transform.DOMove(discardPile, 0.2f, false);
            currentDiscardCardNumber = Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().cardNumber;
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<CardController>().discarded = true;
            Uncovers[currentSelectedCardIndex].gameObject.GetComponent<SpriteRenderer>().sortingOrder = topMost;
            topMost ++;

        variableValue = "true";
        customVariableManager.SetVariableValue("canDiscard", variableValue);

        UnlockNewCards();
        cardsDiscarded ++;

        }  else


        {
        variableValue = "false";
        customVariableManager.SetVariableValue("canDiscard", variableValue);
        }
    }

    // 28 equals the number of peaks, so s_win becomes "true" once every peak card is discarded; it
    // is checked after each call, successful or not.
    if (cardsDiscarded == 28){
        Debug.Log("WINWINWINWINWIN");
             
        variableValue = customVariableManager.GetVariableValue("s_win");
            
        variableValue = "true";
        customVariableManager.SetVariableValue("s_win", variableValue);
        }
    }
}
