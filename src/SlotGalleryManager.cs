/*
 * Shows, for one gallery slot, the label that belongs to the current page of the current
 * collection, and hides that slot's labels for the other pages. Start copies the collection key
 * once from the CurrentTellaRio object and caches the page number text object.
 * DefineUnlockableText then runs once in Start and again on every frame from Update. It finds the
 * slot's position by checking which of its parent's first six children this object is, reads the
 * page text as "1" to "5", and turns a fixed set of Inspector-assigned labels on or off. A copy of
 * this component on each slot sibling would each handle only its own column of labels, so the
 * slots never fight over the same label.
 */
using UnityEngine;

/// <summary>
/// Holds no state beyond the label references, the collection key and two looked-up objects; what
/// the player sees is carried entirely by which label objects are active.
/// </summary>
public class SlotGalleryManager : MonoBehaviour
{
    /// <summary>
    /// Labels for the "mm66" collection, laid out as three pages of six slots. Label n belongs to
    /// slot index (n - 1) % 6 and page (n - 1) / 6 + 1, so Label7 is slot 0 on page 2 and Label18
    /// is slot 5 on page 3. They are assigned in the Inspector; any label reached by a matched
    /// branch must be assigned, or its SetActive call throws.
    /// </summary>
    public GameObject Label1;
    public GameObject Label2;
    public GameObject Label3;
    public GameObject Label4;
    public GameObject Label5;
    public GameObject Label6;
    public GameObject Label7;
    public GameObject Label8;
    public GameObject Label9;
    public GameObject Label10;
    public GameObject Label11;
    public GameObject Label12;
    public GameObject Label13;
    public GameObject Label14;
    public GameObject Label15;
    public GameObject Label16;
    public GameObject Label17;
    public GameObject Label18;
    /// <summary>
    /// Labels for the "vl" collection, with the same layout over five pages. For example,
    /// Label_vl_26 works out as 25 % 6 = 1 and 25 / 6 + 1 = 5, so it belongs to slot 1 on page 5.
    /// </summary>
    public GameObject Label_vl_1;
    public GameObject Label_vl_2;
    public GameObject Label_vl_3;
    public GameObject Label_vl_4;
    public GameObject Label_vl_5;
    public GameObject Label_vl_6;
    public GameObject Label_vl_7;
    public GameObject Label_vl_8;
    public GameObject Label_vl_9;
    public GameObject Label_vl_10;
    public GameObject Label_vl_11;
    public GameObject Label_vl_12;
    public GameObject Label_vl_13;
    public GameObject Label_vl_14;
    public GameObject Label_vl_15;
    public GameObject Label_vl_16;
    public GameObject Label_vl_17;
    public GameObject Label_vl_18;
    public GameObject Label_vl_19;
    public GameObject Label_vl_20;
    public GameObject Label_vl_21;
    public GameObject Label_vl_22;
    public GameObject Label_vl_23;
    public GameObject Label_vl_24;
    public GameObject Label_vl_25;
    public GameObject Label_vl_26;
    public GameObject Label_vl_27;
    public GameObject Label_vl_28;
    public GameObject Label_vl_29;
    public GameObject Label_vl_30;
    /// <summary>
    /// Labels for the "bk" collection, with the same layout over four pages. For example,
    /// Label_bk_19 works out as 18 % 6 = 0 and 18 / 6 + 1 = 4, so it belongs to slot 0 on page 4.
    /// There is no fifth-page label, and page "5" hides all four of the slot's labels.
    /// </summary>
    public GameObject Label_bk_1;
    public GameObject Label_bk_2;
    public GameObject Label_bk_3;
    public GameObject Label_bk_4;
    public GameObject Label_bk_5;
    public GameObject Label_bk_6;
    public GameObject Label_bk_7;
    public GameObject Label_bk_8;
    public GameObject Label_bk_9;
    public GameObject Label_bk_10;
    public GameObject Label_bk_11;
    public GameObject Label_bk_12;
    public GameObject Label_bk_13;
    public GameObject Label_bk_14;
    public GameObject Label_bk_15;
    public GameObject Label_bk_16;
    public GameObject Label_bk_17;
    public GameObject Label_bk_18;
    public GameObject Label_bk_19;
    public GameObject Label_bk_20;
    public GameObject Label_bk_21;
    public GameObject Label_bk_22;
    public GameObject Label_bk_23;
    public GameObject Label_bk_24;
    /// <summary>
    /// Text object that holds the current page number. Start finds it by name, and every call to
    /// DefineUnlockableText reads its text. It stays null if no such object exists, and every
    /// matched slot branch reads it, so it must exist whenever the collection key is one of the
    /// three handled values.
    /// </summary>
    GameObject Page;
    /// <summary>
    /// Collection key that picks the switch case. Being public, it can also hold an Inspector
    /// value, and if the controller object is missing, that value, or the "null" default, is what
    /// the switch sees. Only "mm66", "vl" and "bk" lead to any label change.
    /// </summary>
    public string currentTellaRio = "null";
    /// <summary>
    /// Kept only so Start can read the controller component; nothing in this class uses it after
    /// that.
    /// </summary>
    GameObject cppController;
    // Start is called before the first frame update
    void Start()
    {
        // The controller is looked up by name once, when the object starts. If no object named
        // "CurrentTellaRio" exists, the collection stays "null", the switch takes the default
        // branch, and no label is ever touched.
        if (GameObject.Find("CurrentTellaRio")!=null)
        {
            // Find runs a second time here instead of reusing the result of the check, so the
            // scene is searched twice for the same name.
            cppController = GameObject.Find("CurrentTellaRio");
            // The key is copied once. Later reassignments of the controller's cpp do not reach
            // this component, because Start runs only once per component and nothing else
            // refreshes the field. The found object must carry a CurrentTellaRioController, or
            // reading cpp throws.
            currentTellaRio = cppController.GetComponent<CurrentTellaRioController>().cpp;
        }
        // Page is looked up separately from the controller, so the key can be set while Page is
        // still null; in that case the first matched slot branch fails when it reads the page
        // text.
        if (GameObject.Find("PageNumberTextGallery") != null)
        {
            Page = GameObject.Find("PageNumberTextGallery");
        }
        // Calling the method here as well as in Update sets the labels before the first frame is
        // drawn, because Start runs before the first Update of this component.
        DefineUnlockableText();
    }

