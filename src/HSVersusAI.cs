/*
 * Runs a computer opponent for a dice-rolling hopscotch race on ten slots in two rows of five,
 * where slot n and slot n+5 share a column. StartRace resets the board, places one stone at random
 * on slots 2 to 9, rolls a starting top and left face onto the shared die, and starts the
 * MoveLikeJagger coroutine. Each turn of that loop waits a random delay and makes one move, which
 * is a scripted trick, a step toward the goal or a random step. The move rolls the die one slot
 * and rewrites its faces. The loop then checks for a stone pickup, whether stones remain, and
 * whether the die is back on slot 1 with the starting face up. State is kept in fields shared by
 * every method, and Update copies the die's faces each frame for the move tables to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Naninovel;
using Random = System.Random;

/// <summary>
/// Expects each of the ten slot objects to carry a DiceHopscotchSlotController, with the stone
/// sprite as its second child, and the dice object to carry a DiceHSController.
/// </summary>
public class HSVersusAI : MonoBehaviour
{
    
    //Mechanics
    public List<GameObject> Slots = new List<GameObject>();
    /// <summary>
    /// The shared die: its DiceHSController holds the slot number, the top face (diceValue) and the
    /// left face (diceValueLeft), which every move rewrites.
    /// </summary>
    public GameObject dice;

    //AI

    public int currentAI;

    //Faces
    public GameObject Sue;
    public GameObject Gary;
    public GameObject Rob;
    public GameObject Scott;
    public GameObject Terry;
    
    //Slots

    public int vsWinCondition;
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
    /// Local copy of the die's slot, refreshed after each move and by PossibleMovements. The trick,
    /// distance and win checks compare against this copy, not against the die itself.
    /// </summary>
    public int currentDiceSlot;
    /// <summary>
    /// Copies of the die's top and left faces, taken in Update. The move tables and DoTrick branch
    /// on these copies, so they reflect the die as of the latest frame.
    /// </summary>
    public int diceNumber;
    public int diceLeftNumber;
    /// <summary>
    /// The slot SetStone gave the stone. DoTrick tests whether the die sits exactly one slot to
    /// either side of it.
    /// </summary>
    public int slotWithStone;
    public bool areThereStones;
    /// <summary>
    /// Stone column minus die column, each in 1..5. A positive value means the stone lies to the
    /// right, for example 3 when the stone is in column 4 and the die in column 1.
    /// </summary>
    public int xToStone;
    /// <summary>
    /// 1 minus the die's column, so 0 in the finishing column and negative elsewhere; for example
    /// -3 from column 4.
    /// </summary>
    public int xToOut;

    /// <summary>
    /// Directions allowed from the current slot, set by PossibleMovements. MovementType and the
    /// reversal fallbacks in RandomPossibleMove also read them directly.
    /// </summary>
    bool left;
    bool up;
    bool right;
    bool down;

    /// <summary>
    /// allMoves holds the four flags in the order left, up, right, down. possibleMoves keeps only
    /// the true ones, and possibleMovesNames holds their direction names in the same order.
    /// </summary>
    public List<bool> allMoves = new List<bool>();
    public List<bool> possibleMoves = new List<bool>();
    public List<string> possibleMovesNames = new List<string>();

    /// <summary>
    /// Direction of the latest move. RandomPossibleMove avoids picking its opposite, so the die
    /// does not step straight back. A null value, as after a reset, blocks nothing.
    /// </summary>
    public string lastMove;
    
    //Difficulty and Mistakes
    public float mentalSpeed;
    /// <summary>
    /// Bounds in seconds of the random wait before each turn; mentalSpeed holds the value drawn for
    /// the current turn.
    /// </summary>
    public float mentalSpeedLow;
    public float mentalSpeedHigh;
    /// <summary>
    /// Threshold for starting a trick. Each check draws an integer from 1 to 99 and succeeds when
    /// mindPower is greater, so 50 succeeds on 49 of 99 draws, 100 or more always succeeds, and 1
    /// or less never does.
    /// </summary>
    public int mindPower;

    //GameOver
    public bool gameFinished;
    /// <summary>
    /// Handle of the running MoveLikeJagger loop, kept so that a new race can stop the previous
    /// loop.
    /// </summary>
    Coroutine race;
    public bool opponentWon;

    //Trick
    public int trickControl;
    /// <summary>
    /// Once CheckPossibleTrick sets either flag, it stays on until ResetEverything. While the stone
    /// remains, trickActivated sends every turn to DoTrick; after pickup, trickExitActivated sends
    /// every turn to DoExitTrick.
    /// </summary>
    public bool trickActivated;
    public bool trickExitActivated;
    /// <summary>
    /// trick is 0 until DoTrick chooses one of four detours, then 1 to 4. trickControl becomes 1
    /// with the detour's first move, and Trick1 to Trick4 each move only on 1 and 2.
    /// </summary>
    public int trick;
    /// <summary>
    /// Set by GetDistanceToObjective when the stone and the die are both in slots 1 to 5 (first) or
    /// both in 6 to 10 (second).
    /// </summary>
    public bool firstRowStoneAndDice;
    public bool secondRowStoneAndDice;
    
    
    //Trick Exit Control
    public int trickExitControl;
    /// <summary>
    /// 0 until DoExitTrick makes its first left roll, then 1, so that every later turn moves left
    /// again.
    /// </summary>
    public int trickExit;
    /// <summary>
    /// Set by a stone pickup, so the next wait in MoveLikeJagger lasts 2 seconds instead of the
    /// random delay.
    /// </summary>
    public bool extraPause;

    // Start is called before the first frame update
    void Start()
    {
        // Builds Slots once at startup; StartRace clears it and builds it again before each race.
        PopulateSlotList();
    }

    /// <summary>
    /// The order matters: the list index equals the slot number minus one.
    /// </summary>
    void PopulateSlotList()
    {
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
        // Copied every frame. A change made to the die later in the same frame reaches these
        // copies only at the next Update.
        diceNumber = dice.GetComponent<DiceHSController>().diceValue;
        diceLeftNumber = dice.GetComponent<DiceHSController>().diceValueLeft;
    }

    /// <summary>
    /// Dispatches string commands. Matching is exact and case-sensitive, and an unknown command
    /// does nothing.
    /// </summary>
    public void VSHSCommand(string command)
    {
        switch (command)
        {
            case "StartRace":
                StartRace();
                break;
            case "ResetEverything":
                ResetEverything();
                break;
            case "StopGame":
                StopGame();
                break;
        }
    }


    /// <summary>
    /// Only raises the flag. MoveLikeJagger tests it before each wait, so a stop that arrives
    /// during a wait still lets that turn's move and checks run.
    /// </summary>
    public void StopGame()
    {
        gameFinished = true;
    }

    /// <summary>
    /// Returns the board to its pre-race state: die on slot 10 with both faces 0, no stones, no
    /// trick in progress. Setting gameFinished ends any running loop at its next check. opponentWon
    /// and the face objects are left as they were.
    /// </summary>
    public void ResetEverything()
    {
        // A face value of 0 matches no case in the move tables, so moves leave both faces at 0
        // until RollDice sets them.
        dice.GetComponent<DiceHSController>().diceValue = 0;
        dice.GetComponent<DiceHSController>().diceValueLeft = 0;
        dice.GetComponent<DiceHSController>().currentSlot = 10;
        lastMove = null;
        trickActivated = false;
        trickExitActivated = false;
        areThereStones = false;
        vsWinCondition = 0;
        trickControl = 0;
        HideEveryStone();
        gameFinished = true;
        trick = 0;
        firstRowStoneAndDice = false;
        secondRowStoneAndDice = false;
        trickExitControl = 0;
        trickExit = 0;
        extraPause = false;
    }

    /// <summary>
    /// Covers slots 2 to 9, the same range SetStone draws from.
    /// </summary>
    void HideEveryStone()
    {
        // Child index 1 of each slot is the stone sprite. Hiding it and clearing withStone go
        // together, because the game checks read withStone while the player sees only the sprite.
        slot_2.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_3.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_4.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_5.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_6.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_7.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_8.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        slot_9.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;

        slot_2.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_3.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_4.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_5.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_6.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_7.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_8.GetComponent<DiceHopscotchSlotController>().withStone = false;
        slot_9.GetComponent<DiceHopscotchSlotController>().withStone = false;
    }

    /// <summary>
    /// Reads the opponent index first. If the variable service is unavailable, the method returns
    /// before touching the board. Int32.Parse throws on text that is not an integer, and that also
    /// happens before any reset.
    /// </summary>
    public void StartRace()
    {
        ICustomVariableManager customVariables = Engine.GetService<ICustomVariableManager>();
        if (customVariables == null) return;
        currentAI = Int32.Parse(customVariables.GetVariableValue("currentHSContrincante"));
        // The reset must come before SetStone and RollDice, because ResetEverything hides every
        // stone and zeroes the faces.
        ResetEverything();
        // Clearing before rebuilding keeps Slots at ten entries. Without the clear, each race
        // would append another ten, and the scans would visit every slot more than once.
        Slots.Clear();
        PopulateSlotList();
        SetStone();
        RollDice();
        // Cleared after setup because ResetEverything leaves it true; the coroutine below would
        // otherwise exit at once. A loop still waiting from an earlier race is stopped first.
        gameFinished = false;
        if (race != null) StopCoroutine(race);
        race = StartCoroutine(MoveLikeJagger());
    }

    /// <summary>
    /// Draws one slot from 2 to 9 with equal chance, records it in slotWithStone, shows its stone
    /// sprite and marks it withStone. Each race places exactly one stone.
    /// </summary>
    void SetStone()
    {
        List<int> slots = new List<int>();
        slots.Add(2);
        slots.Add(3);
        slots.Add(4);
        slots.Add(5);
        slots.Add(6);
        slots.Add(7);
        slots.Add(8);
        slots.Add(9);

        Random rd = new Random();
        int rand_num = rd.Next(slots.Count);
        slotWithStone = slots[rand_num];

        switch (slots[rand_num])
        {
            case 2:
                slot_2.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_2.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
            case 3:
                slot_3.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_3.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
            case 4:
                slot_4.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_4.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
            case 5:
                slot_5.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_5.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
            case 6:
                slot_6.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_6.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
            case 7:
                slot_7.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_7.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
            case 8:
                slot_8.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_8.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
            case 9:
                slot_9.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                slot_9.GetComponent<DiceHopscotchSlotController>().withStone = true;
                break;
        }

        // Set here so the first turn takes the stone branch; AreThereStones recomputes this flag
        // after every turn.
        areThereStones = true;
    }

    /// <summary>
    /// Rolls the starting die. The top face is uniform over 1 to 6 and is stored both on the die
    /// and in vsWinCondition. The left face is then drawn from the four faces adjacent to the top,
    /// which excludes the top and its opposite (7 minus the top). Example: a top of 3 excludes 3
    /// and 4, so the left face is one of 1, 2, 5 or 6.
    /// </summary>
    void RollDice()
    {
        List<int> values = new List<int>();
        values.Add(1);
        values.Add(2);
        values.Add(3);
        values.Add(4);
        values.Add(5);
        values.Add(6);

        // rd.Next(n) returns a value from 0 to n-1, so each entry in the list has an equal chance.
        Random rd = new Random();
        int rand_num = rd.Next(values.Count);
        dice.GetComponent<DiceHSController>().diceValue = values[rand_num];
        vsWinCondition = values[rand_num];
        switch (values[rand_num])
        {
             case 1:
                 List<int> valuesSide11 = new List<int>();
                 valuesSide11.Add(2);
                 valuesSide11.Add(3);
                 valuesSide11.Add(4);
                 valuesSide11.Add(5);
                 
                 int rand_num11 = rd.Next(valuesSide11.Count);
                 dice.GetComponent<DiceHSController>().diceValueLeft = valuesSide11[rand_num11];
                 break;
             case 2:
                 List<int> valuesSide21 = new List<int>();
                 valuesSide21.Add(1);
                 valuesSide21.Add(3);
                 valuesSide21.Add(4);
                 valuesSide21.Add(6);
                 
                 int rand_num21 = rd.Next(valuesSide21.Count);
                 dice.GetComponent<DiceHSController>().diceValueLeft = valuesSide21[rand_num21];
                 break;
             case 3:
                 List<int> valuesSide31 = new List<int>();
                 valuesSide31.Add(1);
                 valuesSide31.Add(2);
                 valuesSide31.Add(5);
                 valuesSide31.Add(6);
                 
                 int rand_num31 = rd.Next(valuesSide31.Count);
                 dice.GetComponent<DiceHSController>().diceValueLeft = valuesSide31[rand_num31];
                 break;
             case 4:
                 List<int> valuesSide41 = new List<int>();
                 valuesSide41.Add(1);
                 valuesSide41.Add(2);
                 valuesSide41.Add(5);
                 valuesSide41.Add(6);
                 
                 int rand_num41 = rd.Next(valuesSide41.Count);
                 dice.GetComponent<DiceHSController>().diceValueLeft = valuesSide41[rand_num41];
                 break;
             case 5:
                 List<int> valuesSide51 = new List<int>();
                 valuesSide51.Add(1);
                 valuesSide51.Add(3);
                 valuesSide51.Add(4);
                 valuesSide51.Add(6);
                 
                 int rand_num51 = rd.Next(valuesSide51.Count);
                 dice.GetComponent<DiceHSController>().diceValueLeft = valuesSide51[rand_num51];
                 break;
             case 6:
                 List<int> valuesSide61 = new List<int>();
                 valuesSide61.Add(2);
                 valuesSide61.Add(3);
                 valuesSide61.Add(4);
                 valuesSide61.Add(5);
                 
                 int rand_num61 = rd.Next(valuesSide61.Count);
                 dice.GetComponent<DiceHSController>().diceValueLeft = valuesSide61[rand_num61];
                 break;
        }
    }

    /// <summary>
    /// Moves the die from the second row (6 to 10) to the first by subtracting 5. From slots 1 to 5
    /// the position does not change, but the face table below still runs.
    /// </summary>
    public void MoveUp()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        switch (currentDiceSlot)
        {
            case 6:
                dice.GetComponent<DiceHSController>().currentSlot = 1;
                break;
            case 7:
                dice.GetComponent<DiceHSController>().currentSlot = 2;
                break;
            case 8:
                dice.GetComponent<DiceHSController>().currentSlot = 3;
                break;
            case 9:
                dice.GetComponent<DiceHSController>().currentSlot = 4;
                break;
            case 10:
                dice.GetComponent<DiceHSController>().currentSlot = 5;
                break;
        }
        
        // Rolling up keeps the left face and sets a new top chosen by the current top and left
        // faces. Each entry is 7 minus the matching MoveDown entry. Example: top 1 with left 2
        // gives top 3 here and top 4 in MoveDown. A left face equal to the top or to its opposite
        // matches no branch and leaves the top unchanged.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                }
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                }
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                }
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                }
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                }
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                }
                break;
        }
        // Refreshes the local slot copy and the allowed directions, so the next decision sees the
        // new position.
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        PossibleMovements();
    }

    /// <summary>
    /// Mirror of MoveUp: moves from the first row to the second by adding 5. From slots 6 to 10
    /// only the faces change.
    /// </summary>
    public void MoveDown()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        switch (currentDiceSlot)
        {
            case 1:
                dice.GetComponent<DiceHSController>().currentSlot = 6;
                break;
            case 2:
                dice.GetComponent<DiceHSController>().currentSlot = 7;
                break;
            case 3:
                dice.GetComponent<DiceHSController>().currentSlot = 8;
                break;
            case 4:
                dice.GetComponent<DiceHSController>().currentSlot = 9;
                break;
            case 5:
                dice.GetComponent<DiceHSController>().currentSlot = 10;
                break;
        }
        
        // Rolling down also keeps the left face. Example: top 2 with left 1 gives top 3 here,
        // while MoveUp gives 4.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                }
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                }
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                }
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                }
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                }
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                }
                break;
        }
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        PossibleMovements();
    }

    /// <summary>
    /// Steps one column left within the row. Slots 1 and 6 have no case, so there only the faces
    /// change.
    /// </summary>
    public void MoveLeft()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        switch (currentDiceSlot)
        {
            case 2:
                dice.GetComponent<DiceHSController>().currentSlot = 1;
                break;
            case 3:
                dice.GetComponent<DiceHSController>().currentSlot = 2;
                break;
            case 4:
                dice.GetComponent<DiceHSController>().currentSlot = 3;
                break;
            case 5:
                dice.GetComponent<DiceHSController>().currentSlot = 4;
                break;
            case 7:
                dice.GetComponent<DiceHSController>().currentSlot = 6;
                break;
            case 8:
                dice.GetComponent<DiceHSController>().currentSlot = 7;
                break;
            case 9:
                dice.GetComponent<DiceHSController>().currentSlot = 8;
                break;
            case 10:
                dice.GetComponent<DiceHSController>().currentSlot = 9;
                break;
        }
        
        // Rolling left brings the right face (7 minus the left) to the top and moves the old top
        // to the left side. Example: top 1 with left 2 gives top 5 and left 1.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                }

                dice.GetComponent<DiceHSController>().diceValueLeft = 1;
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 2;
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 3;
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 4;
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 5;
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 6;
                break;
        }
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        PossibleMovements();
    }

    /// <summary>
    /// Steps one column right within the row. Slots 5 and 10 have no case, so there only the faces
    /// change.
    /// </summary>
    public void MoveRight()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        switch (currentDiceSlot)
        {
            case 1:
                dice.GetComponent<DiceHSController>().currentSlot = 2;
                break;
            case 2:
                dice.GetComponent<DiceHSController>().currentSlot = 3;
                break;
            case 3:
                dice.GetComponent<DiceHSController>().currentSlot = 4;
                break;
            case 4:
                dice.GetComponent<DiceHSController>().currentSlot = 5;
                break;
            case 6:
                dice.GetComponent<DiceHSController>().currentSlot = 7;
                break;
            case 7:
                dice.GetComponent<DiceHSController>().currentSlot = 8;
                break;
            case 8:
                dice.GetComponent<DiceHSController>().currentSlot = 9;
                break;
            case 9:
                dice.GetComponent<DiceHSController>().currentSlot = 10;
                break;
        }
        
        // Rolling right brings the left face to the top and puts the old bottom (7 minus the old
        // top) on the left. Example: top 1 with left 2 gives top 2 and left 6. Two right rolls, or
        // two left rolls, leave the face opposite the starting top facing up.
        switch (diceNumber)
        {
            case 1:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 6;
                break;
            case 2:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 5;
                break;
            case 3:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 4;
                break;
            case 4:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 3;
                break;
            case 5:
                if (diceLeftNumber == 1)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 1;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 6)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 6;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 2;
                break;
            case 6:
                if (diceLeftNumber == 2)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 2;   
                } else if (diceLeftNumber == 3)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 3;   
                } else if (diceLeftNumber == 4)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 4;   
                } else if (diceLeftNumber == 5)
                {
                    dice.GetComponent<DiceHSController>().diceValue = 5;   
                }
                dice.GetComponent<DiceHSController>().diceValueLeft = 1;
                break;
        }
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
        PossibleMovements();
    }

    /// <summary>
    /// Maps the die's slot to the allowed directions. The first row never allows up and the second
    /// never allows down. The end columns block stepping off the board: slots 1 and 6 block left,
    /// and slots 5 and 10 block right. Every slot therefore allows exactly one of up and down and
    /// at least one of left and right. Example: slot 10 yields the names left and up.
    /// </summary>
    public void PossibleMovements()
    {
        currentDiceSlot = dice.GetComponent<DiceHSController>().currentSlot;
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

        // All three lists are rebuilt from scratch on each call, so they never hold stale or
        // duplicate entries.
        possibleMoves.Clear();
        allMoves.Clear();
        possibleMovesNames.Clear();
        
        allMoves.Add(left);
        allMoves.Add(up);
        allMoves.Add(right);
        allMoves.Add(down);

        // i tracks the position in allMoves (0 left, 1 up, 2 right, 3 down), so each true flag
        // gets the right name.
        int i = 0;
        foreach (var move in allMoves)
        {
            if (move)
            {
                possibleMoves.Add(move);
                if (i == 0)
                {
                    possibleMovesNames.Add("left");
                } else if (i == 1)
                {
                    possibleMovesNames.Add("up");
                } else if (i == 2)
                {
                    possibleMovesNames.Add("right");
                } else if (i == 3)
                {
                    possibleMovesNames.Add("down");
                }
            }

            i++;
        }
    }

    /// <summary>
    /// The race loop. Each turn waits, makes one opponent move, then applies its effects in a fixed
    /// order. The stone pickup comes first so that AreThereStones sees the stone gone in the same
    /// turn. The win check comes last because it requires that no stone remains.
    /// </summary>
    IEnumerator MoveLikeJagger()
    {
        // Fills the direction flags and currentDiceSlot before the first decision, since
        // GetDistanceToObjective and MovementType read them.
        PossibleMovements();
        while (!gameFinished)
        { 
            // With float arguments, UnityEngine.Random.Range can return either bound, so the wait
            // ranges from mentalSpeedLow to mentalSpeedHigh inclusive.
            mentalSpeed = UnityEngine.Random.Range(mentalSpeedLow, mentalSpeedHigh);
            if (!extraPause)
            {
                yield return new WaitForSeconds(mentalSpeed);
            }
            else
            {
                // A fixed 2-second pause after a stone pickup. Clearing the flag limits the pause
                // to one turn.
                yield return new WaitForSeconds(2);
                extraPause = false;
            }
            // OpponentMove updates currentDiceSlot, which the three checks after it compare
            // against.
            OpponentMove();
            CanPickupStone();
            AreThereStones();
            HasOpponentWon();   
        }
    }

    /// <summary>
    /// Decides one turn. Distances and row flags are refreshed first, because DoTrick's row flags
    /// and MovementType's distances depend on the current slot. The stone trick runs only while a
    /// stone remains and the exit trick only after pickup; in every other case MovementType runs.
    /// </summary>
    void OpponentMove()
    {
        GetDistanceToObjective();
        CheckPossibleTrick();
        // When trickActivated is on and a stone remains, the directed steps in MovementType are
        // never used, even while DoTrick is still waiting for its starting position.
        if (trickActivated && areThereStones)
        {
            DoTrick();
        }else if (trickExitActivated && !areThereStones)
        {
            DoExitTrick();
        }
        else
        {
            MovementType();
        }
    }

    /// <summary>
    /// Makes a biased step toward the goal. With a stone on the board: if it lies at least two
    /// columns to one side and that direction is allowed, the die steps that way when an integer
    /// draw from 1 to 9 exceeds 2 (7 chances in 9); otherwise it moves at random. After pickup the
    /// same bias pulls the die left toward column 1.
    /// </summary>
    void MovementType()
    {
        if (areThereStones)
        {
            if (xToStone > 1 && right)
            {
                // Range(1, 10) with int arguments yields 1 to 9, so the values 3 to 9 win, 7 of
                // the 9.
                int randMove = UnityEngine.Random.Range(1, 10);
                if (randMove > 2)
                {
                    MoveRight();
                    lastMove = "right";
                }
                else
                {
                    RandomPossibleMove();
                }
                
            } else if (xToStone < -1 && left)
            {
                int randMove = UnityEngine.Random.Range(1, 10);
                if (randMove > 2)
                {
                    MoveLeft();
                    lastMove = "left";
                }
                else
                {
                    RandomPossibleMove();
                }
            }else
                RandomPossibleMove();
        }
        else
        {
            // xToOut below -1 means column 3 or higher, where left is always allowed, so no flag
            // check is needed. In columns 1 and 2 every move is random.
            if (xToOut < -1)
            {
                int randMove = UnityEngine.Random.Range(1, 10);
                if (randMove > 2)
                {
                    MoveLeft();
                    lastMove = "left";
                }
                else
                {
                    RandomPossibleMove();
                }
            }
            else
            {
                RandomPossibleMove();
            }
        }
    }

    /// <summary>
    /// On each turn without an active trick, rolls for one: the stone trick while stones remain,
    /// the exit trick once none do. Nothing here clears a flag once it is set.
    /// </summary>
    void CheckPossibleTrick()
    {
        if (areThereStones && !trickActivated)
        {
            // With int arguments Range excludes the maximum, so rand is 1 to 99.
            int rand = UnityEngine.Random.Range(1, 100);
            if (mindPower > rand)
            {
                trickActivated = true;
            }
        }

        if (!areThereStones && !trickExitActivated)
        {
            int rand = UnityEngine.Random.Range(1, 100);
            if (mindPower > rand)
            {
                trickExitActivated = true;
            } 
        }
    }

    /// <summary>
    /// A scripted route that lands the die on the stone with 1 on top. With trick 0, it waits until
    /// the die shares a row with the stone, sits directly beside it and shows 1, then starts one of
    /// four detours; until then each turn is a random move. Once a detour is chosen, later turns
    /// follow it through Trick1 to Trick4.
    /// </summary>
    void DoTrick()
    {
        if (trick == 0)
        {
            if (firstRowStoneAndDice)
            {
                if (diceNumber == 1)
                {
                    // Die left of the stone in the first row: detour down, right, up. Example: top
                    // 1 with left 2 rolls down to top 4, right to top 2 with left 3, then up to
                    // top 1. The die arrives on the stone showing 1, which CanPickupStone accepts.
                    if (currentDiceSlot == slotWithStone -1)
                    {
                        trick = 1;
                        trickControl = 1;
                        MoveDown();
                        lastMove = "down";
                    } else if (currentDiceSlot == slotWithStone +1)
                    {
                        trick = 2;
                        trickControl = 1;
                        MoveDown();
                        lastMove = "down";
                    }
                    else
                    {
                        RandomPossibleMove();
                    }
                }
                else
                {
                    RandomPossibleMove();
                }
                    
            }else if (secondRowStoneAndDice)
            {
                if (diceNumber == 1)
                {
                    // Second-row mirror: the die goes up, steps sideways past the stone, and comes
                    // down onto it. From top 1 with left 2 the faces go 3, then 2, then 1.
                    if (currentDiceSlot == slotWithStone -1)
                    {
                        trick = 3;
                        trickControl = 1;
                        MoveUp();
                        lastMove = "up";
                    } else if (currentDiceSlot == slotWithStone +1)
                    {
                        trick = 4;
                        trickControl = 1;
                        MoveUp();
                        lastMove = "up";
                    }
                    else
                    {
                        RandomPossibleMove();
                    }   
                }
                else
                {
                    RandomPossibleMove();
                }
            }
            else
            {
                RandomPossibleMove();
            }
        }
        else if (trick == 1)
        {
            Trick1();
        } else if (trick == 2)
        {
            Trick2();
        }else if (trick == 3)
        {
            Trick3();
        }else if (trick == 4)
        {
            Trick4();
        }
    }

    /// <summary>
    /// Steps two and three of the detour that began with a down move. Afterwards trickControl is 3,
    /// and later calls make no move.
    /// </summary>
    void Trick1()
    {
        if (trickControl == 1)
        {
            MoveRight();
            lastMove = "right";
            trickControl++;
        } else if (trickControl == 2)
        {
            MoveUp();
            lastMove = "up";
            trickControl++;
        }
    }
    
    /// <summary>
    /// Steps two and three of the down, left, up detour; they act only while trickControl is 1 or
    /// 2.
    /// </summary>
    void Trick2()
    {
        if (trickControl == 1)
        {
            MoveLeft();
            lastMove = "left";
            trickControl++;
        } else if (trickControl == 2)
        {
            MoveUp();
            lastMove = "up";
            trickControl++;
        }
    }
    
    /// <summary>
    /// Steps two and three of the up, right, down detour.
    /// </summary>
    void Trick3()
    {
        if (trickControl == 1)
        {
            MoveRight();
            lastMove = "right";
            trickControl++;
        } else if (trickControl == 2)
        {
            MoveDown();
            lastMove = "down";
            trickControl++;
        }
    }
    
    /// <summary>
    /// Steps two and three of the up, left, down detour.
    /// </summary>
    void Trick4()
    {
        if (trickControl == 1)
        {
            MoveLeft();
            lastMove = "left";
            trickControl++;
        } else if (trickControl == 2)
        {
            MoveDown();
            lastMove = "down";
            trickControl++;
        }
    }

    /// <summary>
    /// Finishes the race with two left rolls from slot 3. Two left rolls turn up the face opposite
    /// the current top, so the die must show 7 minus vsWinCondition at slot 3 to arrive at slot 1
    /// with the winning face. Example: a target of 2 needs 5 on top at slot 3. In any other slot,
    /// or with any other top, the turn is a random move.
    /// </summary>
    void DoExitTrick()
    {
        if (trickExit == 0)
        {
            if (currentDiceSlot == 3)
            {
                switch (vsWinCondition)
                {
                    case 1:
                        if (diceNumber == 6)
                        {
                            trickExit = 1;
                            // The first left roll. Setting trickExit to 1 makes TrickExit1 take
                            // the second roll on the next turn.
                            MoveLeft();
                            lastMove = "left";
                        }
                        else
                        {
                            RandomPossibleMove();
                        }
                        break;
                    case 2:
                        if (diceNumber == 5)
                        {
                            trickExit = 1;
                            MoveLeft();
                            lastMove = "left";
                        }
                        else
                        {
                            RandomPossibleMove();
                        }
                        break;
                    case 3:
                        if (diceNumber == 4)
                        {
                            trickExit = 1;
                            MoveLeft();
                            lastMove = "left";
                        }
                        else
                        {
                            RandomPossibleMove();
                        }
                        break;
                    case 4:
                        if (diceNumber == 3)
                        {
                            trickExit = 1;
                            MoveLeft();
                            lastMove = "left";
                        }
                        else
                        {
                            RandomPossibleMove();
                        }
                        break;
                    case 5:
                        if (diceNumber == 2)
                        {
                            trickExit = 1;
                            MoveLeft();
                            lastMove = "left";
                        }
                        else
                        {
                            RandomPossibleMove();
                        }
                        break;
                    case 6:
                        if (diceNumber == 1)
                        {
                            trickExit = 1;
                            MoveLeft();
                            lastMove = "left";
                        }
                        else
                        {
                            RandomPossibleMove();
                        }
                        break;
                }
            }
            else
            {
                RandomPossibleMove();
            }
        } else if (trickExit == 1)
        {
            TrickExit1();
        }
    }

    /// <summary>
    /// Moves left on every call. After the second roll reaches slot 1, HasOpponentWon in the same
    /// turn ends the race.
    /// </summary>
    void TrickExit1()
    {
        MoveLeft();
        lastMove = "left";
    }

    /// <summary>
    /// Recomputes the geometry used for decisions from currentDiceSlot and the slot controllers.
    /// Slots are folded to columns 1 to 5 by subtracting 5 in the second row. With a stone, the
    /// first slot marked withStone sets the row flags and xToStone; without one, xToOut is set and
    /// the row flags are cleared. Example: stone on slot 8 (column 3) and die on slot 10 (column 5)
    /// give xToStone -2.
    /// </summary>
    void GetDistanceToObjective()
    {
        int stoneSlot = 0;
        int actualSlot = 0;
        
        if (areThereStones)
        {
            foreach (GameObject slot in Slots)
            {
                // The loop breaks at the first stone found. If areThereStones is true but no slot
                // is marked withStone, the previous xToStone and row flags remain.
                if (slot.GetComponent<DiceHopscotchSlotController>().withStone)
                {
                    if (slot.GetComponent<DiceHopscotchSlotController>().slot < 6 && currentDiceSlot < 6)
                    {
                        firstRowStoneAndDice = true;
                    }
                    else
                    {
                        firstRowStoneAndDice = false;
                    }

                    if (slot.GetComponent<DiceHopscotchSlotController>().slot > 5 && currentDiceSlot > 5)
                    {
                        secondRowStoneAndDice = true;
                    }
                    else
                    {
                        secondRowStoneAndDice = false;
                    }
                    
                    if (slot.GetComponent<DiceHopscotchSlotController>().slot > 5)
                    {
                        stoneSlot = slot.GetComponent<DiceHopscotchSlotController>().slot - 5;
                    }
                    else
                    {
                        stoneSlot = slot.GetComponent<DiceHopscotchSlotController>().slot;
                    }

                    if (currentDiceSlot > 5)
                    {
                        actualSlot = currentDiceSlot - 5;
                    }
                    else
                    {
                        actualSlot = currentDiceSlot;
                    }
                    
                    xToStone = 0;
                    xToStone = stoneSlot - actualSlot;
                    break;
                }                
            }
        }
        else
        {
            if (currentDiceSlot > 5)
            {
                actualSlot = currentDiceSlot - 5;
            }
            else
            {
                actualSlot = currentDiceSlot;
            }
            // Column 1 is the finishing column, so xToOut is 0 there and negative elsewhere.
            xToOut = 1 - actualSlot;
            firstRowStoneAndDice = false;
            secondRowStoneAndDice = false;
        }
    }

    /// <summary>
    /// Ends true if any slot is marked withStone and false if none is. With an empty Slots list the
    /// previous value stays.
    /// </summary>
    void AreThereStones()
    {
        foreach (GameObject slot in Slots)
        {
            if (slot.GetComponent<DiceHopscotchSlotController>().withStone)
            {
                areThereStones = true;
                break;
            }
            else
            {
                areThereStones = false;
            }
        }
    }
    
    /// <summary>
    /// Win rule: die on slot 1, no stone left, and the top face equal to the starting roll. The
    /// slot == 1 test only confirms that a slot numbered 1 exists in Slots; the die conditions are
    /// the same on every pass. On a win it stops the loop, sets the Naninovel variable HSLost to
    /// True and shows the happy face.
    /// </summary>
    void HasOpponentWon()
    {
        foreach (GameObject slot in Slots)
        {
            // Reads diceValue directly from the die rather than the cached diceNumber, so the face
            // left by this turn's move counts.
            if (slot.GetComponent<DiceHopscotchSlotController>().slot == 1 && dice.GetComponent<DiceHSController>().diceValue == vsWinCondition && currentDiceSlot == 1 && !areThereStones)
            {
                opponentWon = true;
                gameFinished = true;
                ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();
                // gameFinished is already set at this point, so even without the variable service
                // the race still ends; only the variable and the face change are skipped.
                if (variableManager == null) return;
                variableManager.SetVariableValue("HSLost", "True");
                OpponentHappy();
                break;
            }
            else
            {
                opponentWon = false;
            }
        }
    }

    /// <summary>
    /// Pickup rule: the die must be on the stone's slot with 1 on top. The slot's flag and its
    /// sprite are cleared together, the next wait becomes the longer pause, and the opponent's face
    /// reacts.
    /// </summary>
    void CanPickupStone()
    {
        foreach (GameObject slot in Slots)
        {
            // Like the win check, this reads the die's current top face rather than the copy
            // cached in Update.
            if (slot.GetComponent<DiceHopscotchSlotController>().withStone && slot.GetComponent<DiceHopscotchSlotController>().slot == currentDiceSlot && dice.GetComponent<DiceHSController>().diceValue == 1)
            {
                slot.GetComponent<DiceHopscotchSlotController>().withStone = false;
                slot.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
                extraPause = true;
                OpponentHappy();
            }
        }
    }

    /// <summary>
    /// Shows face 3 on the face object selected by currentAI and starts a timer that returns it to
    /// face 2 after 3 seconds. A currentAI outside 1 to 5 does nothing.
    /// </summary>
    void OpponentHappy()
    {
        switch (currentAI)
        {
            case 1:
                Sue.GetComponent<vsHopScotchFaces>().face = 3;
                StartCoroutine(BackToNormal());
                break;
            case 2:
                Gary.GetComponent<vsHopScotchFaces>().face = 3;
                StartCoroutine(BackToNormal());
                break;
            case 3:
                Rob.GetComponent<vsHopScotchFaces>().face = 3;
                StartCoroutine(BackToNormal());
                break;
            case 4:
                Scott.GetComponent<vsHopScotchFaces>().face = 3;
                StartCoroutine(BackToNormal());
                break;
            case 5:
                Terry.GetComponent<vsHopScotchFaces>().face = 3;
                StartCoroutine(BackToNormal());
                break;
        }
    }

    /// <summary>
    /// Each call runs its own timer. After two reactions within 3 seconds, the first timer can set
    /// face 2 before the second timer ends.
    /// </summary>
    IEnumerator BackToNormal()
    {
        yield return new WaitForSeconds(3);
        switch (currentAI)
        {
            case 1:
                Sue.GetComponent<vsHopScotchFaces>().face = 2;
                break;
            case 2:
                Gary.GetComponent<vsHopScotchFaces>().face = 2;
                break;
            case 3:
                Rob.GetComponent<vsHopScotchFaces>().face = 2;
                break;
            case 4:
                Scott.GetComponent<vsHopScotchFaces>().face = 2;
                break;
            case 5:
                Terry.GetComponent<vsHopScotchFaces>().face = 2;
                break;
        }
    }

    /// <summary>
    /// Takes a random step that avoids undoing the previous move. It picks uniformly among the
    /// allowed direction names. If the pick reverses lastMove, it turns instead: up then down after
    /// a horizontal reversal, left then right after a vertical one. Because every slot allows one
    /// vertical and at least one horizontal direction, a move is always made. Example: at slot 10
    /// after moving right, a draw of left is replaced by up.
    /// </summary>
    void RandomPossibleMove()
    {
        Random rd = new Random();
        int rand_num = rd.Next(possibleMovesNames.Count);
        switch (possibleMovesNames[rand_num])
        {
            case "left":
                if (lastMove != "right")
                {
                    MoveLeft();
                    lastMove = "left";
                }
                else
                {
                    if (up)
                    {
                        MoveUp();
                        lastMove = "up";
                    } else if (down)
                    {
                        MoveDown();
                        lastMove = "down";
                    }
                }
                break;
            case "up":
                if (lastMove != "down")
                {
                    MoveUp();
                    lastMove = "up";
                }
                else
                {
                    if (left)
                    {
                        MoveLeft();
                        lastMove = "left";
                    }
                    else if (right)
                    {
                        MoveRight();
                        lastMove = "right";
                    }
                }
                break;
            case "right":
                if (lastMove != "left")
                {
                    MoveRight();
                    lastMove = "right";
                }
                else
                {
                    if (up)
                    {
                        MoveUp();
                        lastMove = "up";
                    } else if (down)
                    {
                        MoveDown();
                        lastMove = "down";
                    }
                }
                break;
            case "down":
                if (lastMove != "up")
                {
                    MoveDown();
                    lastMove = "down";
                }
                else
                {
                    if (left)
                    {
                        MoveLeft();
                        lastMove = "left";
                    } else if (right)
                    {
                        MoveRight();
                        lastMove = "right";
                    }
                }
                break;
        }
        // Refreshes xToStone, xToOut and the row flags for the new position; OpponentMove
        // recomputes them again at the start of the next turn.
        GetDistanceToObjective();
    }
}
