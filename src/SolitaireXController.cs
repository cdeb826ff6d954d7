/*
 * Runs a solitaire where face-up cards from nine slots are added to or subtracted from a base card
 * drawn from the stock, aiming for a sum of ten. Enabling the object resets every card, then a
 * chain of coroutines shuffles, deals nine cards to the slots, slides the rest aside as the stock
 * and reveals the stock's last card as the base, TurnSum[0]. The public methods move cards between
 * the Uncovers, TurnSum, Stock and ScoreTens lists, while Update publishes button states and the
 * score to Naninovel variables every frame. Card slides use DOTween, and most list or sum changes
 * that follow a slide wait in timed coroutines of about the tween length.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using TMPro;
using DG.Tweening;
using System.Linq;

public class SolitaireXController : MonoBehaviour{
    public TextMeshProUGUI currentSumText;
    public TextMeshProUGUI currentTotalCards;

    /// <summary>
    /// Running value shown in currentSumText: the base card's number plus or minus each card moved
    /// onto it; ConvertTen scores the row only when it is exactly 10.
    /// </summary>
    private int currentSum;
    /// <summary>
    /// Count of cards in ScoreTens, published every frame as superTenScore.
    /// </summary>
    private int currentTotal;
    /// <summary>
    /// Position in Uncovers of the highlighted card; it indexes the list's current order, which
    /// RearrangeUncoversList re-sorts by slot.
    /// </summary>
    private int currentSelectedIndex;
    /// <summary>
    /// World position of the base card; moved cards land at its x plus 0.1 per card already in
    /// TurnSum.
    /// </summary>
    private Vector3 sumPosition;
    private Vector3 originalPosition;

    /// <summary>
    /// controlEnableMoveCard stays true through the opening deal and turns false when it ends;
    /// until then the Enable methods keep the last value of their flags instead of dropping them to
    /// false.
    /// </summary>
    private bool moveCardEnabled = true;
    private bool controlEnableMoveCard = true;
    private bool newCardEnabled = true;
    private bool controlNewCardEnable = true;
    private bool undoEnabled;
    private bool sumIsTen;
    /// <summary>
    /// Set when neither a base card nor stock remains; it keeps xMoveCardEnabled false even if
    /// Uncovers still holds cards.
    /// </summary>
    private bool endGame;

    /// <summary>
    /// Current base card; ToggleCorrectIcon compares colours against it, and RevealFirstCard and
    /// ConvertTen set it to the card that becomes TurnSum[0].
    /// </summary>
    public GameObject initialCard;

    /// <summary>
    /// Deck holds every card in shuffled order, Slots the children of "x_slots", Uncovers the
    /// face-up cards in slots, and Stock the undealt cards, always drawn from the end.
    /// </summary>
    List<GameObject> Deck = new();
    List<GameObject> Slots = new();
    List<GameObject> Uncovers = new();
    List<GameObject> Stock = new();
    /// <summary>
    /// The row being summed: index 0 is the base card, later entries are cards moved from slots in
    /// order, so undo pops from the end.
    /// </summary>
    List<GameObject> TurnSum = new();
    /// <summary>
    /// Every base card revealed and not yet scored; its last entry is the current base, and after a
    /// ten is scored the previous entry becomes the base again.
    /// </summary>
    List<GameObject> FirstElementsStack = new();
    /// <summary>
    /// Scored cards; their count is the score.
    /// </summary>
    List<GameObject> ScoreTens = new();
    /// <summary>
    /// Free slots gathered by DealToFreeSlots_00 for DealToFreeSlots_01 to refill.
    /// </summary>
    List<GameObject> SlotsToDealCardsTo = new();

    // Set in Awake, since OnEnable resets the cards to it before any Start.
    void Awake(){
        originalPosition = new Vector3(-0.134f, -0.023f, 0);
    }
    /// <summary>
    /// Republishes undo, move, new-card and score states every frame, so the Naninovel variables
    /// follow the lists without each action setting them.
    /// </summary>
    void Update(){   
        EnableUndo();
        EnableMoveCard();
        EnableNewCard();
        UpdateScoreVar();
    }

    private void UpdateScoreVar(){
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();
        variableManager.SetVariableValue("superTenScore", currentTotal.ToString());
    }

    private void EnableUndo(){
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();

        // Undo needs a card beyond the base; with only the base in TurnSum there is nothing to
        // return.
        if(TurnSum.Count > 1){
            undoEnabled = true;
        }else{
            undoEnabled = false;
        }
        variableManager.SetVariableValue("xUndoEnabled", undoEnabled.ToString());
    }

    private void EnableMoveCard(){
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();

        // After the deal has cleared controlEnableMoveCard, an empty Uncovers or endGame turns the
        // move button off; during the deal the previous value is kept.
        if(Uncovers.Count > 0 && !endGame){
            moveCardEnabled = true;
        }else if(controlEnableMoveCard == false){
            moveCardEnabled = false;
        }
        variableManager.SetVariableValue("xMoveCardEnabled", moveCardEnabled.ToString());
    }

    private void EnableNewCard(){
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();

        // True while Stock has cards, false once it is empty after the deal; gated by the same
        // controlEnableMoveCard flag as EnableMoveCard.
        if(Stock.Count > 0 ){
            newCardEnabled = true;
        }else if(controlEnableMoveCard == false){
            newCardEnabled = false;
        }
        variableManager.SetVariableValue("xNewCardEnabled", newCardEnabled.ToString() );
    }


    /// <summary>
    /// Every activation restarts the game: cards go back face-down to the pile position, then the
    /// deal chain begins.
    /// </summary>
    private void OnEnable(){
        ResetPosition();
        StartCoroutine(DealXSolitaire_00());
    }

    IEnumerator DealXSolitaire_00(){    //STARTS DEAL, CLEANS ALL LISTS
        currentSumText.text = " ";
        currentTotal = 0;

        controlEnableMoveCard = true;
        undoEnabled = false;
        controlNewCardEnable = true;
        sumIsTen = false;
        endGame = false;

        currentTotalCards.text = currentTotal.ToString();

        // The lists are cleared only after this 0.15 s pause, so Update keeps reading the previous
        // game's lists until then.
        yield return new WaitForSeconds(0.15f);

        currentSelectedIndex = 0;
        Deck.Clear();
        Slots.Clear();
        Uncovers.Clear();
        Stock.Clear();
        TurnSum.Clear();
        FirstElementsStack.Clear();
        ScoreTens.Clear();
        SlotsToDealCardsTo.Clear();

        // The two Create calls fill Deck and Slots; ShuffleCardList then starts DealXSolitaire_01,
        // which continues the chain.
        CreateCardList();
        CreateSlotList();
        ShuffleCardList();
    }
    IEnumerator DealXSolitaire_01(){    //THEN DEALS TO SLOTS
        int i = -1;
        
        foreach (GameObject card in Deck){
            i++;
            
            // Deck positions 0-8 go face-up to Slots 0-8, so Slots must hold at least nine
            // entries; every later card becomes stock. XSolitaire_CardController.slot is the
            // 0-based Slots index, while CardController.slot and XSlotController.slot are 1-based,
            // with 0 on CardController meaning stock.
            if(i < 9){
                Uncovers.Add(card);
                card.GetComponent<XSolitaire_CardController>().slot = i;
                card.GetComponent<CardController>().slot = i +1;
                Slots[i].GetComponent<XSlotController>().slot = i + 1;
                card.transform.DOMove(Slots[i].transform.position, 0.5f);

                Slots[i].GetComponent<XSlotController>().used = true;
                // Each dealt card takes 0.2 s, so the nine take 1.8 s; it turns face-up 0.05 s
                // into its 0.5 s slide.
                yield return new WaitForSeconds(0.05f);
                card.GetComponent<CardController>().cardCover = false;
                yield return new WaitForSeconds(0.15f);
            }else{
                card.GetComponent<CardController>().slot = 0;
                Stock.Add(card);
            }
        }
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();
        string binValue = "true";
        variableManager.SetVariableValue("deckWasDealt", binValue);

        // From here on, EnableMoveCard and EnableNewCard may switch their flags to false.
        controlEnableMoveCard = false;
        controlNewCardEnable = false;

        MoveDeckToTheSide();
    }


    /// <summary>
    /// Slides every stock card to x = -0.933, keeping y and z, then reveals the stock's last card
    /// as the first base; Stock must not be empty here.
    /// </summary>
    private void MoveDeckToTheSide(){
        foreach(GameObject card in Stock){
            card.transform.DOMove(new Vector3(-.933f, card.transform.position.y, card.transform.position.z), .3f);
        }
        GameObject lastCardInStock = Stock[Stock.Count - 1].gameObject;
        StartCoroutine(RevealFirstCard(lastCardInStock));
    } 

    /// <summary>
    /// Turns a stock card into the current base: after a delay it is uncovered, pushed on
    /// FirstElementsStack, slid to x = -0.633, appended to TurnSum and removed from Stock, and the
    /// running sum restarts at its number.
    /// </summary>
    IEnumerator RevealFirstCard(GameObject firstCard){
        initialCard = firstCard;
        // The delay is 0.4 s plus 0.1 s per card in TurnSum, so an empty row gives 0.4 s.
        float time = 0.1f * TurnSum.Count + 0.4f;
        yield return new WaitForSeconds(time);
        firstCard.GetComponent<CardController>().cardCover = false;
        FirstElementsStack.Add(firstCard);
        firstCard.transform.DOMove(new Vector3(-.633f, firstCard.transform.position.y, firstCard.transform.position.z), .2f);
        // sumPosition uses the target x, not the card's current x, because the slide has only just
        // begun.
        sumPosition =  new Vector3(-.633f, firstCard.transform.position.y, firstCard.transform.position.z);
        TurnSum.Add(firstCard);
        // Sorting order equals the card's stack position, so a newer base draws above older ones
        // beneath it.
        firstCard.GetComponent<SpriteRenderer>().sortingOrder = FirstElementsStack.IndexOf(firstCard);

        currentSum = firstCard.GetComponent<CardController>().cardNumber;
        currentSumText.text = currentSum.ToString();
        Stock.Remove(firstCard);
    }

    /// <summary>
    /// Every direct child except the "x_slots" holder is a card, taken in hierarchy order.
    /// </summary>
    public void CreateCardList(){
        foreach (Transform card in transform){
            if(card.gameObject.name != "x_slots"){              
                Deck.Add(card.gameObject);
            }
        }
    }
    public void CreateSlotList(){
        // Found by name anywhere in the scene; Slots keeps that holder's child order, which is the
        // slot numbering.
        GameObject slots = GameObject.Find("x_slots");

        int i = -1;
        foreach (Transform slot in slots.transform){
            i++;
            Slots.Add(slot.gameObject);
        }
    }

    /// <summary>
    /// Fisher-Yates shuffle: Random.Range with int arguments excludes the upper bound, so each
    /// position swaps with itself or a later card.
    /// </summary>
    public void ShuffleCardList(){  
        for (int t = 0; t < Deck.Count; t++){
            GameObject tmp = Deck[t];
            int r = Random.Range(t, Deck.Count);
            Deck[t] = Deck[r];
            Deck[r] = tmp;
        }

        // Draw order then falls along the deck: with N cards, Deck[0] gets N and the last card 1.
        int sorter = Deck.Count;        
        foreach (GameObject card in Deck){
            card.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sorter;
            sorter--;
        }
        StartCoroutine(DealXSolitaire_01());
    }

    /// <summary>
    /// Stacks every card face-down, unselected and not discarded at originalPosition, ready for a
    /// new deal.
    /// </summary>
    public void ResetPosition(){
        foreach (Transform card in transform){	// reset position of cards
            int sorter = -1;
            if(card.gameObject.name != "x_slots"){
                sorter++;
                card.transform.position = originalPosition;
                card.gameObject.GetComponent<CardController>().cardCover = true;
                card.gameObject.GetComponent<CardController>().discarded = false;
                card.gameObject.GetComponent<CardController>().selected = false;
                card.gameObject.GetComponent<SpriteRenderer>().sortingOrder = sorter;
                
            }
        }
    }

    /// <summary>
    /// Highlights the leftmost face-up card; Uncovers must not be empty.
    /// </summary>
    public void InitialSelect(){
        Uncovers[0].GetComponent<CardController>().selected = true;
        currentSelectedIndex = 0;
        ToggleCorrectIcon(Uncovers[0]);
    }

    public void DeselectAll(){
        foreach(GameObject card in Uncovers){
            card.GetComponent<CardController>().selected = false;
        }
    }

    /// <summary>
    /// Moves the highlight one place left in Uncovers, wrapping from the first card to the last;
    /// ToggleCorrectIcon sets the new card's plus or minus hint.
    /// </summary>
    public void SelectCardLeft(){
        if(currentSelectedIndex == 0){
            Uncovers[0].GetComponent<CardController>().selected = false;
            Uncovers[Uncovers.Count-1].GetComponent<CardController>().selected = true;
            ToggleCorrectIcon(Uncovers[Uncovers.Count-1]);
            currentSelectedIndex = Uncovers.Count - 1;
        }else{
            Uncovers[currentSelectedIndex].GetComponent<CardController>().selected = false;
            Uncovers[currentSelectedIndex - 1].GetComponent<CardController>().selected = true;
            ToggleCorrectIcon(Uncovers[currentSelectedIndex - 1]);
            currentSelectedIndex--;
        }
    }

    /// <summary>
    /// Mirror of SelectCardLeft, wrapping from the last card to the first.
    /// </summary>
    public void SelectCardRight(){
        if(currentSelectedIndex ==  Uncovers.Count - 1){
            Uncovers[Uncovers.Count-1].GetComponent<CardController>().selected = false;
            Uncovers[0].GetComponent<CardController>().selected = true;
            ToggleCorrectIcon(Uncovers[0]);
            currentSelectedIndex = 0;
        }else{
            Uncovers[currentSelectedIndex].GetComponent<CardController>().selected = false;
            Uncovers[currentSelectedIndex + 1].GetComponent<CardController>().selected = true;
            ToggleCorrectIcon(Uncovers[currentSelectedIndex + 1]);
            currentSelectedIndex++;
        }
    }

    public void MoveCardToSumList(){ // moves selected card
        // Only the first selected card in Uncovers moves; with none selected nothing happens.
        foreach(GameObject card in Uncovers){
            if(card.GetComponent<CardController>().selected){
                StartCoroutine(MoveCardToOtherSlot(card));
                break;
            }
        }
    }

    /// <summary>
    /// Moves one slot card onto the end of the sum row: its slot is freed, it slides into place,
    /// and its value is applied only after the 0.3 s slide. Example: with the base and one card in
    /// TurnSum, sumElements is 2 and the card lands 0.2 right of the base.
    /// </summary>
    IEnumerator MoveCardToOtherSlot(GameObject card){
        int sumElements = TurnSum.Count;
        float offsetPosition = GetNewSumPosition(sumElements);

        // 99 keeps the card above everything while it flies; after landing it sits sumElements
        // above the current base's order.
        card.GetComponent<SpriteRenderer>().sortingOrder = 99;

        Slots[card.GetComponent<XSolitaire_CardController>().slot].GetComponent<XSlotController>().used = false;
        card.transform.DOMove(new Vector3(sumPosition.x + offsetPosition, sumPosition.y, sumPosition.z), .3f);
        card.GetComponent<CardController>().selected = false;
        TurnSum.Add(card);
        Uncovers.Remove(card);
        // A card taken from the end of the row leaves the selection index inside the row.
        if(currentSelectedIndex > 0 && currentSelectedIndex >= Uncovers.Count){
            currentSelectedIndex = Uncovers.Count - 1;
        }

        yield return new WaitForSeconds(0.3f);

        card.GetComponent<SpriteRenderer>().sortingOrder = sumElements + FirstElementsStack[FirstElementsStack.Count-1].GetComponent<SpriteRenderer>().sortingOrder;
        // A card with the base's red flag adds, the other colour subtracts: a red 7 base and a
        // black 3 give 7 - 3 = 4.
        bool sumar = GetBoolSumar(card.GetComponent<CardController>().red);
        UpdateCurrentSum(card.GetComponent<CardController>().cardNumber, sumar);
    }

    /// <summary>
    /// Returns true when the given red flag matches the base card TurnSum[0], meaning the value is
    /// added; TurnSum must not be empty.
    /// </summary>
    private bool GetBoolSumar(bool sumar){
        if(TurnSum[0].GetComponent<CardController>().red == sumar){
                return true;
        }else{
            return false;
        }
    }

    /// <summary>
    /// Horizontal offset of a sum-row card: 0.1 per card before it, so index 3 gives 0.3.
    /// </summary>
    private float GetNewSumPosition(int index){
        return 0f + (.1f * index);
    }

    /// <summary>
    /// Restores slot order after cards are appended, so left/right selection follows the slots on
    /// screen; draw order is flattened to 1 once the 0.3 s slides end.
    /// </summary>
    private void RearrangeUncoversList(){
        Uncovers = Uncovers.OrderBy(e => e.GetComponent<XSolitaire_CardController>().slot).ToList();
        StartCoroutine(AdjustSortingOrder());
    } 

    IEnumerator AdjustSortingOrder(){
        yield return new WaitForSeconds(.3f);
        foreach(GameObject card in Uncovers){
            card.GetComponent<SpriteRenderer>().sortingOrder = 1; 
        }
    }

    public void ReturnLastCardInList(){ // moves last card from sumList
        GameObject card = TurnSum[TurnSum.Count - 1];        
        
        int userSlot = card.GetComponent<XSolitaire_CardController>().slot;
        Slots[card.GetComponent<XSolitaire_CardController>().slot].GetComponent<XSlotController>().used = true;
        TurnSum.Remove(card);       
        card.GetComponent<SpriteRenderer>().sortingOrder = 99;
        card.transform.DOMove(Slots[userSlot].transform.position, .3f);
        Uncovers.Add(card);

        int cardValue = card.GetComponent<CardController>().cardNumber; 
        bool sumar = GetBoolSumar(card.GetComponent<CardController>().red);
        // The sign is flipped to undo the card's effect: a black 3 that was subtracted from a red
        // base now adds 3 back.
        UpdateCurrentSum(cardValue, !sumar);
        RearrangeUncoversList();
    }

    public void UndoAllMovements(){
        StartCoroutine(UndoAllMoves());
    }
    /// <summary>
    /// Returns every card but the base to its slot, one per 0.08 s, without changing the sum per
    /// card; the sum is reset to the base's number at the end. Four cards in the row take 0.01 + 3
    /// × 0.08 = 0.25 s.
    /// </summary>
    IEnumerator UndoAllMoves(){
        yield return new WaitForSeconds(0.01f);
        while(TurnSum.Count > 1){
            GameObject card = TurnSum[TurnSum.Count - 1];        
            int userSlot = card.GetComponent<XSolitaire_CardController>().slot;
            Slots[card.GetComponent<XSolitaire_CardController>().slot].GetComponent<XSlotController>().used = true;
            TurnSum.Remove(card);       
            card.GetComponent<SpriteRenderer>().sortingOrder = 99;
            card.transform.DOMove(Slots[userSlot].transform.position, .3f);
            Uncovers.Add(card);
            yield return new WaitForSeconds(0.08f);
        }
        currentSum = TurnSum[0].GetComponent<CardController>().cardNumber;
        currentSumText.text = currentSum.ToString();
        RearrangeUncoversList();
    }

    /// <summary>
    /// A true sumar adds toSum and false subtracts it; the text is refreshed either way.
    /// </summary>
    private void UpdateCurrentSum(int toSum, bool sumar){
        if(sumar){
            currentSum = currentSum + toSum;
        }else{
            currentSum = currentSum - toSum;
        }
        currentSumText.text = currentSum.ToString();
    }

    /// <summary>
    /// Scores the row when the sum is exactly 10: every TurnSum card slides face-down to x = 1.0
    /// into ScoreTens, the current base leaves FirstElementsStack and the previous base, if any,
    /// becomes the new row. Otherwise only xSumIsTen is set to False. Nothing happens while
    /// FirstElementsStack is empty.
    /// </summary>
    public void ConvertTen(){
        if(FirstElementsStack.Count !=0){
            
            Debug.Log(FirstElementsStack[FirstElementsStack.Count-1].name);
            // Draw order counts down from 20, so the base, first in TurnSum, ends on top of the
            // scored cards.
            int sortingOrder = 20;
            if(currentSum == 10){
                IsItATen();
                sumIsTen = true;
                ControlTenToNaninovel(sumIsTen);

                foreach(GameObject card in TurnSum){
                    card.GetComponent<SpriteRenderer>().sortingOrder = sortingOrder;
                    card.transform.DOMove(new Vector3(1.0f, card.transform.position.y, card.transform.position.z), .2f);
                    card.GetComponent<CardController>().cardCover = true;
                    ScoreTens.Add(card);                                                            // ADD TO SCORING CARDS
                    sortingOrder--;
                }
                TurnSum.Clear();
                FirstElementsStack.Remove(FirstElementsStack[FirstElementsStack.Count-1]);

                if(FirstElementsStack.Count > 0){
                    TurnSum.Add(FirstElementsStack[FirstElementsStack.Count-1]);
                    TurnSum[TurnSum.Count - 1].GetComponent<SpriteRenderer>().sortingOrder = FirstElementsStack[FirstElementsStack.Count-1].GetComponent<SpriteRenderer>().sortingOrder;

                    
                    int cardToSum = TurnSum[0].GetComponent<CardController>().cardNumber;
                    
                    initialCard = FirstElementsStack[FirstElementsStack.Count - 1];


                    // GetBoolSumar compares TurnSum[0] with itself here and returns true, so with
                    // the sum zeroed, currentSum becomes the previous base's number.
                    bool sumar = GetBoolSumar(TurnSum[0].GetComponent<CardController>().red);
                    currentSum = 0;
                    UpdateCurrentSum(cardToSum, sumar);
                }else Debug.Log("no hay mas cartas");

                // Runs whether or not a base remains; SortScoreTens then refills free slots or
                // ends the game.
                StartCoroutine(SortScoreTens());
            }else{
                sumIsTen = false;
                ControlTenToNaninovel(sumIsTen);
            }
            sumIsTen = false;
        }
    }

    /// <summary>
    /// Publishes xIsItATen as True only when exactly ten cards made up the ten; it must run before
    /// TurnSum is cleared.
    /// </summary>
    public void IsItATen(){
        bool tenCards = false;
        if(TurnSum.Count == 10){
            tenCards = true;
        }
        Engine.GetService<ICustomVariableManager>().SetVariableValue("xIsItATen", tenCards.ToString());
    }

    private void ControlTenToNaninovel(bool ten){
        Engine.GetService<ICustomVariableManager>().SetVariableValue("xSumIsTen", ten.ToString());
    }

    /// <summary>
    /// The score counts scored cards, not tens: a ten of three cards and one of four give 7. The
    /// 0.21 s wait outlasts the 0.2 s slide before draw orders are flattened and slots refilled.
    /// </summary>
    IEnumerator SortScoreTens(){
        currentTotal = ScoreTens.Count;
        currentTotalCards.text = currentTotal.ToString();

        yield return new WaitForSeconds(0.21f);      
        foreach (GameObject card in ScoreTens){
            card.GetComponent<SpriteRenderer>().sortingOrder = 1;
        }
        DealToFreeSlots_00();
    }

    /// <summary>
    /// Collects every slot marked unused, then refills them when a base or stock remains; with
    /// neither, the game ends and the move and undo variables are forced to False.
    /// </summary>
    private void DealToFreeSlots_00(){
        SlotsToDealCardsTo.Clear();

        foreach(GameObject slot in Slots){
            if(!slot.GetComponent<XSlotController>().used){                 //SEARCH FOR FREE SLOTS
                SlotsToDealCardsTo.Add(slot);
            }
        }

        if(FirstElementsStack.Count != 0){
            StartCoroutine(DealToFreeSlots_01());
        }else{
            if(Stock.Count == 0){
                currentSumText.text = " ";                  
                bool binValue = false;
                endGame = true;
                ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>(); 
                variableManager.SetVariableValue("xMoveCardEnabled", binValue.ToString());
                variableManager.SetVariableValue("xUndoEnabled", binValue.ToString());
            }else{
                StartCoroutine(DealToFreeSlots_01());
            }
        }
    }

    /// <summary>
    /// Fills each free slot, in Slots order, face-up with the stock's last card every 0.1 s while
    /// stock lasts; then re-sorts Uncovers and, if no base is left, reveals the next stock card as
    /// base or ends the game with xNoMoreTurns True.
    /// </summary>
    IEnumerator DealToFreeSlots_01(){
        yield return new WaitForSeconds(0.1f);
        
        foreach(GameObject slot in SlotsToDealCardsTo){            
            if(Stock.Count > 0){
                GameObject card = Stock[Stock.Count - 1];

                Stock.Remove(card);              
                Uncovers.Add(card);
                
                // XSlotController.slot is 1-based, so subtracting 1 gives the Slots index stored
                // on XSolitaire_CardController.
                int cardSlot = slot.GetComponent<XSlotController>().slot - 1;
                
                card.GetComponent<CardController>().slot = slot.GetComponent<XSlotController>().slot;
                card.GetComponent<XSolitaire_CardController>().slot = cardSlot;
           
                card.transform.DOMove(Slots[cardSlot].transform.position, .3f);
                Slots[cardSlot].GetComponent<XSlotController>().used = true;
                card.GetComponent<CardController>().cardCover = false;
                
                yield return new WaitForSeconds(0.1f);
            }else{
                yield return new WaitForSeconds(0.01f);
                if(FirstElementsStack.Count == 0){ 
                    if(Stock.Count>0){
                        GameObject lastCardInStock = Stock[Stock.Count - 1].gameObject;
                        StartCoroutine(RevealFirstCard(lastCardInStock));
                    }
                }else{
                    if(Stock.Count > 0){
                        GameObject card = Stock[Stock.Count - 1];

                        Stock.Remove(card);          
                        Uncovers.Add(card);
                        
                        int cardSlot = slot.GetComponent<XSlotController>().slot - 1;
                        
                        card.GetComponent<CardController>().slot = slot.GetComponent<XSlotController>().slot;
                        card.GetComponent<XSolitaire_CardController>().slot = cardSlot;
                
                        card.transform.DOMove(Slots[cardSlot].transform.position, .3f);
                        Slots[cardSlot].GetComponent<XSlotController>().used = true;
                        card.GetComponent<CardController>().cardCover = false;
                        
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            }            
        }
        RearrangeUncoversList();
        
        // Slots are refilled before a new base is drawn, so the base comes from what the slots
        // left in Stock.
        if(FirstElementsStack.Count == 0){ 
            if(Stock.Count>0){
                GameObject lastCardInStock = Stock[Stock.Count - 1].gameObject;
                StartCoroutine(RevealFirstCard(lastCardInStock));
            }else{
                currentSumText.text = " ";
                bool binValue = true;
                bool binValue2 = false;
                endGame = true;
                ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>(); 
                variableManager.SetVariableValue("xMoveCardEnabled", binValue2.ToString());
                variableManager.SetVariableValue("xUndoEnabled", binValue2.ToString());
                variableManager.SetVariableValue("xNoMoreTurns", binValue.ToString());
                Debug.Log("no sale carta nueva");
            }
        }
    }
    
    /// <summary>
    /// Starts both coroutines in the same frame: UndoAllMoves empties the row back to the base
    /// while GetANewCard_01 waits for it, then drops the base from TurnSum and draws the next one;
    /// the old base stays in FirstElementsStack and can return after a ten.
    /// </summary>
    public void GetANewCard(){
        StartCoroutine(UndoAllMoves());
        StartCoroutine(GetANewCard_01());
    }

    IEnumerator GetANewCard_01(){
        // The wait is computed while TurnSum is still full: four cards give 0.6 s, against the
        // 0.25 s UndoAllMoves needs.
        yield return new WaitForSeconds(TurnSum.Count * 0.1f +  0.2f);
        // TurnSum must still hold the base here; once it is removed the row is empty, so
        // RevealFirstCard waits 0.4 s.
        TurnSum.Remove(TurnSum[0]);
        GameObject lastCardInStock = Stock.Count > 0 ? Stock[Stock.Count - 1].gameObject : null;
        if(Stock.Count > 0){
            StartCoroutine(RevealFirstCard(lastCardInStock));
        }else{
            // With no stock left no new base is drawn; xNoMoreTurns goes True and undo is switched
            // off.
            currentSumText.text = " ";
            bool binValue = true;
            bool binValue2 = false;
            ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>(); 
            variableManager.SetVariableValue("xNoMoreTurns", binValue.ToString());
            variableManager.SetVariableValue("xUndoEnabled", binValue2.ToString());
            Debug.Log("no sale carta nueva");
        }
        if(lastCardInStock != null){
            lastCardInStock.GetComponent<SpriteRenderer>().sortingOrder = FirstElementsStack.IndexOf(lastCardInStock); 
        }
        Debug.Log(TurnSum.Count);
        Debug.Log(FirstElementsStack.Count);
        
    }

    /// <summary>
    /// Shows "plus" on the card's hint icon (first child of its first child) when its red flag
    /// matches initialCard, otherwise "minus", matching the sign GetBoolSumar applies while
    /// initialCard is TurnSum[0].
    /// </summary>
    public void ToggleCorrectIcon(GameObject cardToCompare){
        if(cardToCompare.GetComponent<CardController>().red == initialCard.GetComponent<CardController>().red){
            cardToCompare.transform.GetChild(0).GetChild(0).GetComponent<iconHelpController>().iconHelper("plus");
        }else{
            cardToCompare.transform.GetChild(0).GetChild(0).GetComponent<iconHelpController>().iconHelper("minus");
        }
    }
}