    // Update is called once per frame
    void Update()
    {
        // Running every frame means a page change made anywhere, simply by editing the page text,
        // shows up on the next frame without any event or direct call into this component. Each
        // run repeats the GetComponent lookups and string compares.
        DefineUnlockableText();
    }
    /// <summary>
    /// Public, so other code may force a refresh. The result depends only on currentTellaRio, this
    /// object's sibling index under its parent, and Page's text. The method only ever changes
    /// active states; it never edits text, position or any field. Calling it twice in a row gives
    /// the same result as calling it once.
    /// </summary>
    public void DefineUnlockableText()
    {
        // Keys are compared exactly and case-sensitively, so "VL", "Bk" or a key with surrounding
        // spaces falls to default and changes nothing.
        switch (currentTellaRio)
        {
            // Three pages. For slot index k and page p, the shown label is Label(k + 1 + 6 × (p -
            // 1)), and the slot's other two labels are hidden.
            case "mm66":
                // The slot is identified by comparing this object with the parent's children at
                // indexes 0 to 5 in turn. The else-if chain stops at the first match, so GetChild
                // is never asked for an index beyond this object's own, and a small parent does
                // not cause an out-of-range call. An object at sibling index 6 or higher matches
                // nothing. Reordering siblings in the hierarchy changes which labels a slot
                // controls. transform.parent must exist.
                if (gameObject == transform.parent.GetChild(0).gameObject)
                {
                    // Page text must be exactly "1", "2" or "3" in this collection. Any other
                    // text, such as "4", an empty string or a digit with spaces, matches no branch
                    // and leaves this slot's labels as they were.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label1.SetActive(true);
                        Label7.SetActive(false);
                        Label13.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text=="2")
                    {
                        Label1.SetActive(false);
                        Label7.SetActive(true);
                        Label13.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label1.SetActive(false);
                        Label7.SetActive(false);
                        Label13.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(1).gameObject)
                {
                    // Slot index 1: label numbers 2, 8 and 14 follow from 2 + 6 × (p - 1) for
                    // pages 1 to 3.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label2.SetActive(true);
                        Label8.SetActive(false);
                        Label14.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label2.SetActive(false);
                        Label8.SetActive(true);
                        Label14.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label2.SetActive(false);
                        Label8.SetActive(false);
                        Label14.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(2).gameObject)
                {
                    // Slot index 2, traced: page 1 gives 3, page 2 gives 3 + 6 = 9, and page 3
                    // gives 3 + 12 = 15, which are the three labels switched below.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label3.SetActive(true);
                        Label9.SetActive(false);
                        Label15.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label3.SetActive(false);
                        Label9.SetActive(true);
                        Label15.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label3.SetActive(false);
                        Label9.SetActive(false);
                        Label15.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(3).gameObject)
                {
                    // Slot index 3 uses labels 4, 10 and 16, one per page.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label4.SetActive(true);
                        Label10.SetActive(false);
                        Label16.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label4.SetActive(false);
                        Label10.SetActive(true);
                        Label16.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label4.SetActive(false);
                        Label10.SetActive(false);
                        Label16.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(4).gameObject)
                {
                    // Slot index 4 uses labels 5, 11 and 17, one per page.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label5.SetActive(true);
                        Label11.SetActive(false);
                        Label17.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label5.SetActive(false);
                        Label11.SetActive(true);
                        Label17.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label5.SetActive(false);
                        Label11.SetActive(false);
                        Label17.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(5).gameObject)
                {
                    // Last handled slot, index 5. Its labels 6, 12 and 18 close each page's block
                    // of six.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label6.SetActive(true);
                        Label12.SetActive(false);
                        Label18.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label6.SetActive(false);
                        Label12.SetActive(true);
                        Label18.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label6.SetActive(false);
                        Label12.SetActive(false);
                        Label18.SetActive(true);
                    }
                }
                // Only the labels of the matched slot are touched, so labels belonging to other
                // slots keep whatever state their own components gave them.
                break;
            // Five pages and 30 labels. For each slot, page text "1" to "5" turns on exactly one
            // of its five labels and turns off the other four.
            case "vl":
                // Slot index 0 uses labels 1, 7, 13, 19 and 25 for pages 1 to 5.
                if (gameObject == transform.parent.GetChild(0).gameObject)
                {
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_vl_1.SetActive(true);
                        Label_vl_7.SetActive(false);
                        Label_vl_13.SetActive(false);
                        Label_vl_19.SetActive(false);
                        Label_vl_25.SetActive(false);
                    }
                    // For slot 0, each page value is tested by its own if rather than by a chain.
                    // The text equals at most one value, so the same single block runs as in the
                    // chained slots below.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_vl_1.SetActive(false);
                        Label_vl_7.SetActive(true);
                        Label_vl_13.SetActive(false);
                        Label_vl_19.SetActive(false);
                        Label_vl_25.SetActive(false);
                    }
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_vl_1.SetActive(false);
                        Label_vl_7.SetActive(false);
                        Label_vl_13.SetActive(true);
                        Label_vl_19.SetActive(false);
                        Label_vl_25.SetActive(false);
                    }
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_vl_1.SetActive(false);
                        Label_vl_7.SetActive(false);
                        Label_vl_13.SetActive(false);
                        Label_vl_19.SetActive(true);
                        Label_vl_25.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        Label_vl_1.SetActive(false);
                        Label_vl_7.SetActive(false);
                        Label_vl_13.SetActive(false);
                        Label_vl_19.SetActive(false);
                        Label_vl_25.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(1).gameObject)
                {
                    // Slot index 1, page 4, traced: 2 + 6 × 3 = 20, so Label_vl_20 is shown and
                    // labels 2, 8, 14 and 26 are hidden.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_vl_2.SetActive(true);
                        Label_vl_8.SetActive(false);
                        Label_vl_14.SetActive(false);
                        Label_vl_20.SetActive(false);
                        Label_vl_26.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_vl_2.SetActive(false);
                        Label_vl_8.SetActive(true);
                        Label_vl_14.SetActive(false);
                        Label_vl_20.SetActive(false);
                        Label_vl_26.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_vl_2.SetActive(false);
                        Label_vl_8.SetActive(false);
                        Label_vl_14.SetActive(true);
                        Label_vl_20.SetActive(false);
                        Label_vl_26.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_vl_2.SetActive(false);
                        Label_vl_8.SetActive(false);
                        Label_vl_14.SetActive(false);
                        Label_vl_20.SetActive(true);
                        Label_vl_26.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        Label_vl_2.SetActive(false);
                        Label_vl_8.SetActive(false);
                        Label_vl_14.SetActive(false);
                        Label_vl_20.SetActive(false);
                        Label_vl_26.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(2).gameObject)
                {
                    // Slot index 2 uses labels 3, 9, 15, 21 and 27; for example, page 5 gives 3 +
                    // 24 = 27.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_vl_3.SetActive(true);
                        Label_vl_9.SetActive(false);
                        Label_vl_15.SetActive(false);
                        Label_vl_21.SetActive(false);
                        Label_vl_27.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_vl_3.SetActive(false);
                        Label_vl_9.SetActive(true);
                        Label_vl_15.SetActive(false);
                        Label_vl_21.SetActive(false);
                        Label_vl_27.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_vl_3.SetActive(false);
                        Label_vl_9.SetActive(false);
                        Label_vl_15.SetActive(true);
                        Label_vl_21.SetActive(false);
                        Label_vl_27.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_vl_3.SetActive(false);
                        Label_vl_9.SetActive(false);
                        Label_vl_15.SetActive(false);
                        Label_vl_21.SetActive(true);
                        Label_vl_27.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        Label_vl_3.SetActive(false);
                        Label_vl_9.SetActive(false);
                        Label_vl_15.SetActive(false);
                        Label_vl_21.SetActive(false);
                        Label_vl_27.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(3).gameObject)
                {
                    // Slot index 3 uses labels 4, 10, 16, 22 and 28, one per page.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_vl_4.SetActive(true);
                        Label_vl_10.SetActive(false);
                        Label_vl_16.SetActive(false);
                        Label_vl_22.SetActive(false);
                        Label_vl_28.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_vl_4.SetActive(false);
                        Label_vl_10.SetActive(true);
                        Label_vl_16.SetActive(false);
                        Label_vl_22.SetActive(false);
                        Label_vl_28.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_vl_4.SetActive(false);
                        Label_vl_10.SetActive(false);
                        Label_vl_16.SetActive(true);
                        Label_vl_22.SetActive(false);
                        Label_vl_28.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_vl_4.SetActive(false);
                        Label_vl_10.SetActive(false);
                        Label_vl_16.SetActive(false);
                        Label_vl_22.SetActive(true);
                        Label_vl_28.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        Label_vl_4.SetActive(false);
                        Label_vl_10.SetActive(false);
                        Label_vl_16.SetActive(false);
                        Label_vl_22.SetActive(false);
                        Label_vl_28.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(4).gameObject)
                {
                    // Slot index 4 uses labels 5, 11, 17, 23 and 29, one per page.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_vl_5.SetActive(true);
                        Label_vl_11.SetActive(false);
                        Label_vl_17.SetActive(false);
                        Label_vl_23.SetActive(false);
                        Label_vl_29.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_vl_5.SetActive(false);
                        Label_vl_11.SetActive(true);
                        Label_vl_17.SetActive(false);
                        Label_vl_23.SetActive(false);
                        Label_vl_29.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_vl_5.SetActive(false);
                        Label_vl_11.SetActive(false);
                        Label_vl_17.SetActive(true);
                        Label_vl_23.SetActive(false);
                        Label_vl_29.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_vl_5.SetActive(false);
                        Label_vl_11.SetActive(false);
                        Label_vl_17.SetActive(false);
                        Label_vl_23.SetActive(true);
                        Label_vl_29.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        Label_vl_5.SetActive(false);
                        Label_vl_11.SetActive(false);
                        Label_vl_17.SetActive(false);
                        Label_vl_23.SetActive(false);
                        Label_vl_29.SetActive(true);
                    }
                }
                else if (gameObject == transform.parent.GetChild(5).gameObject)
                {
                    // Slot index 5 uses labels 6, 12, 18, 24 and 30; label 30 is the last "vl"
                    // label, on page 5.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_vl_6.SetActive(true);
                        Label_vl_12.SetActive(false);
                        Label_vl_18.SetActive(false);
                        Label_vl_24.SetActive(false);
                        Label_vl_30.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_vl_6.SetActive(false);
                        Label_vl_12.SetActive(true);
                        Label_vl_18.SetActive(false);
                        Label_vl_24.SetActive(false);
                        Label_vl_30.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_vl_6.SetActive(false);
                        Label_vl_12.SetActive(false);
                        Label_vl_18.SetActive(true);
                        Label_vl_24.SetActive(false);
                        Label_vl_30.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_vl_6.SetActive(false);
                        Label_vl_12.SetActive(false);
                        Label_vl_18.SetActive(false);
                        Label_vl_24.SetActive(true);
                        Label_vl_30.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        Label_vl_6.SetActive(false);
                        Label_vl_12.SetActive(false);
                        Label_vl_18.SetActive(false);
                        Label_vl_24.SetActive(false);
                        Label_vl_30.SetActive(true);
                    }
                }
                // Any other page text for "vl", such as "6", leaves this slot unchanged.
                break;
            // Four label pages per slot, but five page values are handled. On page "5", every
            // branch sets all four of the slot's labels inactive, so the slot shows none of its
            // labels.
            case "bk":
                // Slot index 0 uses labels 1, 7, 13 and 19 for pages 1 to 4.
                if (gameObject == transform.parent.GetChild(0).gameObject)
                {
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_bk_1.SetActive(true);
                        Label_bk_7.SetActive(false);
                        Label_bk_13.SetActive(false);
                        Label_bk_19.SetActive(false);
                    }
                    // As in the "vl" slot 0, separate ifs are used here; since the page text
                    // matches at most one of them, the outcome is the same as a chain.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_bk_1.SetActive(false);
                        Label_bk_7.SetActive(true);
                        Label_bk_13.SetActive(false);
                        Label_bk_19.SetActive(false);
                    }
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_bk_1.SetActive(false);
                        Label_bk_7.SetActive(false);
                        Label_bk_13.SetActive(true);
                        Label_bk_19.SetActive(false);
                    }
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_bk_1.SetActive(false);
                        Label_bk_7.SetActive(false);
                        Label_bk_13.SetActive(false);
                        Label_bk_19.SetActive(true);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        // Page "5" for slot 0: every label is set inactive and none is set active.
                        Label_bk_1.SetActive(false);
                        Label_bk_7.SetActive(false);
                        Label_bk_13.SetActive(false);
                        Label_bk_19.SetActive(false);
                    }
                }
                else if (gameObject == transform.parent.GetChild(1).gameObject)
                {
                    // Slot index 1, page 3, traced: 2 + 6 × 2 = 14, so Label_bk_14 is shown and
                    // labels 2, 8 and 20 are hidden.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_bk_2.SetActive(true);
                        Label_bk_8.SetActive(false);
                        Label_bk_14.SetActive(false);
                        Label_bk_20.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_bk_2.SetActive(false);
                        Label_bk_8.SetActive(true);
                        Label_bk_14.SetActive(false);
                        Label_bk_20.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_bk_2.SetActive(false);
                        Label_bk_8.SetActive(false);
                        Label_bk_14.SetActive(true);
                        Label_bk_20.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_bk_2.SetActive(false);
                        Label_bk_8.SetActive(false);
                        Label_bk_14.SetActive(false);
                        Label_bk_20.SetActive(true);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        // Page "5" hides all of slot 1's labels.
                        Label_bk_2.SetActive(false);
                        Label_bk_8.SetActive(false);
                        Label_bk_14.SetActive(false);
                        Label_bk_20.SetActive(false);
                    }
                }
                else if (gameObject == transform.parent.GetChild(2).gameObject)
                {
                    // Slot index 2 uses labels 3, 9, 15 and 21.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_bk_3.SetActive(true);
                        Label_bk_9.SetActive(false);
                        Label_bk_15.SetActive(false);
                        Label_bk_21.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_bk_3.SetActive(false);
                        Label_bk_9.SetActive(true);
                        Label_bk_15.SetActive(false);
                        Label_bk_21.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_bk_3.SetActive(false);
                        Label_bk_9.SetActive(false);
                        Label_bk_15.SetActive(true);
                        Label_bk_21.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_bk_3.SetActive(false);
                        Label_bk_9.SetActive(false);
                        Label_bk_15.SetActive(false);
                        Label_bk_21.SetActive(true);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        // Page "5" hides all of slot 2's labels.
                        Label_bk_3.SetActive(false);
                        Label_bk_9.SetActive(false);
                        Label_bk_15.SetActive(false);
                        Label_bk_21.SetActive(false);
                    }
                }
                else if (gameObject == transform.parent.GetChild(3).gameObject)
                {
                    // Slot index 3 uses labels 4, 10, 16 and 22.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_bk_4.SetActive(true);
                        Label_bk_10.SetActive(false);
                        Label_bk_16.SetActive(false);
                        Label_bk_22.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_bk_4.SetActive(false);
                        Label_bk_10.SetActive(true);
                        Label_bk_16.SetActive(false);
                        Label_bk_22.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_bk_4.SetActive(false);
                        Label_bk_10.SetActive(false);
                        Label_bk_16.SetActive(true);
                        Label_bk_22.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_bk_4.SetActive(false);
                        Label_bk_10.SetActive(false);
                        Label_bk_16.SetActive(false);
                        Label_bk_22.SetActive(true);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        // Page "5" hides all of slot 3's labels.
                        Label_bk_4.SetActive(false);
                        Label_bk_10.SetActive(false);
                        Label_bk_16.SetActive(false);
                        Label_bk_22.SetActive(false);
                    }
                }
                else if (gameObject == transform.parent.GetChild(4).gameObject)
                {
                    // Slot index 4 uses labels 5, 11, 17 and 23.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_bk_5.SetActive(true);
                        Label_bk_11.SetActive(false);
                        Label_bk_17.SetActive(false);
                        Label_bk_23.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_bk_5.SetActive(false);
                        Label_bk_11.SetActive(true);
                        Label_bk_17.SetActive(false);
                        Label_bk_23.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_bk_5.SetActive(false);
                        Label_bk_11.SetActive(false);
                        Label_bk_17.SetActive(true);
                        Label_bk_23.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_bk_5.SetActive(false);
                        Label_bk_11.SetActive(false);
                        Label_bk_17.SetActive(false);
                        Label_bk_23.SetActive(true);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        // Page "5" hides all of slot 4's labels.
                        Label_bk_5.SetActive(false);
                        Label_bk_11.SetActive(false);
                        Label_bk_17.SetActive(false);
                        Label_bk_23.SetActive(false);
                    }
                }
                else if (gameObject == transform.parent.GetChild(5).gameObject)
                {
                    // Slot index 5 uses labels 6, 12, 18 and 24; label 24 is the last "bk" label,
                    // on page 4.
                    if (Page.GetComponent<UnityEngine.UI.Text>().text == "1")
                    {
                        Label_bk_6.SetActive(true);
                        Label_bk_12.SetActive(false);
                        Label_bk_18.SetActive(false);
                        Label_bk_24.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "2")
                    {
                        Label_bk_6.SetActive(false);
                        Label_bk_12.SetActive(true);
                        Label_bk_18.SetActive(false);
                        Label_bk_24.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "3")
                    {
                        Label_bk_6.SetActive(false);
                        Label_bk_12.SetActive(false);
                        Label_bk_18.SetActive(true);
                        Label_bk_24.SetActive(false);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "4")
                    {
                        Label_bk_6.SetActive(false);
                        Label_bk_12.SetActive(false);
                        Label_bk_18.SetActive(false);
                        Label_bk_24.SetActive(true);
                    }
                    else if (Page.GetComponent<UnityEngine.UI.Text>().text == "5")
                    {
                        // Page "5" hides all of slot 5's labels.
                        Label_bk_6.SetActive(false);
                        Label_bk_12.SetActive(false);
                        Label_bk_18.SetActive(false);
                        Label_bk_24.SetActive(false);
                    }
                }
                // Page text outside "1" to "5" leaves this slot's "bk" labels as they were.
                break;
            // Any other key, including "null" when the controller was not found, reads neither
            // Page nor the parent and leaves every label in whatever state the scene or earlier
            // calls left it.
            default:
                break;
        }
    }
}
