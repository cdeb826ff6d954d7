/*
 * Sets the pause menu's layout padding and its Save and Load buttons from a string key ("mm66",
 * "vl" or "bk"). ChangePaddingPauseMenu puts one of three inspector RectOffsets on the
 * VerticalLayoutGroup of this object, then calls ChangeButtonsAvailability. That method reads the
 * demo flag on the CurrentTellaRioController held in CurrentPPController and the noSave flag on
 * the Save button's SaveTitleMenuController. From those flags it turns the two Button components
 * on or off, recolours their labels, and calls one of three methods that relink explicit up/down
 * navigation so turned-off buttons are skipped. CurrentPPController must be set, by Start or in
 * the inspector, before any key is handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuControllerAccordingPP : MonoBehaviour
{
    /// <summary>
    /// Padding applied for the "mm66" key; padding_vl and padding_bk serve "vl" and "bk".
    /// </summary>
    public RectOffset padding_mm66;
    public RectOffset padding_vl;
    public RectOffset padding_bk;

    public Button Continue;
    public Button Save;
    public Button Load;
    public Button Settings;
    public Button Exit;
    /// <summary>
    /// Label colour for active Save/Load in the "mm66" and "bk" branches; the "vl" branch uses
    /// Color.black instead.
    /// </summary>
    public Color colNormal;
    public Color colDisabled;


    public GameObject CurrentPPController;




    /// <summary>
    /// Looks the controller up by scene name; if "CurrentTellaRio" is absent, CurrentPPController
    /// keeps its inspector value, and ChangeButtonsAvailability needs it to be set.
    /// </summary>
    private void Start()
    {
        // GameObject.Find only returns active objects, so an inactive "CurrentTellaRio" leaves the
        // inspector reference in place.
        if (GameObject.Find("CurrentTellaRio") != null)
        {
            CurrentPPController = GameObject.Find("CurrentTellaRio");
        }
       
    }


    /// <summary>
    /// An unrecognised key leaves the padding as it was and still reaches
    /// ChangeButtonsAvailability, which then changes nothing.
    /// </summary>
    public void ChangePaddingPauseMenu(string pp)
    {
        switch (pp)
        {
            case "mm66":
                GetComponent<VerticalLayoutGroup>().padding = padding_mm66;
                break;
            case "vl":
                GetComponent<VerticalLayoutGroup>().padding = padding_vl;
                break;
            case "bk":
                GetComponent<VerticalLayoutGroup>().padding = padding_bk; 
                break;

        }

        ChangeButtonsAvailability(pp);
    }

    /// <summary>
    /// All three keys share one decision tree. Demo: Save and Load both off,
    /// ExplicitNavigationIncomplete. Not demo with noSave: Save off, Load on,
    /// ExplicitNavigationIncomplete2. Otherwise: both on, ExplicitNavigationComplete. The keys
    /// differ only in the colour used for active labels.
    /// </summary>
    public void ChangeButtonsAvailability(string pp)
    {

            if (pp == "vl")
            {

                if (CurrentPPController.GetComponent<CurrentTellaRioController>().demo == true)
                {
                    // The label is taken as the TextMeshProUGUI on child 0 of each button, so the
                    // text object must remain the first child.
                    Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                // Setting enabled to false switches off the Button component itself rather than
                // hiding the GameObject.
                Save.enabled = false;
                Load.enabled = false;

                ExplicitNavigationIncomplete();

            }
            else
            {

                // noSave is read from the SaveTitleMenuController on the same GameObject as the
                // Save button.
                if (Save.GetComponent<SaveTitleMenuController>().noSave)
                {
                        Load.enabled = true;
                    Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                    Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = Color.black;
                    Save.enabled = false;

                    ExplicitNavigationIncomplete2();
                }
                else
                {
                    Load.enabled = true;
                    Save.enabled = true;
                    Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = Color.black;
                    Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = Color.black;

                    ExplicitNavigationComplete();

                }
                
            }
           


            }else if(pp == "mm66")
        {


            if (CurrentPPController.GetComponent<CurrentTellaRioController>().demo == true)
            {
                Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                Save.enabled = false;
                Load.enabled = false;

                ExplicitNavigationIncomplete();

            }
            else
            {

                if (Save.GetComponent<SaveTitleMenuController>().noSave)
                {
                    Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                    Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colNormal;
                    Save.GetComponent<Button>().enabled = false;
                    Load.enabled = true;

                    ExplicitNavigationIncomplete2();
                }
                else
                {
                    Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colNormal;
                    Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colNormal;
                    Save.enabled = true;
                    Load.enabled = true;

                    ExplicitNavigationComplete();

                }

            }




        }else if(pp == "bk")
        {

            if (CurrentPPController.GetComponent<CurrentTellaRioController>().demo == true)
            {
                Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                Save.enabled = false;
                Load.enabled = false;

                ExplicitNavigationIncomplete();

            }
            else
            {

                if (Save.GetComponent<SaveTitleMenuController>().noSave)
                {
                    Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colDisabled;
                    Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colNormal;
                    Save.GetComponent<Button>().enabled = false;
                    Load.enabled = true;

                    ExplicitNavigationIncomplete2();
                }
                else
                {
                    Save.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colNormal;
                    Load.transform.GetChild(0).GetComponent<TMPro.TextMeshProUGUI>().color = colNormal;
                    Save.enabled = true;
                    Load.enabled = true;

                    ExplicitNavigationComplete();

                }

            }




        }



    }

    /// <summary>
    /// Builds the full chain Continue, Save, Load, Settings, Exit. Navigation is a struct, so each
    /// copy is edited and written back; assigning to Continue.navigation.selectOnDown directly
    /// would not compile. selectOnUp/selectOnDown only take effect when a button's navigation mode
    /// is Explicit, and the mode is not set here.
    /// </summary>
    public void ExplicitNavigationComplete()
    {
        var continueNavigation = Continue.navigation;
        continueNavigation.selectOnDown = Save;
        Continue.navigation = continueNavigation;

        var saveNavigation = Save.navigation;
        saveNavigation.selectOnDown = Load;
        saveNavigation.selectOnUp = Continue;
        Save.navigation = saveNavigation;

        var loadNavigation = Load.navigation;
        loadNavigation.selectOnDown = Settings;
        loadNavigation.selectOnUp = Save;
        Load.navigation = loadNavigation;


        var settingsNavigation = Settings.navigation;
        settingsNavigation.selectOnDown = Exit;
        settingsNavigation.selectOnUp = Load;
        Settings.navigation = settingsNavigation;

        var exitNavigation = Exit.navigation;
        exitNavigation.selectOnUp = Settings;
        Exit.navigation = exitNavigation;
    }

    /// <summary>
    /// Chain Continue, Settings, Exit, used when both Save and Load are off.
    /// </summary>
    public void ExplicitNavigationIncomplete()
    {
        var continueNavigation = Continue.navigation;
        continueNavigation.selectOnDown = Settings;
        Continue.navigation = continueNavigation;

        var settingsNavigation = Settings.navigation;
        settingsNavigation.selectOnDown = Exit;
        settingsNavigation.selectOnUp = Continue;
        Settings.navigation = settingsNavigation;

        var exitNavigation = Exit.navigation;
        exitNavigation.selectOnUp = Settings;
        Exit.navigation = exitNavigation;
    }

    /// <summary>
    /// Chain Continue, Load, Settings, Exit, used when only Save is off.
    /// </summary>
    public void ExplicitNavigationIncomplete2()
    {
        var continueNavigation = Continue.navigation;
        continueNavigation.selectOnDown = Load;
        Continue.navigation = continueNavigation;

        var loadNavigation = Load.navigation;
        loadNavigation.selectOnDown = Settings;
        loadNavigation.selectOnUp = Continue;
        Load.navigation = loadNavigation;

        var settingsNavigation = Settings.navigation;
        settingsNavigation.selectOnDown = Exit;
        settingsNavigation.selectOnUp = Load;
        Settings.navigation = settingsNavigation;

        var exitNavigation = Exit.navigation;
        exitNavigation.selectOnUp = Settings;
        Exit.navigation = exitNavigation;
    }

}
