/*
 * Runs a matchstick puzzle whose pieces are the child objects of this GameObject, and shares its
 * move count and win state with Naninovel through custom variables. ResetGameFosforos builds a
 * level: it gathers the children, turns on the level's matches, sets their orientation flags and
 * order numbers, then refreshes the markers and the counter text. The player steps a highlight
 * over active matches (MoveLeft, MoveRight), lifts one (PickUpFosforo), steps a cursor over empty
 * non-diagonal places (MoveLeftMarker, MoveRightMarker) and drops it (PlaceFosforo), which raises
 * the shared move count. CheckSolution compares the lit matches with the level's target and sets
 * the win variable, and ExitFosforos hides the board again. Update keeps the held-match sprite in
 * step with fosforoInHand every frame.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using Naninovel;
using TMPro;

public class FosforosInitialSetting : MonoBehaviour
{
    /// <summary>
    /// Read only by GameMode. False switches off the matches flagged diagonal and leaves the others
    /// alone; true switches every match on.
    /// </summary>
    public bool diagonalAllowed = true;

    /// <summary>
    /// currentSelected is the highlighted active match while picking. currentSelectedSlot first
    /// holds the match just lifted and then the empty place the cursor is on, so PlaceFosforo can
    /// tell a real move from putting the match back.
    /// </summary>
    public GameObject currentSelected, currentSelectedSlot;
    /// <summary>
    /// Set by PickUpFosforo and cleared by PlaceFosforo. Update reads it every frame to show or
    /// hide the held-match sprite.
    /// </summary>
    public bool fosforoInHand;
    /// <summary>
    /// anterior holds the ordenGeneral of the selection before a step. maxFosforo and minFosforo
    /// are the highest and lowest ordenGeneral among active matches, recomputed by MaxFosforo and
    /// MinFosforo before each step.
    /// </summary>
    public int anterior, maxFosforo, minFosforo;
    /// <summary>
    /// Child matches in hierarchy order. Every index in DefineLevel and CheckSolution is a position
    /// in this list, so reordering the children in the scene changes which matches the levels refer
    /// to.
    /// </summary>
    List<GameObject> Fosforos = new List<GameObject>();
    /// <summary>
    /// The same matches, sorted by InvertList into descending ordenGeneral, so leftward scans meet
    /// the nearest lower order number first.
    /// </summary>
    List<GameObject> FosforosInversed = new List<GameObject>();
    /// <summary>
    /// One-based positions into Fosforos for the current level. ConstructLevel compares each value
    /// with IndexOf plus one, so value 1 means Fosforos[0] and 38 means Fosforos[37].
    /// </summary>
    List<int> FosforosActivosDelNivel = new List<int>();
    /// <summary>
    /// Both are looked up by name in Start. FosforoInUI reads FosforoUI's SpriteRenderer every
    /// frame, and CreateFosforos and ExitFosforos toggle FosforoUIText's TextMeshProUGUI, so the
    /// scene needs objects with both names.
    /// </summary>
    private GameObject FosforoUI, FosforoUIText;
    public GameObject FosforoUIIcon;
    /// <summary>
    /// Displays the move count. In PlaceFosforo its text is also parsed back as the current count
    /// before being raised.
    /// </summary>
    public TextMeshProUGUI moves;
    /// <summary>
    /// Holds the increment in PlaceFosforo. It is overwritten from the custom variable before each
    /// use.
    /// </summary>
    public int partialMoves;
    /// <summary>
    /// Highest ordenGeneral a place can have. ConstructLevel numbers places from 1 upward, so this
    /// matches a board of 38 children, and MoveRightMarker wraps when its scan reaches this number.
    /// </summary>
    public int maxFosforoTotal = 38;
    /// <summary>
    /// Lowest ordenGeneral. MoveLeftMarker wraps when its scan reaches the entry with this number.
    /// </summary>
    public int minFosforoTotal = 1;
    /// <summary>
    /// Set true by CreateFosforos and false by ExitFosforos.
    /// </summary>
    public bool gameStarted = false;
    /// <summary>
    /// Chosen by ResetGameFosforos and read by DefineLevel and CheckSolution. A value with no
    /// branch in DefineLevel, such as 0, leaves the level list empty, so no match is turned on.
    /// </summary>
    public int currentLevel = 0;
    /// <summary>
    /// SpriteRenderer on this object that serves as the puzzle background. It is shown when a level
    /// is built and hidden on exit.
    /// </summary>
    SpriteRenderer bg;
    /// <summary>
    /// Caches the background renderer and the two UI objects once, before any level is built.
    /// </summary>
    private void Start()
    {
        // If this object has no SpriteRenderer, bg stays null and CreateFosforos throws on its
        // first line that touches it.
        bg = GetComponent<SpriteRenderer>();
        // A lookup is stored only when Find succeeds. Otherwise the field stays null and the first
        // method that dereferences it throws.
        if (GameObject.Find("FosforoUI") != null)
        {
            FosforoUI = GameObject.Find("FosforoUI");
        }
        if (GameObject.Find("fMoves") != null)
        {
            FosforoUIText = GameObject.Find("fMoves");
        }
    }
    /// <summary>
    /// Appends every direct child to both lists and deactivates it, so DefineLevel and
    /// ConstructLevel start from an empty board. A foreach over a Transform yields children in
    /// hierarchy order, and that order becomes Fosforos. Because this method only appends, callers
    /// must clear the lists first, as ResetGameFosforos does. The up and left flags are not reset
    /// here.
    /// </summary>
    private void CreateFosforos()
    {
        gameStarted = true;
        bg.enabled = true;
        foreach (Transform fosforo in transform)
        {
            Fosforos.Add(fosforo.gameObject);
            FosforosInversed.Add(fosforo.gameObject);
            fosforo.gameObject.GetComponent<fosforoController>().active = false;
        }

        // Shows the move counter text and icon. FosforoUIText comes from Start's lookup, and
        // FosforoUIIcon must be assigned on the component with an Image attached.
        FosforoUIText.GetComponent<TextMeshProUGUI>().enabled = true;
        FosforoUIIcon.GetComponent<Image>().enabled = true;
    }

    /// <summary>
    /// Sorting uses ordenGeneral, so this must run after ConstructLevel has numbered the matches.
    /// ConstructLevel numbers them by list position, so the result is Fosforos reversed.
    /// </summary>
    private void InvertList()
    {
        // OrderByDescending builds a new sequence, and ToList replaces the field with it rather
        // than reordering the old list in place.
        FosforosInversed = FosforosInversed.OrderByDescending(e => e.GetComponent<fosforoController>().ordenGeneral).ToList();
        // Logs the last entry, which with 38 matches has ordenGeneral 1. Index 37 needs at least
        // 38 children, or the indexer throws ArgumentOutOfRangeException.
        print(FosforosInversed[37].GetComponent<fosforoController>().ordenGeneral);
        print(FosforosInversed[37].name);
    }

    /// <summary>
    /// Starts or restarts a level, and the call order matters. The lists are rebuilt before
    /// DefineLevel indexes Fosforos. ConstructLevel sets active states and ordenGeneral before the
    /// markers are rearranged and before InvertList sorts by that number. The counter text is
    /// refreshed last.
    /// </summary>
    public void ResetGameFosforos(int lvl)
    {
        currentLevel = lvl;
        print(currentLevel);
        // Clearing first keeps each child in each list only once. Otherwise every reset would
        // append another copy of every match.
        Fosforos.Clear();
        FosforosInversed.Clear();
        CreateFosforos();
        DefineLevel();
        ConstructLevel();
        RearrangeMarkers();
        InvertList();
        UpdateScoreVar();
    }

    /// <summary>
    /// Polls every frame rather than reacting to pick and place, so the held-match sprite follows
    /// fosforoInHand whichever method changes it.
    /// </summary>
    void Update()
    {
        FosforoInUI();
    }

    /// <summary>
    /// Copies the Naninovel custom variable that holds the move count into the counter text. When
    /// the service is not available the method returns and leaves the text as it was.
    /// </summary>
    void UpdateScoreVar()
    {
        var vars = Engine.GetService<ICustomVariableManager>();
        if (vars == null) { return; }
        // GetVariableValue returns the stored string, and it is shown exactly as stored, without
        // parsing.
        moves.text = vars.GetVariableValue("fosforoMoves");
    }

    /// <summary>
    /// Mirrors fosforoInHand onto the held-match sprite. FosforoUI must have been found in Start,
    /// because this runs on every frame.
    /// </summary>
    void FosforoInUI()
    {
        if (fosforoInHand == true)
        {
            FosforoUI.GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            FosforoUI.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    /// <summary>
    /// Applies the diagonal rule to the whole board. With diagonalAllowed false, only diagonal
    /// matches change, becoming inactive. With true, every match in Fosforos becomes active,
    /// including places the level left empty.
    /// </summary>
    void GameMode()
    {
        foreach (GameObject go in Fosforos)
        {
            if (diagonalAllowed == false)
            {
                if (go.GetComponent<fosforoController>().diagonal == true)
                {
                    go.GetComponent<fosforoController>().active = false;
                }
            }
            else
            {
                go.GetComponent<fosforoController>().active = true;
            }
        }
    }
    /// <summary>
    /// Builds the level's active list and, for levels 11 to 20, sets up and left flags on chosen
    /// match controllers. The branches are separate ifs on currentLevel, so at most one matches.
    /// Fosforos must already be filled, because the flag lines index it. Flags are written only for
    /// the indices listed, so a match not named in the current level keeps whatever up or left an
    /// earlier level gave it.
    /// </summary>
    void DefineLevel()
    {
        // Clearing first keeps the previous level's values out of the new level.
        FosforosActivosDelNivel.Clear();
        // Levels 1 and 2, and 1001 to 1004 further down, only list active matches and set no
        // orientation flags.
        if (currentLevel == 1)
        {
            FosforosActivosDelNivel.Add(1);
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(21);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(34);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
            FosforosActivosDelNivel.Add(38);
        }
        if (currentLevel == 2)
        {
            FosforosActivosDelNivel.Add(1);
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(22);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(35);
            FosforosActivosDelNivel.Add(37);
        }
        if (currentLevel == 11)
        {
            FosforosActivosDelNivel.Add(1);
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(22);
            FosforosActivosDelNivel.Add(25);
            // Flag lines use zero-based Fosforos indices while the Add lines are one-based, so
            // Fosforos[21] is the match listed as 22. In every branch below, each flagged index is
            // one of that branch's listed values minus one.
            Fosforos[21].GetComponent<fosforoController>().up = true;
            Fosforos[7].GetComponent<fosforoController>().up = true;
            Fosforos[1].GetComponent<fosforoController>().left = false;
            Fosforos[0].GetComponent<fosforoController>().left = false;
            Fosforos[4].GetComponent<fosforoController>().up = false;
        }
        if (currentLevel == 12)
        {
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(4);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(17);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(21);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(34);
            FosforosActivosDelNivel.Add(38);
            // Fosforos[13], [20], [30] and [19] are the matches listed as 14, 21, 31 and 20.
            Fosforos[13].GetComponent<fosforoController>().up = true;
            Fosforos[20].GetComponent<fosforoController>().left = true;
            Fosforos[30].GetComponent<fosforoController>().up = false;
            Fosforos[19].GetComponent<fosforoController>().left = false;
        }
        if (currentLevel == 13)
        {
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(22);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(35);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
            // All eight flag lines here target listed matches: 22, 25, 28 and 31 get up false, and
            // 18, 19, 20 and 37 get their left values set.
            Fosforos[21].GetComponent<fosforoController>().up = false;
            Fosforos[24].GetComponent<fosforoController>().up = false;
            Fosforos[27].GetComponent<fosforoController>().up = false;
            Fosforos[30].GetComponent<fosforoController>().up = false;
            Fosforos[19].GetComponent<fosforoController>().left = false;
            Fosforos[36].GetComponent<fosforoController>().left = false;
            Fosforos[17].GetComponent<fosforoController>().left = true;
            Fosforos[18].GetComponent<fosforoController>().left = false;
        }
        if (currentLevel == 14)
        {
            FosforosActivosDelNivel.Add(1);
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(4);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
            // The four lowest places alternate left false, true, false, true, and Fosforos[27] is
            // the match listed as 28.
            Fosforos[0].GetComponent<fosforoController>().left = false;
            Fosforos[1].GetComponent<fosforoController>().left = true;
            Fosforos[2].GetComponent<fosforoController>().left = false;
            Fosforos[3].GetComponent<fosforoController>().left = true;
            Fosforos[27].GetComponent<fosforoController>().up = false;
        }
        if (currentLevel == 15)
        {
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
            // Every one of the ten listed matches here gets a flag, from Fosforos[1] (listed as 2)
            // to Fosforos[36] (listed as 37).
            Fosforos[1].GetComponent<fosforoController>().left = true;
            Fosforos[2].GetComponent<fosforoController>().left = false;
            Fosforos[7].GetComponent<fosforoController>().up = true;
            Fosforos[10].GetComponent<fosforoController>().up = false;
            Fosforos[13].GetComponent<fosforoController>().up = false;
            Fosforos[19].GetComponent<fosforoController>().left = false;
            Fosforos[24].GetComponent<fosforoController>().up = false;
            Fosforos[30].GetComponent<fosforoController>().up = true;
            Fosforos[35].GetComponent<fosforoController>().left = true;
            Fosforos[36].GetComponent<fosforoController>().left = false;
        }
        if (currentLevel == 16)
        {
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(36);
            // Each of the eight listed matches (8, 11, 18, 19, 20, 25, 28, 36) gets exactly one
            // flag.
            Fosforos[7].GetComponent<fosforoController>().up = true;
            Fosforos[10].GetComponent<fosforoController>().up = false;
            Fosforos[17].GetComponent<fosforoController>().left = true;
            Fosforos[18].GetComponent<fosforoController>().left = false;
            Fosforos[19].GetComponent<fosforoController>().left = true;
            Fosforos[24].GetComponent<fosforoController>().up = false;
            Fosforos[27].GetComponent<fosforoController>().up = true;
            Fosforos[35].GetComponent<fosforoController>().left = true;
        }
        if (currentLevel == 17)
        {
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(21);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
            // All eleven listed matches get a flag, matched one-to-one with the Add lines above.
            Fosforos[7].GetComponent<fosforoController>().up = true;
            Fosforos[10].GetComponent<fosforoController>().up = false;
            Fosforos[13].GetComponent<fosforoController>().up = false;
            Fosforos[18].GetComponent<fosforoController>().left = false;
            Fosforos[19].GetComponent<fosforoController>().left = false;
            Fosforos[20].GetComponent<fosforoController>().left = true;
            Fosforos[24].GetComponent<fosforoController>().up = false;
            Fosforos[27].GetComponent<fosforoController>().up = true;
            Fosforos[30].GetComponent<fosforoController>().up = true;
            Fosforos[35].GetComponent<fosforoController>().left = true;
            Fosforos[36].GetComponent<fosforoController>().left = true;
        }
        if (currentLevel == 18)
        {
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(36);
            // Same active list as level 19. The two levels differ only in the flags on
            // Fosforos[4], [27] and [35].
            Fosforos[4].GetComponent<fosforoController>().up = false;
            Fosforos[7].GetComponent<fosforoController>().up = false;
            Fosforos[17].GetComponent<fosforoController>().left = true;
            Fosforos[18].GetComponent<fosforoController>().left = false;
            Fosforos[24].GetComponent<fosforoController>().up = true;
            Fosforos[27].GetComponent<fosforoController>().up = false;
            Fosforos[35].GetComponent<fosforoController>().left = false;
        }
        if (currentLevel == 19)
        {
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(36);
            // Here Fosforos[4], [27] and [35] get up true, up true and left true, where level 18
            // gives them up false, up false and left false.
            Fosforos[4].GetComponent<fosforoController>().up = true;
            Fosforos[7].GetComponent<fosforoController>().up = false;
            Fosforos[17].GetComponent<fosforoController>().left = true;
            Fosforos[18].GetComponent<fosforoController>().left = false;
            Fosforos[24].GetComponent<fosforoController>().up = true;
            Fosforos[27].GetComponent<fosforoController>().up = true;
            Fosforos[35].GetComponent<fosforoController>().left = true;
        }
        if (currentLevel == 20)
        {
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(21);
            FosforosActivosDelNivel.Add(22);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(34);
            FosforosActivosDelNivel.Add(35);
            FosforosActivosDelNivel.Add(38);
            // Each of the eleven listed matches gets one flag, and Fosforos[37] is the match
            // listed as 38, the last place.
            Fosforos[1].GetComponent<fosforoController>().left = true;
            Fosforos[2].GetComponent<fosforoController>().left = false;
            Fosforos[7].GetComponent<fosforoController>().up = true;
            Fosforos[13].GetComponent<fosforoController>().up = true;
            Fosforos[17].GetComponent<fosforoController>().left = true;
            Fosforos[20].GetComponent<fosforoController>().left = false;
            Fosforos[21].GetComponent<fosforoController>().up = true;
            Fosforos[27].GetComponent<fosforoController>().up = false;
            Fosforos[33].GetComponent<fosforoController>().up = false;
            Fosforos[34].GetComponent<fosforoController>().left = true;
            Fosforos[37].GetComponent<fosforoController>().left = false;
        }
        // Levels 1001 to 1004 set only active lists. CheckSolution has no case for them, so it
        // never sets the win variable for these levels.
        if (currentLevel == 1001)
        {
            FosforosActivosDelNivel.Add(1);
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(22);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(35);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
        }
        if (currentLevel == 1002)
        {
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(22);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(35);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
        }
        if (currentLevel == 1003)
        {
            FosforosActivosDelNivel.Add(1);
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(31);
            FosforosActivosDelNivel.Add(36);
            FosforosActivosDelNivel.Add(37);
        }
        if (currentLevel == 1004)
        {
            FosforosActivosDelNivel.Add(1);
            FosforosActivosDelNivel.Add(2);
            FosforosActivosDelNivel.Add(3);
            FosforosActivosDelNivel.Add(5);
            FosforosActivosDelNivel.Add(8);
            FosforosActivosDelNivel.Add(11);
            FosforosActivosDelNivel.Add(14);
            FosforosActivosDelNivel.Add(18);
            FosforosActivosDelNivel.Add(19);
            FosforosActivosDelNivel.Add(20);
            FosforosActivosDelNivel.Add(22);
            FosforosActivosDelNivel.Add(25);
            FosforosActivosDelNivel.Add(28);
            FosforosActivosDelNivel.Add(35);
            FosforosActivosDelNivel.Add(36);
        }
    }
    /// <summary>
    /// Walks Fosforos once and, for each match, scans the level list. A match whose one-based
    /// position is listed is put back at its stored original position and rotation, switched on,
    /// and given an orden numbered from 1 in list order. Every match, lit or not, gets ordenGeneral
    /// equal to its position plus one. Example: level 1 lists 1, 2 and 5, so Fosforos[0], [1] and
    /// [4] get orden 1, 2 and 3, and Fosforos[4] has ordenGeneral 5.
    /// </summary>
    void ConstructLevel()
    {
        int orden = 1;
        int ordenG = 1;
        foreach (GameObject go in Fosforos)
        {
            foreach (int valoresLevel in FosforosActivosDelNivel)
            {
                // IndexOf searches the list again for each level value and returns the first equal
                // entry. This depends on each child appearing once, which the clearing in
                // ResetGameFosforos keeps.
                if (valoresLevel == (Fosforos.IndexOf(go) + 1))
                {
                    // Only listed matches are moved, so only the level's matches are sure to start
                    // in their original pose.
                    go.transform.position = go.GetComponent<fosforoController>().originalPos;
                    go.transform.eulerAngles = go.GetComponent<fosforoController>().originalRot;
                    go.GetComponent<fosforoController>().active = true;
                    go.GetComponent<fosforoController>().orden = orden;
                    orden++;
                }
            }
            // This sits outside the inner loop, so numbering covers every place. That lets the
            // cursor order empty places as well as matches.
            go.GetComponent<fosforoController>().ordenGeneral = ordenG;
            ordenG++;
        }
    }
    /// <summary>
    /// Adds a small random offset to the x and y of each active match. Float Random.Range returns
    /// values from -0.002 to 0.005, so the offset leans positive; for example, 0.003 moves a match
    /// at x 1.000 to 1.003. Offsets add to the current position, so repeated calls build up until
    /// ConstructLevel restores originalPos.
    /// </summary>
    void RandomizePosition()
    {
        foreach (GameObject go in Fosforos)
        {
            if (go.GetComponent<fosforoController>().active)
            {
                go.transform.position = new Vector3
                (
                go.transform.position.x + (Random.Range(-0.002f, 0.005f)),
                go.transform.position.y + (Random.Range(-0.002f, 0.005f)),
                go.transform.position.z
                );
            }
        }
    }
    /// <summary>
    /// Gives each active match a random facing, but only when the custom variable read below holds
    /// exactly the string "False". Any other value leaves all orientations as they are.
    /// </summary>
    void RandomizeOrientation()
    {
        var vars = Engine.GetService<ICustomVariableManager>();
        if (vars == null) { return; }
        // The comparison is case-sensitive on the stored string, so "false" does not trigger the
        // shuffle.
        if (vars.GetVariableValue("dougFosforos") == "False")
        {
            print("ORDENO LOS FOSFOROS");
            foreach (GameObject go in Fosforos)
            {
                if (go.GetComponent<fosforoController>().active)
                {
                    if (go.GetComponent<fosforoController>().horizontal)
                    {
                        // Random.value lies in [0, 1], so this is true about half the time.
                        // Horizontal matches get a random left and vertical ones a random up; a
                        // match with both flags gets both.
                        bool randomBool = Random.value > 0.5f;
                        go.GetComponent<fosforoController>().left = randomBool;
                    }
                    if (go.GetComponent<fosforoController>().vertical)
                    {
                        bool randomBool = Random.value > 0.5f;
                        go.GetComponent<fosforoController>().up = randomBool;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Each match's first child must carry a FosforosMarkerController. It is called for every
    /// match, lit or not, and ResetGameFosforos runs it after the level's flags and active states
    /// are set.
    /// </summary>
    void RearrangeMarkers()
    {
        foreach (GameObject go in Fosforos)
        {
            // Child 0 is also the marker whose SpriteRenderer the selection methods below switch
            // on and off as the highlight.
            go.transform.GetChild(0).GetComponent<FosforosMarkerController>().RearrangeOrientation();
            go.transform.GetChild(0).GetComponent<FosforosMarkerController>().UIPositioning();
        }
    }
    /// <summary>
    /// Highlights the first active match in list order, which has the lowest ordenGeneral. It does
    /// not clear other highlights, and with no active match currentSelected keeps its old value.
    /// </summary>
    public void InitialSelect()
    {
        foreach (GameObject go in Fosforos)
        {
            if (go.GetComponent<fosforoController>().active == true)
            {
                go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                currentSelected = go;
                break;
            }
        }
    }
    /// <summary>
    /// Hides every marker sprite, so each step method can then show exactly one.
    /// </summary>
    public void GeneralDeselect()
    {
        foreach (GameObject go in Fosforos)
        {
            go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    /// <summary>
    /// Steps the highlight to the active match with the next lower ordenGeneral, wrapping from the
    /// lowest to the highest. FosforosInversed is scanned from the top down, so the first active
    /// match below anterior is the nearest one. Example: with active numbers 1, 2 and 5, anterior 5
    /// picks 2; anterior 1 has nothing below it, so the wrap branch selects 5.
    /// </summary>
    public void MoveLeft()
    {
        print("Izquierda");
        // anterior is read before anything changes. currentSelected may be the match just placed
        // elsewhere, which is inactive, but its number still marks where the step starts.
        anterior = currentSelected.GetComponent<fosforoController>().ordenGeneral;
        GeneralDeselect();
        MaxFosforo();
        MinFosforo();
        foreach (GameObject go in FosforosInversed)
        {
            if (go.GetComponent<fosforoController>().active)
            {
                // minFosforo is the lowest active ordenGeneral, so the first half of this test
                // holds for every active match; the comparison with anterior is what decides.
                if (go.GetComponent<fosforoController>().ordenGeneral > minFosforo - 1 && go.GetComponent<fosforoController>().ordenGeneral < anterior)
                {
                    go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    currentSelected = go;
                    break;
                }
                else if (anterior == minFosforo)
                {
                    foreach (GameObject go2 in FosforosInversed)
                    {
                        if (go2.GetComponent<fosforoController>().active)
                        {
                            if (go2.GetComponent<fosforoController>().ordenGeneral == maxFosforo)
                            {
                                go2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                                currentSelected = go2;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirror of MoveLeft over Fosforos in ascending order. The first active match above anterior
    /// is selected, and from the highest the selection wraps to the first active match. Example:
    /// with active numbers 1, 2 and 5, anterior 2 picks 5, and anterior 5 wraps to 1.
    /// </summary>
    public void MoveRight()
    {
        print("Derecha");
        anterior = currentSelected.GetComponent<fosforoController>().ordenGeneral;
        GeneralDeselect();
        MaxFosforo();
        MinFosforo();
        foreach (GameObject go in Fosforos)
        {
            if (go.GetComponent<fosforoController>().active)
            {
                // maxFosforo plus one makes an inclusive bound that every active match meets, so
                // only the comparison with anterior decides.
                if (go.GetComponent<fosforoController>().ordenGeneral < maxFosforo + 1 && go.GetComponent<fosforoController>().ordenGeneral > anterior)
                {
                    go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                    currentSelected = go;
                    break;
                }
                else if (anterior == maxFosforo)
                {
                    foreach (GameObject go2 in Fosforos)
                    {
                        if (go2.GetComponent<fosforoController>().active)
                        {
                            go2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                            currentSelected = go2;
                            break;
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Keeps the ordenGeneral of the last active match in list order. Since ordenGeneral grows with
    /// list position, that is the maximum. With no active match the field keeps its previous value.
    /// </summary>
    void MaxFosforo()
    {
        foreach (GameObject go in Fosforos)
        {
            if (go.GetComponent<fosforoController>().active)
            {
                maxFosforo = go.GetComponent<fosforoController>().ordenGeneral;
            }
        }
    }
    /// <summary>
    /// Takes the first active match's ordenGeneral, which is the minimum for the same reason. With
    /// no active match the field is unchanged.
    /// </summary>
    void MinFosforo()
    {
        foreach (GameObject go in Fosforos)
        {
            if (go.GetComponent<fosforoController>().active)
            {
                minFosforo = go.GetComponent<fosforoController>().ordenGeneral;
                break;
            }
        }
    }
    /// <summary>
    /// Lifts the highlighted match: it becomes inactive, is stored as currentSelectedSlot so the
    /// cursor starts from its place, and fosforoInHand turns on. If currentSelected is not in
    /// Fosforos, nothing changes. currentSelected still points at the lifted match, which
    /// PlaceFosforo compares against.
    /// </summary>
    public void PickUpFosforo()
    {
        foreach (GameObject go in Fosforos)
        {
            if (go == currentSelected)
            {
                go.GetComponent<fosforoController>().active = false;
                // Because the lifted match is now inactive, the marker scans treat its old place
                // as an empty place the match can go back to.
                currentSelectedSlot = go;
                fosforoInHand = true;
                break;
            }
        }
    }
    /// <summary>
    /// Moves the cursor to the next empty, non-diagonal place with a higher ordenGeneral, scanning
    /// Fosforos upward. If the scan reaches the entry numbered maxFosforoTotal without a hit, it
    /// wraps to the first empty non-diagonal place in list order. Example: with empty places 3, 10
    /// and 30, a cursor on 10 picks 30. From 30 nothing higher qualifies, so entry 38 triggers the
    /// wrap and 3 is picked.
    /// </summary>
    public void MoveRightMarker()
    {
        GeneralDeselect();
        MaxFosforo();
        MinFosforo();
        foreach (GameObject go in Fosforos)
        {
            // An empty place is an inactive entry. Diagonal entries are never offered, and the
            // current place is skipped so the cursor always moves forward.
            if (go.GetComponent<fosforoController>().active == false &&
            go.GetComponent<fosforoController>().diagonal == false &&
            go != currentSelectedSlot &&
            go.GetComponent<fosforoController>().ordenGeneral < maxFosforoTotal + 1 && go.GetComponent<fosforoController>().ordenGeneral > currentSelectedSlot.GetComponent<fosforoController>().ordenGeneral)
            {
                go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                currentSelectedSlot = go;
                print(currentSelectedSlot.name);
                print(go.name);
                break;
            }
            else if (go.GetComponent<fosforoController>().ordenGeneral == (maxFosforoTotal))
            {
                foreach (GameObject go2 in Fosforos)
                {
                    if (go2.GetComponent<fosforoController>().active == false &&
                    go2.GetComponent<fosforoController>().diagonal == false)
                    {
                        go2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                        currentSelectedSlot = go2;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Mirror of MoveRightMarker over FosforosInversed. It takes the nearest empty non-diagonal
    /// place with a lower ordenGeneral. When the scan reaches the entry numbered minFosforoTotal
    /// without a hit, it wraps to the empty place with the highest number. Example: with empty
    /// places 3, 10 and 30, a cursor on 3 finds nothing below, so entry 1 triggers the wrap and 30
    /// is chosen.
    /// </summary>
    public void MoveLeftMarker()
    {
        GeneralDeselect();
        MaxFosforo();
        MinFosforo();
        foreach (GameObject go in FosforosInversed)
        {
            if (go.GetComponent<fosforoController>().active == false &&
            go.GetComponent<fosforoController>().diagonal == false &&
            go != currentSelectedSlot &&
            go.GetComponent<fosforoController>().ordenGeneral > minFosforoTotal - 1 && go.GetComponent<fosforoController>().ordenGeneral < currentSelectedSlot.GetComponent<fosforoController>().ordenGeneral)
            {
                go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                currentSelectedSlot = go;
                break;
            }
            else if (go.GetComponent<fosforoController>().ordenGeneral == minFosforoTotal)
            {
                foreach (GameObject go2 in FosforosInversed)
                {
                    if (go2.GetComponent<fosforoController>().active == false &&
                    go2.GetComponent<fosforoController>().diagonal == false)
                    {
                        go2.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                        currentSelectedSlot = go2;
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Drops the held match at the cursor: the place's marker is hidden and the place becomes
    /// active. currentSelectedSlot is always inactive at this point, as the lifted match or an
    /// empty place, so one match goes out and one comes in.
    /// </summary>
    public void PlaceFosforo()
    {
        currentSelectedSlot.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
        currentSelectedSlot.GetComponent<fosforoController>().active = true;
        // The counter branch runs only when the chosen slot is not the one the match was lifted
        // from; putting it back is no move.
        if (currentSelectedSlot != currentSelected)
        {
            // The count is read from the custom variable, parsed, raised by one and written to
            // both the text and the variable; for example, "4" becomes "5". int.Parse throws if
            // the variable does not hold an integer. Returning early when the service is missing
            // also skips the deselect and the fosforoInHand reset at the end.
            var vars = Engine.GetService<ICustomVariableManager>();
            if (vars == null) { return; }
            moves.text = vars.GetVariableValue("fosforoMoves");
            partialMoves = int.Parse(moves.text);
            partialMoves = partialMoves + 1;
            moves.text = partialMoves.ToString();
            vars.SetVariableValue("fosforoMoves", moves.text);
        }
        // Reads the variable back so the counter text matches it, including when no move was
        // counted.
        UpdateScoreVar();
        GeneralDeselect();
        fosforoInHand = false;
    }
    /// <summary>
    /// Checks the board against the level's target by testing that the listed zero-based Fosforos
    /// indices are active. On success it sets the custom variable fosforoWin to the string "True";
    /// this method never writes any other value to it. Levels without a case, including 0 and 1001
    /// to 1004, do nothing.
    /// </summary>
    public void CheckSolution()
    {
        switch (currentLevel)
        {
            case 0:
                break;
            // Level 1 starts with 16 active matches, and 16 indices are checked here.
            case 1:

                if (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[20].GetComponent<fosforoController>().active &&
                    Fosforos[33].GetComponent<fosforoController>().active &&
                    Fosforos[37].GetComponent<fosforoController>().active)
                {
                    // The service is fetched only on success. A missing service means a solved
                    // board sets nothing and the method simply returns.
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                else
                {
                    print("No Ganaste!");
                }
                break;
            // Level 2 accepts four targets, tried in order, each of 15 indices, the same count the
            // level starts with. The target that passes also stores its number, "1" to "4", in a
            // second custom variable and logs it.
            case 2:
                if (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[21].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[34].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active &&
                    Fosforos[36].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                    vars.SetVariableValue("fosforoSolutionDougDesign", "1");
                    print("Solución 1");
                }
                else if
                    (
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[21].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[34].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active &&
                    Fosforos[36].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                    vars.SetVariableValue("fosforoSolutionDougDesign", "2");
                    print("Solución 2");
                }
                else if
                    (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active &&
                    Fosforos[36].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                    vars.SetVariableValue("fosforoSolutionDougDesign", "3");
                    print("Solución 3");
                }
                else if
                    (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[21].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[34].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                    vars.SetVariableValue("fosforoSolutionDougDesign", "4");
                    print("Solución 4");
                }
                else
                {
                    print("No Ganaste!");
                }
                break;
            // From level 11 on, a failed check logs nothing and leaves the variables as they were.
            // Level 11 starts with 8 matches, and 8 indices are checked.
            case 11:

                if (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 12:
                if (
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[3].GetComponent<fosforoController>().active &&
                    Fosforos[16].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[33].GetComponent<fosforoController>().active &&
                    Fosforos[36].GetComponent<fosforoController>().active &&
                    Fosforos[37].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 13:
                if (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[21].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[34].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 14:
                if (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active &&
                    Fosforos[36].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 15:
                if (
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[27].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[36].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 16:
                if (
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[21].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[34].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 17:
                if (
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[30].GetComponent<fosforoController>().active &&
                    Fosforos[35].GetComponent<fosforoController>().active &&
                    Fosforos[36].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 18:
                if (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[21].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[34].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 19:
                if (
                    Fosforos[0].GetComponent<fosforoController>().active &&
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[4].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            case 20:
                if (
                    Fosforos[1].GetComponent<fosforoController>().active &&
                    Fosforos[2].GetComponent<fosforoController>().active &&
                    Fosforos[7].GetComponent<fosforoController>().active &&
                    Fosforos[10].GetComponent<fosforoController>().active &&
                    Fosforos[13].GetComponent<fosforoController>().active &&
                    Fosforos[17].GetComponent<fosforoController>().active &&
                    Fosforos[18].GetComponent<fosforoController>().active &&
                    Fosforos[19].GetComponent<fosforoController>().active &&
                    Fosforos[21].GetComponent<fosforoController>().active &&
                    Fosforos[24].GetComponent<fosforoController>().active &&
                    Fosforos[34].GetComponent<fosforoController>().active)
                {
                    var vars = Engine.GetService<ICustomVariableManager>();
                    if (vars == null) { return; }
                    vars.SetVariableValue("fosforoWin", "True");
                }
                break;
            // Any level number without a case above ends here with no change.
            default:
                break;
        }
    }
    /// <summary>
    /// Reverses what CreateFosforos shows: it clears gameStarted, hides the background, counter
    /// text and icon, and deactivates every child. Both lists are kept until the next
    /// ResetGameFosforos clears them, and any flags and positions stay as they were.
    /// </summary>
    public void ExitFosforos()
    {
        gameStarted = false;
        bg.enabled = false;
        foreach (Transform fosforo in this.transform)
        {
            fosforo.gameObject.GetComponent<fosforoController>().active = false;
        }

        // Like CreateFosforos, this requires FosforoUIText from Start and an Image on
        // FosforoUIIcon, or it throws.
        FosforoUIText.GetComponent<TextMeshProUGUI>().enabled = false;
        FosforoUIIcon.GetComponent<Image>().enabled = false;
    }
}
