/*
 * Drives a row of five selectable cards from Naninovel custom variables. Each frame UpdateCurrent
 * parses currentEstampita into current. CanSelect then gives the selected card its on sprite and
 * sorting order 10 and gives the other cards their off sprites. It also writes whether a move left
 * or right is allowed to the variables estampitaIzq and estampitaDer. EstampitaSelectLeft and
 * EstampitaSelectRight only change currentEstampita, so their effect shows on the next frame. When
 * bk_chapter is "2", cards 1 and 5 get no sprite and selection runs over cards 2 to 4.
 */
using Naninovel;
using UnityEngine;

public class EstampitasController : MonoBehaviour
{
    /// <summary>
    /// Card index: 1 to 5 selects a card and 0 selects none; the default 3 only lasts until the
    /// first UpdateCurrent.
    /// </summary>
    public int current = 3;
    public GameObject Estampita_1;
    public GameObject Estampita_2;
    public GameObject Estampita_3;
    public GameObject Estampita_4;
    public GameObject Estampita_5;

    public Sprite estampita_1_on;
    public Sprite estampita_1_off;
    public Sprite estampita_2_on;
    public Sprite estampita_2_off;
    public Sprite estampita_3_on;
    public Sprite estampita_3_off;

    public Sprite estampita_4_on;
    public Sprite estampita_4_off;
    public Sprite estampita_5_on;
    public Sprite estampita_5_off;
   
    /// <summary>
    /// The move flags are kept as the strings "true" and "false" because CanSelect stores them as
    /// story variables. Both start as "true", so either select method can move before the first
    /// CanSelect has run.
    /// </summary>
    private string estampitaIzq = "true";
    private string estampitaDer = "true";
    /// <summary>
    /// Copy of the story variable bk_chapter, refreshed by every CanSelect; only the exact string
    /// "2" switches to the three-card layout.
    /// </summary>
    public string bk_chapter = "null";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // UpdateCurrent runs before CanSelect, so sprites and flags follow the story's current
        // card in the same frame.
        UpdateCurrent();
        CanSelect();
    }

    /// <summary>
    /// Being public, this can also be called outside Update to refresh current before a select
    /// method runs.
    /// </summary>
    public void UpdateCurrent()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        // int.TryParse sets current to 0 when the text is missing or not a number. A bad value
        // therefore shows every card off and blocks both moves, instead of keeping the last index.
        int.TryParse( variableManager.GetVariableValue("currentEstampita"), out  current);
        
    }

    void OnEnable()
    {




    }


    /// <summary>
    /// Every path ends at the two SetVariableValue calls below, so the story variables are
    /// rewritten each frame, even when current matches no case.
    /// </summary>
    void CanSelect()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        bk_chapter = variableManager.GetVariableValue("bk_chapter");
        if (bk_chapter != "2") {
            // Values outside 0 to 5 match no case, so sprites and sorting orders stay as the last
            // frame left them and the flags keep their old values. For example, a current of 7
            // keeps showing whichever card was last selected.
            switch (current)
            {
                // With no card selected, both moves are blocked. The base sorting orders 0, 1, 2,
                // 1, 0 put the middle card above its neighbours and the outer cards lowest. Each
                // selecting case raises only its own card to 10 so it is drawn above all others,
                // while the rest keep these base orders.
                case 0:
                    estampitaIzq = "false";
                    estampitaDer = "false";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = estampita_1_off;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = estampita_5_off;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                // The first card blocks only a move left, so from 1 EstampitaSelectLeft writes
                // nothing and the buttons cannot bring current down to 0.
                case 1:
                    estampitaIzq = "false";
                    estampitaDer = "true";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = estampita_1_on;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = estampita_5_off;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                case 2:
                    estampitaIzq = "true";
                    estampitaDer = "true";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = estampita_1_off;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_on;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = estampita_5_off;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                case 3:
                    estampitaIzq = "true";
                    estampitaDer = "true";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = estampita_1_off;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_on;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = estampita_5_off;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                case 4:
                    estampitaIzq = "true";
                    estampitaDer = "true";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = estampita_1_off;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_on;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = estampita_5_off;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                // The fifth card blocks only a move right; cards 2 to 4 allow both directions.
                case 5:
                    estampitaIzq = "true";
                    estampitaDer = "false";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = estampita_1_off;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = estampita_5_on;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    break;
            }
        }

        else // modification to also display estampitas in chapter 2 (special treatment because of sprites)
        {
            // Only 0, 2, 3 and 4 have cases here. A current of 1 or 5 left over from the five-card
            // layout matches nothing, so the previous frame's sprites and flags stay. Cards 1 and
            // 5 get a null sprite here, so their renderers draw nothing.
            switch (current)
            {
                case 0:
                    estampitaIzq = "false";
                    estampitaDer = "false";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                  
                // Card 2 is the left end of this layout, so it blocks a move left; from here
                // EstampitaSelectRight writes "3".
                case 2:
                    estampitaIzq = "false";
                    estampitaDer = "true";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_on;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                case 3:
                    estampitaIzq = "true";
                    estampitaDer = "true";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_on;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_off;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
                // Card 4 is the right end here, so a move right is blocked and, unlike the
                // five-card layout, selection cannot advance to 5.
                case 4:
                    estampitaIzq = "true";
                    estampitaDer = "false";
                    Estampita_1.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_2.GetComponent<SpriteRenderer>().sprite = estampita_2_off;
                    Estampita_3.GetComponent<SpriteRenderer>().sprite = estampita_3_off;
                    Estampita_4.GetComponent<SpriteRenderer>().sprite = estampita_4_on;
                    Estampita_5.GetComponent<SpriteRenderer>().sprite = null;
                    Estampita_1.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    Estampita_2.GetComponent<SpriteRenderer>().sortingOrder = 1;
                    Estampita_3.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    Estampita_4.GetComponent<SpriteRenderer>().sortingOrder = 10;
                    Estampita_5.GetComponent<SpriteRenderer>().sortingOrder = 0;
                    break;
            }
        }


        // Storing the flags as story variables makes them readable outside this component. The
        // select methods read the private fields, which hold the same values after each CanSelect.
        variableManager.SetVariableValue("estampitaIzq", estampitaIzq);
        variableManager.SetVariableValue("estampitaDer", estampitaDer);


       
    }

    /// <summary>
    /// Moves the selection one card through currentEstampita, which Update reads; the flags
    /// CanSelect last wrote stop it at the ends of the row.
    /// </summary>
    public void EstampitaSelectLeft()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        if (estampitaIzq == "true")
        {
            // This uses current from the last UpdateCurrent. With current 3 it writes "2", and on
            // the next frame UpdateCurrent reads 2 and CanSelect highlights card 2. A second call
            // in the same frame writes "2" again rather than "1".
            variableManager.SetVariableValue("currentEstampita", (current - 1).ToString());
        }
    }

    /// <summary>
    /// Mirror of EstampitaSelectLeft toward higher indices, guarded by estampitaDer instead of
    /// estampitaIzq.
    /// </summary>
    public void EstampitaSelectRight()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        if (estampitaDer == "true")
        {
            // With current 4 in the five-card layout this writes "5". In chapter 2 the flag is
            // already "false" at 4, so nothing is written.
            variableManager.SetVariableValue("currentEstampita", (current + 1).ToString());
        }
    }
}
