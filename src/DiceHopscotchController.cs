/*
 * Runs a dice-rolling hopscotch mini-game on ten slots in two rows of five (1–5 above 6–10, going
 * by the up and down moves) and reports its state to Naninovel script through custom variables. A
 * script calls HSCommand with a command name, which runs the matching method. Those methods read
 * or change the die's slot, top face (diceValue) and left face (diceValueLeft) on the dice
 * object's DiceHSController, and the withStone flags on each slot's DiceHopscotchSlotController.
 * Results go out as "True"/"False" or number strings in variables whose names start with HS.
 * RollDice picks the starting top face and keeps it as winCondition, the Move methods roll the die
 * one tile at a time, and CheckWinCondition compares the top face with winCondition again. A
 * separate selector, limited to slots 2–9, is moved through HSSelector and used by LeaveStone to
 * place stones.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Naninovel;
using System;

/// <summary>
/// Little game state lives here. Die faces and slot are on the dice object's DiceHSController, and
/// stones are on each slot's DiceHopscotchSlotController. Most fields below are copies refreshed at
/// the start of each move or check.
/// </summary>
public class DiceHopscotchController : MonoBehaviour
{
    /// <summary>
    /// Scene slots in board order: slot_1 to slot_5 form one row and slot_6 to slot_10 the other,
    /// with slot n+5 directly below slot n, as MoveDown maps it. Slots 2–9 need a child 0 with a
    /// SpriteRenderer for the selector marker and a child 1 with one for the stone marker, or the
    /// GetChild and GetComponent chains below fail.
    /// </summary>
    [Header("Slots")]
    public GameObject slot_1;
    public GameObject slot_2;
    public GameObject slot_3;
    public GameObject slot_4;
    public GameObject slot_5;
    public GameObject slot_6;
    public GameObject slot_7;
    public GameObject slot_8;
    public GameObject slot_9;
    public GameObject slot_10;
    /// <summary>
    /// Filled in Start from slot_1 to slot_10 in that order and appended to whatever the list
    /// already holds. CheckWinCondition, CheckStone and PickupStone iterate it, while the selector
    /// and stone-marker methods use the slot_ fields directly.
    /// </summary>
    public List<GameObject> Slots = new List <GameObject>();
    [Header("The Stuff")]
    public int currentDiceSlot;
    /// <summary>
    /// Top and left faces captured before a move, so the lookup tables read the old faces while
    /// they write new ones to the die.
    /// </summary>
    public int diceNumber;
    public int diceLeftNumber;
    /// <summary>
    /// Slot the stone selector points at; only values 2–9 have an effect in SelectPurge,
    /// ActivateSelector and LeaveStone. Start publishes the inspector value as HSSelector, and
    /// SelectPurge reads it back from that variable.
    /// </summary>
    public int selector;
    /// <summary>
    /// Top face rolled by RollDice; CheckWinCondition reports a win when the die's top face equals
    /// it again.
    /// </summary>
    public int winCondition;
    /// <summary>
    /// Must carry a DiceHSController; every move, check and reset fetches it with GetComponent.
    /// </summary>
    public GameObject dice;
    /// <summary>
    /// Which die moves stay on the board from the current slot. ChoicesPurge sets them and
    /// publishes them as HSMoveLeft, HSMoveUp, HSMoveRight and HSMoveDown.
    /// </summary>
    private bool left;
    private bool up;
    private bool right;
    private bool down;
    /// <summary>
    /// Which directions the selector can move from its slot within 2–9, set by SelectPurge and
    /// published as HSSelect*.
    /// </summary>
    private bool SelectLeft;
    private bool SelectUp;
    private bool SelectRight;
    private bool SelectDown;
    /// <summary>
    /// Recomputed from scratch on every CheckWinCondition call.
    /// </summary>
    private bool areThereStones;

    // Start is called before the first frame update
    void Start()
    {
        // Start exits before building Slots if the Naninovel variable service is unavailable, so
        // the list then stays as it was.
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null)
        {
            return;
        }

        // Publishes the inspector's initial selector, so a script can move the selector by
        // rewriting HSSelector before it calls SelectPurge.
        variableManager.SetVariableValue("HSSelector", selector.ToString());

        // With an empty list to start, Slots[i] is slot number i+1. CheckStone and PickupStone
        // still match by each slot's own slot value rather than by this position.
        Slots.Add(slot_1);
        Slots.Add(slot_2);
        Slots.Add(slot_3);
        Slots.Add(slot_4);
        Slots.Add(slot_5);
        Slots.Add(slot_6);
        Slots.Add(slot_7);
        Slots.Add(slot_8);
        Slots.Add(slot_9);
        Slots.Add(slot_10);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Entry point for Naninovel scripts: maps a command name to one method. Matching is exact and
    /// case-sensitive, and unknown names do nothing. Most handlers return their results only
    /// through HS variables, so a script reads those after the call.
    /// </summary>
    public void HSCommand(string command)
    {
        switch (command)
        {
            // Only publishes which moves are open. The Move commands below don't check those flags
            // themselves.
            case "ChoicesPurge":
                ChoicesPurge();
                break;
            case "MoveLeft":
                MoveLeft();
                break;
            case "MoveUp":
                MoveUp();
                break;
            case "MoveRight":
                MoveRight();
                break;
            case "MoveDown":
                MoveDown();
                break;
            case "RollDice":
                RollDice();
                break;
            case "ResetEverything":
                ResetEverything();
                break;
            case "SelectPurge":
                SelectPurge();
                break;
            case "LeaveStone":
                LeaveStone();
                break;
            case "PickupStone":
                PickupStone();
                break;
            case "CheckWinCondition":
                CheckWinCondition();
                break;
        }
    }

    /// <summary>
    /// Reads the selector slot back from HSSelector and works out which selector moves stay within
    /// slots 2–9. It publishes them as HSSelect* and then shows the marker on that slot. int.Parse
    /// throws if the variable does not hold a plain integer. A selector outside 2–9 leaves the four
    /// flags at their previous values, and those are still republished.
    /// </summary>
    public void SelectPurge()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null)
        {
            return;
        }

        // The field is overwritten from the variable every time, so a change made only to the
        // field, such as by ResetEverything, counts only once it is also in HSSelector.
        selector = int.Parse(variableManager.GetVariableValue("HSSelector"));

        // Flags follow the two-row board with slots 1 and 10 left out. For example, 5 can only go
        // left, because below it is 10 and to its right is the board edge. Likewise 6 can only go
        // right, because above it is 1. Slot 2 allows right to 3 and down to 7.
        switch (selector)
        {
            case 2:
                SelectLeft = false;
                SelectUp = false;
                SelectRight = true;
                SelectDown = true;
            break;
            case 3:
                SelectLeft = true;
                SelectUp = false;
                SelectRight = true;
                SelectDown = true;
            break;
            case 4:
                SelectLeft = true;
                SelectUp = false;
                SelectRight = true;
                SelectDown = true;
            break;
            case 5:
                SelectLeft = true;
                SelectUp = false;
                SelectRight = false;
                SelectDown = false;
            break;
            case 6:
                SelectLeft = false;
                SelectUp = false;
                SelectRight = true;
                SelectDown = false;
            break;
            case 7:
                SelectLeft = true;
                SelectUp = true;
                SelectRight = true;
                SelectDown = false;
            break;
            case 8:
                SelectLeft = true;
                SelectUp = true;
                SelectRight = true;
                SelectDown = false;
            break;
            case 9:
                SelectLeft = true;
                SelectUp = true;
                SelectRight = false;
                SelectDown = false;
            break;
        }

        // bool.ToString writes "True" or "False", which are the strings the HS flags carry.
        variableManager.SetVariableValue("HSSelectLeft", SelectLeft.ToString());
        variableManager.SetVariableValue("HSSelectUp", SelectUp.ToString());
        variableManager.SetVariableValue("HSSelectRight", SelectRight.ToString());
        variableManager.SetVariableValue("HSSelectDown", SelectDown.ToString());

        // Runs after the flags are written and uses the selector value just parsed, so the marker
        // shown matches the published position.
        ActivateSelector();
    }

    /// <summary>
    /// Shows at most one selector marker (child 0) by hiding every marker on slots 2–9 first. A
    /// selector outside 2–9 leaves all markers hidden.
    /// </summary>
    void ActivateSelector()
    {
        HideEverySelector();
        switch(selector)
        {
            case 2: slot_2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
            case 3: slot_3.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
            case 4: slot_4.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
            case 5: slot_5.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
            case 6: slot_6.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
            case 7: slot_7.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
            case 8: slot_8.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
            case 9: slot_9.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true; break;
        }
    }

    /// <summary>
    /// Places a stone on the selector's slot by showing its stone sprite (child 1) and setting
    /// withStone. CheckStone, PickupStone and CheckWinCondition read that flag. Selector markers
    /// are hidden first, so none stays visible after placement. Placing on a slot that already has
    /// a stone changes nothing further.
    /// </summary>
    void LeaveStone()
    {
        HideEverySelector();
        switch (selector)
        {
            case 2: slot_2.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_2.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
            case 3: slot_3.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_3.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
            case 4: slot_4.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_4.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
            case 5: slot_5.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_5.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
            case 6: slot_6.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_6.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
            case 7: slot_7.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_7.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
            case 8: slot_8.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_8.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
            case 9: slot_9.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true; slot_9.GetComponent<DiceHopscotchSlotController>().withStone = true; break;
        }
    }

    /// <summary>
    /// Slots 1 and 10 are not touched, matching the 2–9 range the selector can take.
    /// </summary>
    void HideEverySelector()
    {
        slot_2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_3.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_4.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_5.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_6.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_7.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_8.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_9.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }

    /// <summary>
    /// Clears both the stone sprite and the withStone flag on slots 2–9, so what is shown and what
    /// the checks read stay in step. Slots 1 and 10 are left as they are.
    /// </summary>
    void HideEveryStone()
    {
        slot_2.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_2.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_3.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_3.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_4.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_4.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_5.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_5.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_6.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_6.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_7.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_7.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_8.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_8.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_9.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false; slot_9.GetComponent<DiceHopscotchSlotController>().withStone = false;
    }

    /// <summary>
    /// Publishes HSIsOutHere as True only when the die sits on slot 10, the last tile in board
    /// order. It runs at the end of every move, so it reflects the slot just reached.
    /// </summary>
    private void CheckOutSlot()
    {
        bool isItTheOutSlot;

        if (currentDiceSlot == 10)
        {
            isItTheOutSlot = true;
        }
        else
        {
            isItTheOutSlot = false;
        }

        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        variableManager.SetVariableValue("HSIsOutHere", isItTheOutSlot.ToString());
    }

    /// <summary>
    /// Publishes two results: HSAreThereStones, which is True if any slot in Slots holds a stone,
    /// and HSIsWin, which is True when the die's top face equals the face rolled at the start. For
    /// example, if RollDice gives 4 and after several moves the top face is 4 again, HSIsWin is
    /// True on whatever slot the die stands.
    /// </summary>
    private void CheckWinCondition()
    {
        // Reset first, so a stone picked up since the last check no longer counts.
        areThereStones = false;

        // Every entry in Slots needs a DiceHopscotchSlotController, or the withStone access fails.
        // The scan runs before the service check, so the field is updated even when nothing is
        // published.
        foreach (GameObject Slot in Slots)
        {
            if (Slot.GetComponent<DiceHopscotchSlotController>().withStone)
            {
                areThereStones = true;
            }
        }

        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        variableManager.SetVariableValue("HSAreThereStones", areThereStones.ToString());

        bool areThereTheWinCondition;

        if (dice.GetComponent<DiceHSController>().diceValue == winCondition)
        {
            areThereTheWinCondition = true;
        }
        else
        {
            areThereTheWinCondition = false;
        }
        variableManager.SetVariableValue("HSIsWin", areThereTheWinCondition.ToString());
    }

     /// <summary>
     /// Matches tiles by the slot number stored on each slot's own controller, not by list
     /// position. It writes to "HSIsStoneHere" whether the die's tile holds a stone.
     /// </summary>
     void CheckStone()
    {
        // If no slot carries the number in currentDiceSlot, HSIsStoneHere is not written and keeps
        // whatever it held before.
        foreach (GameObject Slot in Slots)
        {
            if (Slot.GetComponent<DiceHopscotchSlotController>().slot == currentDiceSlot)
            {
                // The service is fetched inside the match; if it is missing, the return ends the
                // whole method, not just this slot.
                var variableManager = Engine.GetService<ICustomVariableManager>();
                if (variableManager == null) { return; }

                bool isThereAStone;

                isThereAStone = Slot.GetComponent<DiceHopscotchSlotController>().withStone;
                variableManager.SetVariableValue("HSIsStoneHere", isThereAStone.ToString());
            }           
        }
    }

    /// <summary>
    /// Removes the stone from the die's current tile only when the tile holds one and the top face
    /// is 1. On success it writes HSIsStoneHere False and HSConfirmPickup True and hides the stone
    /// sprite. Any other case on the matching tile, including an empty tile, writes HSConfirmPickup
    /// False. If no slot matches currentDiceSlot, neither variable is written.
    /// </summary>
    void PickupStone()
    {
        foreach (GameObject Slot in Slots)
        {
            if (Slot.GetComponent<DiceHopscotchSlotController>().slot == currentDiceSlot)
            {
                var variableManager = Engine.GetService<ICustomVariableManager>();
                if (variableManager == null) { return; }

                bool isThereAStone;
                bool diceValueIsOne;

                // For example, a die on slot 7 showing 1, with a stone there, picks it up. The
                // same tile showing 3 gives HSConfirmPickup False and the stone stays.
                if (Slot.GetComponent<DiceHopscotchSlotController>().withStone && dice.GetComponent<DiceHSController>().diceValue == 1)
                {
                    isThereAStone = false;
                    variableManager.SetVariableValue("HSIsStoneHere", isThereAStone.ToString());
                    Slot.GetComponent<DiceHopscotchSlotController>().withStone = false;
                    Slot.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
                    diceValueIsOne = true;
                    variableManager.SetVariableValue("HSConfirmPickup", diceValueIsOne.ToString());
                }
                else
                {
                    // Only a console message; the script learns of the failure through
                    // HSConfirmPickup.
                    Debug.Log("La tenes que agarrar con un 1 maestro.");
                    diceValueIsOne = false;
                    variableManager.SetVariableValue("HSConfirmPickup", diceValueIsOne.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Reads the die's slot into currentDiceSlot and publishes which of the four moves stay on the
    /// board as HSMove* variables. A slot outside 1–10 leaves the flags as they were, and those old
    /// values are still written.
    /// </summary>
    public void ChoicesPurge()
    {
            currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;

            // Slots 1–5 are the top row and 6–10 the bottom. So slot 1 may go right or down, 5
            // left or down, 6 up or right, and 10 left or up. Slots 2–4 go left, right or down,
            // and slots 7–9 go left, right or up.
            switch (currentDiceSlot)
            {
                case 1:
                    left = false;
                    up = false;
                    right = true;
                    down = true;
                break;
                case 2:
                    left = true;
                    up = false;
                    right = true;
                    down = true;
                break;
                case 3:
                    left = true;
                    up = false;
                    right = true;
                    down = true;
                break;
                case 4:
                    left = true;
                    up = false;
                    right = true;
                    down = true;
                break;
                case 5:
                    left = true;
                    up = false;
                    right = false;
                    down = true;
                break;
                case 6:
                    left = false;
                    up = true;
                    right = true;
                    down = false;
                break;
                case 7:
                    left = true;
                    up = true;
                    right = true;
                    down = false;
                break;
                case 8:
                    left = true;
                    up = true;
                    right = true;
                    down = false;
                break;
                case 9:
                    left = true;
                    up = true;
                    right = true;
                    down = false;
                break;
                case 10:
                    left = true;
                    up = true;
                    right = false;
                    down = false;
                break;
            }

                // The flags are computed before the service check, so a missing service still
                // updates the fields but publishes nothing.
                var variableManager = Engine.GetService<ICustomVariableManager>();
                if (variableManager == null) { return; }

            variableManager.SetVariableValue("HSMoveLeft", left.ToString());
            variableManager.SetVariableValue("HSMoveUp", up.ToString());
            variableManager.SetVariableValue("HSMoveRight", right.ToString());
            variableManager.SetVariableValue("HSMoveDown", down.ToString());

    }

    /// <summary>
    /// Moves the die up one row: slots 6–10 become 1–5 (slot minus 5) and other slots stay. It then
    /// rolls the top face forward using the table below. The left face is the roll axis, so
    /// diceValueLeft is unchanged. The face update runs even when the slot did not change, for
    /// example from slot 3. The HSMove flags from ChoicesPurge are what say which moves change the
    /// slot. Afterwards it publishes HSIsStoneHere and HSIsOutHere for the new tile.
    /// </summary>
    public void MoveUp()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;

        switch(currentDiceSlot)
        {
            case 6: dice.GetComponent<DiceHSController>().currentSlot = 1; break;
            case 7: dice.GetComponent<DiceHSController>().currentSlot = 2; break;
            case 8: dice.GetComponent<DiceHSController>().currentSlot = 3; break;
            case 9: dice.GetComponent<DiceHSController>().currentSlot = 4; break;
            case 10: dice.GetComponent<DiceHSController>().currentSlot = 5; break;
        }

        diceNumber = dice.GetComponent<DiceHSController>().diceValue;
        diceLeftNumber = dice.GetComponent<DiceHSController>().diceValueLeft;

        // Each case pairs the old top with a left face that is neither that face nor its opposite
        // (opposite faces sum to 7). For example, top 1 with left 2 gives top 3. Any other left
        // value, such as 0 after ResetEverything, matches no branch, and the top stays. A top of 0
        // matches no case at all.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                break;
        }

        // Re-read so CheckStone and CheckOutSlot look at the tile the die just moved to.
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        CheckStone();
        CheckOutSlot();
    }

    /// <summary>
    /// Mirror of MoveUp: slots 1–5 become 6–10 (slot plus 5), and the die rolls the other way round
    /// the same left–right axis. The new top is therefore the face opposite the one MoveUp would
    /// give, and the left face is unchanged. For example, top 1 with left 2 gives 4 here and 3 in
    /// MoveUp, and 3 + 4 = 7. As in MoveUp, faces change even on a slot the switch leaves in place.
    /// </summary>
    public void MoveDown()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;

        switch (currentDiceSlot)
        {
            case 1: dice.GetComponent<DiceHSController>().currentSlot = 6; break;
            case 2: dice.GetComponent<DiceHSController>().currentSlot = 7; break;
            case 3: dice.GetComponent<DiceHSController>().currentSlot = 8; break;
            case 4: dice.GetComponent<DiceHSController>().currentSlot = 9; break;
            case 5: dice.GetComponent<DiceHSController>().currentSlot = 10; break;
        }

        diceNumber = dice.GetComponent<DiceHSController>().diceValue;
        diceLeftNumber = dice.GetComponent<DiceHSController>().diceValueLeft;

        // Same pairing rule as MoveUp: an unmatched left value or a zero top leaves the top face
        // unchanged.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                break;
        }

        // Refreshed so the stone and out-slot checks use the new tile.
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        CheckStone();
        CheckOutSlot();
    }

    /// <summary>
    /// Moves one tile left within a row (2–5 become 1–4, 7–10 become 6–9, and slots 1 and 6 stay)
    /// and tips the die onto its left side. The old top becomes the new left face, and the new top
    /// is the face opposite the old left, that is 7 minus it. For example, top 1 with left 2 gives
    /// top 5 and left 1.
    /// </summary>
    public void MoveLeft()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;

        switch (currentDiceSlot)
        {
            case 2: dice.GetComponent<DiceHSController>().currentSlot = 1; break;
            case 3: dice.GetComponent<DiceHSController>().currentSlot = 2; break;
            case 4: dice.GetComponent<DiceHSController>().currentSlot = 3; break;
            case 5: dice.GetComponent<DiceHSController>().currentSlot = 4; break;
            case 7: dice.GetComponent<DiceHSController>().currentSlot = 6; break;
            case 8: dice.GetComponent<DiceHSController>().currentSlot = 7; break;
            case 9: dice.GetComponent<DiceHSController>().currentSlot = 8; break;
            case 10: dice.GetComponent<DiceHSController>().currentSlot = 9; break;
        }

        diceNumber = dice.GetComponent<DiceHSController>().diceValue;
        diceLeftNumber = dice.GetComponent<DiceHSController>().diceValueLeft;

        // When no left branch matches, the top keeps its value, but the left face is still
        // overwritten with the old top in that case.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 1;
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 2;
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 3;
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 4;
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 5;
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 6;
                break;
        }

        // Refreshed after the move so CheckStone and CheckOutSlot report on the tile just reached.
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        CheckStone();
        CheckOutSlot();
    }

    /// <summary>
    /// Moves one tile right within a row (1–4 become 2–5, 6–9 become 7–10, and slots 5 and 10 stay)
    /// and tips the die onto its right side. The old left face comes up on top, and the new left
    /// face is the one opposite the old top. For example, top 1 with left 2 gives top 2 and left 6.
    /// This undoes MoveLeft: from top 1, left 2, MoveLeft gives top 5, left 1, and MoveRight then
    /// gives top 1, left 2 again.
    /// </summary>
    public void MoveRight()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;

        switch (currentDiceSlot)
        {
            case 1: dice.GetComponent<DiceHSController>().currentSlot = 2; break;
            case 2: dice.GetComponent<DiceHSController>().currentSlot = 3; break;
            case 3: dice.GetComponent<DiceHSController>().currentSlot = 4; break;
            case 4: dice.GetComponent<DiceHSController>().currentSlot = 5; break;
            case 6: dice.GetComponent<DiceHSController>().currentSlot = 7; break;
            case 7: dice.GetComponent<DiceHSController>().currentSlot = 8; break;
            case 8: dice.GetComponent<DiceHSController>().currentSlot = 9; break;
            case 9: dice.GetComponent<DiceHSController>().currentSlot = 10; break;
        }

        diceNumber = dice.GetComponent<DiceHSController>().diceValue;
        diceLeftNumber = dice.GetComponent<DiceHSController>().diceValueLeft;

        // The new left face is always 7 minus the old top, set in each case after the top lookup.
        // An unmatched left value leaves the top face unchanged.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 6;
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 5;
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 4;
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 3;
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 2;
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }
                else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 1;
                break;
        }

        // Refreshed after the move so CheckStone and CheckOutSlot report on the tile just reached.
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        CheckStone();
        CheckOutSlot();
    }

    /// <summary>
    /// Starts a round. It picks a random top face from 1 to 6, stores it as winCondition and
    /// publishes HSWinCondition, then picks a left face from the four faces next to the top. If the
    /// Naninovel service is missing, it returns after setting the top face and winCondition but
    /// before choosing a left face. It does not move the die; ResetEverything puts it on slot 1.
    /// </summary>
    public void RollDice()
    {
        List<int> startValues = new List<int>()
        {
            1,
            2,
            3,
            4,
            5,
            6
        };

        // Random.Range with int arguments leaves out the upper bound, so startIndex is 0–5 and
        // each face is equally likely.
        int startIndex = UnityEngine.Random.Range(0, startValues.Count);

        dice.GetComponent<DiceHSController>().diceValue = startValues[startIndex];
        winCondition = startValues[startIndex];

        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        variableManager.SetVariableValue("HSWinCondition", winCondition.ToString());

        Debug.Log(startValues[startIndex]);

        // Each list leaves out the top face and its opposite, so top and left are always
        // neighbouring faces, which the Move tables need in order to match. For example, top 3
        // leaves out 3 and 4, giving {1, 2, 5, 6}.
        switch (startValues[startIndex])
        {
            
            case 1:
                List<int> sideValues1 = new List<int> { 2, 3, 4, 5 };
                int sideIndex1 = UnityEngine.Random.Range(0, sideValues1.Count);
                dice.GetComponent<DiceHSController>().diceValueLeft = sideValues1[sideIndex1];
                Debug.Log(sideValues1[sideIndex1]);

            break;
            case 2:
                List<int> sideValues2 = new List<int> { 1, 3, 4, 6 };
                int sideIndex2 = UnityEngine.Random.Range(0, sideValues2.Count);
                dice.GetComponent<DiceHSController>().diceValueLeft = sideValues2[sideIndex2];
                Debug.Log(sideValues2[sideIndex2]);

            break;
            case 3:
                List<int> sideValues3 = new List<int> { 1, 2, 5, 6 };
                int sideIndex3 = UnityEngine.Random.Range(0, sideValues3.Count);
                dice.GetComponent<DiceHSController>().diceValueLeft = sideValues3[sideIndex3];
                Debug.Log(sideValues3[sideIndex3]);

            break;
            case 4:
                List<int> sideValues4 = new List<int> { 1, 2, 5, 6 };
                int sideIndex4 = UnityEngine.Random.Range(0, sideValues4.Count);
                dice.GetComponent<DiceHSController>().diceValueLeft = sideValues4[sideIndex4];
                Debug.Log(sideValues4[sideIndex4]);

            break;
            case 5:
                List<int> sideValues5 = new List<int> { 1, 3, 4, 6 };
                int sideIndex5 = UnityEngine.Random.Range(0, sideValues5.Count);
                dice.GetComponent<DiceHSController>().diceValueLeft = sideValues5[sideIndex5];
                Debug.Log(sideValues5[sideIndex5]);

            break;
            case 6:
                List<int> sideValues6 = new List<int> { 2, 3, 4, 5 };
                int sideIndex6 = UnityEngine.Random.Range(0, sideValues6.Count);
                dice.GetComponent<DiceHSController>().diceValueLeft = sideValues6[sideIndex6];
                Debug.Log(sideValues6[sideIndex6]);

            break;
        }

        
    }

    /// <summary>
    /// Returns the die to slot 1, clears its faces and stones on slots 2–9, puts the selector on
    /// slot 2 and publishes HSSelector. The selector marker on screen is not redrawn here; that
    /// happens on the next SelectPurge, which reads the new value.
    /// </summary>
    public void ResetEverything()
    {
        currentDiceSlot = 1;
        diceNumber = 0;
        diceLeftNumber = 0;
        // 0 is not a die face, so no Move table case matches and moves change only the slot until
        // RollDice sets real faces.
        dice.GetComponent<DiceHSController>().diceValue = 0;
        dice.GetComponent<DiceHSController>().diceValueLeft = 0;
        dice.GetComponent<DiceHSController>().currentSlot = 1;
        dice.GetComponent<DiceHSController>().diceValueLeft = 0;
        dice.GetComponent<DiceHSController>().diceValueUp = 0;
        dice.GetComponent<DiceHSController>().diceValueRight = 0;
        dice.GetComponent<DiceHSController>().diceValueDown = 0;
        // Uses the slot_ fields, so it works even if Slots was never built in Start.
        HideEveryStone();

        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        // Set only after the service check, so a missing service leaves the selector field at its
        // old value.
        selector = 2;
        variableManager.SetVariableValue("HSSelector", selector.ToString());
    }
}
