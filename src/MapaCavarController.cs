/*
 * Mirrors two grid selections held in Naninovel custom variables onto a map. Every frame it reads
 * a column letter and a row number for each of the two selections, then switches on the matching
 * column and row bar objects in that selection's own set. GenerateX later reads which child bars
 * are active and turns each selection's column and row into a dot where they cross. It then places
 * a cross sprite midway between the two dots and shows two diagonal sprites for one particular
 * pair of cells. Enabling, disabling or ClearX empties the coordinate lists and clears all five
 * marker sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Naninovel;

public class MapaCavarController : MonoBehaviour
{
    /// <summary>
    /// Column bars of the first selection, one per letter a to j. SetBars1 activates the one named
    /// by currentV and deactivates the other nine.
    /// </summary>
    public GameObject VA, VB, VC, VD, VE, VF, VG, VH, VI, VJ;
    /// <summary>
    /// Row bars of the first selection, for the values 1 to 6, driven by currentH.
    /// </summary>
    public GameObject H1, H2, H3, H4, H5, H6;
    /// <summary>
    /// Column bars of the second selection, driven by currentV2 in SetBars2 the same way.
    /// </summary>
    public GameObject VA_, VB_, VC_, VD_, VE_, VF_, VG_, VH_, VI_, VJ_;
    /// <summary>
    /// Row bars of the second selection, driven by currentH2.
    /// </summary>
    public GameObject H1_, H2_, H3_, H4_, H5_, H6_;
    /// <summary>
    /// Last values read from the variable manager. The literal text null hides a whole axis, and a
    /// value that matches no case leaves the bars as they were.
    /// </summary>
    public string currentH, currentV, currentH2, currentV2;    
    /// <summary>
    /// Filled by GenerateX with the active children whose coordinateValues.punto is 1. It needs
    /// exactly two entries to place punto1.
    /// </summary>
    public List<GameObject> Coordenadas1 = new List<GameObject>();
    /// <summary>
    /// Active children whose punto is any value other than 1. It needs exactly two entries to place
    /// punto2.
    /// </summary>
    public List<GameObject> Coordenadas2 = new List<GameObject>();
    /// <summary>
    /// Cross marker, given a sprite only when both dots are placed.
    /// </summary>
    public GameObject Equis;
    private bool withX;
    /// <summary>
    /// Sprites assigned to the marker renderers. Assigning null to a renderer instead makes it draw
    /// nothing.
    /// </summary>
    public Sprite cruz, punto, diag1, diag2;
    /// <summary>
    /// Marker children. GenerateX skips children named X, punto1, punto2, diagonal1 and diagonal2
    /// so these markers stay out of the coordinate lists.
    /// </summary>
    public GameObject punto1, punto2, diagonal1, diagonal2;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The values are read before SetBars runs so the bars match this frame's variables. If the
        // variable manager is missing, the previous values stay and the bars keep following them.
        CheckHorizontal();
        CheckVertical();
        SetBars1();
        SetBars2();
        
           
    }

    private void CheckHorizontal()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        // Returning early leaves the fields unchanged, so right after a reset they stay at null
        // and every bar is hidden.
        if (variableManager == null) return;
        currentH = variableManager.GetVariableValue("currentH");
        currentH2 = variableManager.GetVariableValue("currentH2");
    }
    /// <summary>
    /// Same pattern as CheckHorizontal, for the column letters.
    /// </summary>
    private void CheckVertical()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        currentV = variableManager.GetVariableValue("currentV");
        currentV2 = variableManager.GetVariableValue("currentV2");
    }

    /// <summary>
    /// Both enable and disable reset, so each time the map is shown it starts with empty lists and
    /// no marker sprites. The bars follow the variables again from the next Update.
    /// </summary>
    private void OnEnable()
    {
        ResetEverything();
    }
    private void OnDisable()
    {
        ResetEverything();
    }

    /// <summary>
    /// Does not touch the Naninovel variables, so the next Update that reaches the manager reads
    /// the real selections back over these null values.
    /// </summary>
    private void ResetEverything()
    {
        currentH = "null";
        currentV = "null";
        currentH2 = "null";
        currentV2 = "null";
        Coordenadas1.Clear();
        Coordenadas2.Clear();
        withX = false;
        Equis.GetComponent<SpriteRenderer>().sprite = null;
        punto1.GetComponent<SpriteRenderer>().sprite = null;
        punto2.GetComponent<SpriteRenderer>().sprite = null;
        diagonal1.GetComponent<SpriteRenderer>().sprite = null;
        diagonal2.GetComponent<SpriteRenderer>().sprite = null;
    }

    /// <summary>
    /// Builds the markers from the scene's current state, not from the strings alone. It collects
    /// the active child bars, so it reflects what SetBars last switched on.
    /// </summary>
    public void GenerateX()
    {
        // The lists are rebuilt from scratch on each call, so repeated calls do not pile up
        // entries.
        Coordenadas1.Clear();
        Coordenadas2.Clear();
        withX = true;
        // Iterating a Transform visits only direct children, so the bars must sit directly under
        // this object.
        foreach (Transform child in transform)
        {
            // Only active children count, which normally means the bars SetBars switched on for
            // each selection.
            if(child.gameObject.activeSelf == true && child.gameObject.name != "X" && child.gameObject.name != "punto1" && child.gameObject.name != "punto2" && child.gameObject.name != "diagonal1" 
                && child.gameObject.name != "diagonal2")
            {
                // Every counted child must carry a coordinateValues component. A punto of 1 sends
                // it to the first list and any other value sends it to the second.
                if (child.gameObject.GetComponent<coordinateValues>().punto == 1)
                {
                    Coordenadas1.Add(child.gameObject);
                }
                else
                {
                    Coordenadas2.Add(child.gameObject);
                }
            }
        }

        // With exactly two entries, the first collected child supplies x and the second supplies
        // y, so child order in the hierarchy decides which bar gives which coordinate. Any other
        // count, such as a missing row bar, hides the dot.
        if (Coordenadas1.Count == 2)
        {
            punto1.transform.position = new Vector3(Coordenadas1[0].gameObject.transform.position.x, Coordenadas1[1].gameObject.transform.position.y, 0);
            punto1.GetComponent<SpriteRenderer>().sprite = punto;
        }
        else
        {
            punto1.GetComponent<SpriteRenderer>().sprite = null;
        }

        // Same rule for the second selection and its dot.
        if(Coordenadas2.Count == 2)
        {
            punto2.transform.position = new Vector3(Coordenadas2[0].gameObject.transform.position.x, Coordenadas2[1].gameObject.transform.position.y, 0);
            punto2.GetComponent<SpriteRenderer>().sprite = punto;
        }
        else
        {
            punto2.GetComponent<SpriteRenderer>().sprite = null;
        }

        // The X needs both points. If only one is present, the X is cleared.
        if (Coordenadas1.Count == 2 && Coordenadas2.Count == 2)
        {
            // Sorting each axis into low and high values still gives a plain midpoint. For dots at
            // (1, 4) and (5, 2): x1=1 and x2=5 give 1 + 2 = 3, and y1=2 and y2=4 give 4 - 1 = 3,
            // so the cross sits at (3, 3).
            float x1;
            float x2;
            if(punto1.transform.position.x < punto2.transform.position.x)
            {
                x1 = punto1.transform.position.x;
                x2 = punto2.transform.position.x;
            }
            else
            {
                x1 = punto2.transform.position.x;
                x2 = punto1.transform.position.x;
            }

            float y1;
            float y2;

            if (punto1.transform.position.y < punto2.transform.position.y)
            {
                y1 = punto1.transform.position.y;
                y2 = punto2.transform.position.y;
            }
            else
            {
                y1 = punto2.transform.position.y;
                y2 = punto1.transform.position.y;
            }

            Equis.transform.position = new Vector3(x1 + (x2 - x1) / 2, y2 - (y2 - y1) /2, 0);
            Equis.GetComponent<SpriteRenderer>().sprite = cruz;

            
        }
        else
        {
            Equis.GetComponent<SpriteRenderer>().sprite = null;
        }

        // The diagonals depend only on the strings from the last Update, not on the dots. They
        // appear when one selection is column c, row 2 and the other is column h, row 6, in either
        // order, even if no dot could be placed.
        if ((currentV == "c" && currentH == "2" && currentV2 == "h" && currentH2 == "6") || (currentV == "h" && currentH == "6" && currentV2 == "c" && currentH2 == "2"))
        {
            diagonal1.GetComponent<SpriteRenderer>().sprite = diag1;
            diagonal2.GetComponent<SpriteRenderer>().sprite = diag2;
        }
        else
        {
            diagonal1.GetComponent<SpriteRenderer>().sprite = null;
            diagonal2.GetComponent<SpriteRenderer>().sprite = null;
        }
    }

    /// <summary>
    /// Public entry point that performs the same full reset as enabling or disabling.
    /// </summary>
    public void ClearX()
    {
        ResetEverything();
    }
    /// <summary>
    /// Each case activates one bar and deactivates the rest of that axis. null hides the whole
    /// axis, and an unknown value leaves every bar as it was.
    /// </summary>
    private void SetBars1()
    {
        switch (currentV)
        {
            case "null":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "a":
                VA.SetActive(true); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "b":
                VA.SetActive(false); VB.SetActive(true); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "c":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(true); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "d":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(true); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "e":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(true); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "f":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(true); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "g":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(true); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "h":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(true); VI.SetActive(false); VJ.SetActive(false);
                break;
            case "i":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(true); VJ.SetActive(false);
                break;
            case "j":
                VA.SetActive(false); VB.SetActive(false); VC.SetActive(false); VD.SetActive(false); VE.SetActive(false); VF.SetActive(false); VG.SetActive(false); VH.SetActive(false); VI.SetActive(false); VJ.SetActive(true);
                break;
            default:
                break;
        }
        // Rows are handled separately from columns, so a selection can show a column with no row.
        switch (currentH)
        {
            case "null":
                H1.SetActive(false); H2.SetActive(false); H3.SetActive(false); H4.SetActive(false); H5.SetActive(false); H6.SetActive(false); 
                break;
            case "1":
                H1.SetActive(true); H2.SetActive(false); H3.SetActive(false); H4.SetActive(false); H5.SetActive(false); H6.SetActive(false);
                break;
            case "2":
                H1.SetActive(false); H2.SetActive(true); H3.SetActive(false); H4.SetActive(false); H5.SetActive(false); H6.SetActive(false);
                break;
            case "3":
                H1.SetActive(false); H2.SetActive(false); H3.SetActive(true); H4.SetActive(false); H5.SetActive(false); H6.SetActive(false);
                break;
            case "4":
                H1.SetActive(false); H2.SetActive(false); H3.SetActive(false); H4.SetActive(true); H5.SetActive(false); H6.SetActive(false);
                break;
            case "5":
                H1.SetActive(false); H2.SetActive(false); H3.SetActive(false); H4.SetActive(false); H5.SetActive(true); H6.SetActive(false);
                break;
            case "6":
                H1.SetActive(false); H2.SetActive(false); H3.SetActive(false); H4.SetActive(false); H5.SetActive(false); H6.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Mirror of SetBars1 for the second selection, using the underscore-suffixed bars with
    /// currentV2 and currentH2.
    /// </summary>
    private void SetBars2()
    {
        switch (currentV2)
        {
            case "null":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "a":
                VA_.SetActive(true); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "b":
                VA_.SetActive(false); VB_.SetActive(true); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "c":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(true); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "d":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(true); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "e":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(true); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "f":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(true); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "g":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(true); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "h":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(true); VI_.SetActive(false); VJ_.SetActive(false);
                break;
            case "i":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(true); VJ_.SetActive(false);
                break;
            case "j":
                VA_.SetActive(false); VB_.SetActive(false); VC_.SetActive(false); VD_.SetActive(false); VE_.SetActive(false); VF_.SetActive(false); VG_.SetActive(false); VH_.SetActive(false); VI_.SetActive(false); VJ_.SetActive(true);
                break;
            default:
                break;
        }
        switch (currentH2)
        {
            case "null":
                H1_.SetActive(false); H2_.SetActive(false); H3_.SetActive(false); H4_.SetActive(false); H5_.SetActive(false); H6_.SetActive(false);
                break;
            case "1":
                H1_.SetActive(true); H2_.SetActive(false); H3_.SetActive(false); H4_.SetActive(false); H5_.SetActive(false); H6_.SetActive(false);
                break;
            case "2":
                H1_.SetActive(false); H2_.SetActive(true); H3_.SetActive(false); H4_.SetActive(false); H5_.SetActive(false); H6_.SetActive(false);
                break;
            case "3":
                H1_.SetActive(false); H2_.SetActive(false); H3_.SetActive(true); H4_.SetActive(false); H5_.SetActive(false); H6_.SetActive(false);
                break;
            case "4":
                H1_.SetActive(false); H2_.SetActive(false); H3_.SetActive(false); H4_.SetActive(true); H5_.SetActive(false); H6_.SetActive(false);
                break;
            case "5":
                H1_.SetActive(false); H2_.SetActive(false); H3_.SetActive(false); H4_.SetActive(false); H5_.SetActive(true); H6_.SetActive(false);
                break;
            case "6":
                H1_.SetActive(false); H2_.SetActive(false); H3_.SetActive(false); H4_.SetActive(false); H5_.SetActive(false); H6_.SetActive(true);
                break;
            default:
                break;
        }
    }
}
