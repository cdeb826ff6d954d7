/*
 * Decides each frame whether saving should be blocked, using the active story key G_tellaRio and
 * Naninovel custom variables that flag running mini-games. SaveOrNotController reads those
 * variables, stores the story and main-game keys in pp and opp, and sets the public noSave flag.
 * It then passes the story key to PauseMenuControllerAccordingPP so the pause menu can update its
 * buttons. Separate helpers grey out this object's button and rewire vertical navigation among the
 * five menu buttons, with or without Save.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Naninovel.UI;
using Naninovel;
using TMPro;

public class SaveTitleMenuController : MonoBehaviour
{
    public Color colNormal;
    public Color colDisabled;

    public Button ContinuePlay;
    public Button Save;
    public Button Load;
    public Button Settings;
    public Button Exit;
    public GameObject CurrentPPController;
    /// <summary>
    /// True means saving is blocked. It is recomputed each frame for the mm66, vl and bk story keys
    /// and left unchanged for any other key.
    /// </summary>
    public bool noSave = false;

    public GameObject PauseMenuController;

    public string opp, pp;

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the Inspector reference when no object named CurrentTellaRio exists in the scene.
        if(GameObject.Find("CurrentTellaRio") != null)
        {
            CurrentPPController = GameObject.Find("CurrentTellaRio");
        }
    }

    // Update is called once per frame
    void Update()
    {
        SaveOrNotController();
    }

    public void SaveOrNotController()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }

        // Naninovel stores these as strings. The checks below compare against the exact text
        // "False", so any other value, including null or "false", counts as a running mini-game.
        string solitaireOn = customVariableManager.GetVariableValue("solitaireOn");
        pp = customVariableManager.GetVariableValue("G_tellaRio");
        opp = customVariableManager.GetVariableValue("G_MainGame");

        string mountRushmoreOn = customVariableManager.GetVariableValue("mountRushmoreOn");
        string fishingVarneyLakeOn = customVariableManager.GetVariableValue("fishingVarneyLakeOn");
        string diceHopscotchOn = customVariableManager.GetVariableValue("diceHopscotchOn");

        string touretteOn = customVariableManager.GetVariableValue("touretteOn");
        string solitaire_selection  = customVariableManager.GetVariableValue("solitaire_selection");

        string solitaireXOn  = customVariableManager.GetVariableValue("solitaireXOn");
        string matchstickOn = customVariableManager.GetVariableValue("matchstickOn");
        string solitaireVCOn = customVariableManager.GetVariableValue("solitaireVCOn"); 

        // For mm66 only the solitaire flag matters. Each key block requires a GameObject named
        // Credits with an Animator in the scene.
        if (pp == "mm66")
        {
            if (solitaireOn == "False"
                && GameObject.Find("Credits").GetComponent<Animator>().enabled == false)
            {
                noSave = false; // save is switched on because theres no mini game in the current TellaRio
            }
            else
            {
                noSave = true;  // save switched off when there is a mini game running in the current TellaRio
            }

            // Running credits force saving off regardless of the mini-game flags.
            if(GameObject.Find("Credits").GetComponent<Animator>().enabled == true)
            {
                noSave = true;
            }
        }

        if (pp == "vl")
        {
            // For vl every mini-game flag must be "False"; a single other value is enough to block
            // saving.
            if (solitaireOn == "False"
                && GameObject.Find("Credits").GetComponent<Animator>().enabled == false
                && mountRushmoreOn == "False"
                && fishingVarneyLakeOn == "False"
                && diceHopscotchOn == "False"
                && touretteOn == "False"
                && solitaire_selection == "False"
                && solitaireXOn == "False"
                && matchstickOn == "False"
                && solitaireVCOn == "False")
            {
                noSave = false; // save is switched on because theres no mini game in the current TellaRio
            }
            else
            {
                noSave = true;  // save switched off when there is a mini game running in the current TellaRio
            }

            if(GameObject.Find("Credits").GetComponent<Animator>().enabled == true)
            {
                noSave = true;
            }
        }

        // For bk only the solitaireVCOn flag decides, before the credits override.
        if(pp == "bk")
        {
            if(solitaireVCOn == "False")
            {
                noSave = false; // save is switched on because theres no mini game in the current TellaRio
            }
            else
            {
                noSave = true;  // save switched off when there is a mini game running in the current TellaRio
            }

            if(GameObject.Find("Credits").GetComponent<Animator>().enabled == true)
            {
                noSave = true;
            }
        }
        // Runs every frame whichever branch ran. PauseMenuController must carry a
        // PauseMenuControllerAccordingPP component.
        PauseMenuController.GetComponent<PauseMenuControllerAccordingPP>().ChangeButtonsAvailability(pp);
    }

    /// <summary>
    /// Disables this object's Button and recolours its first child's TextMeshProUGUI with
    /// colDisabled. Navigation skips Save only for mm66 and vl.
    /// </summary>
    void NoSaveActive()
    {
        GetComponent<Button>().enabled = false;
        this.transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = colDisabled;
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }

        string pp = customVariableManager.GetVariableValue("G_tellaRio");

        if(pp == "mm66")
        {
            ExplicitNavigationIncomplete();

        }else if(pp == "vl")
        {
            ExplicitNavigationIncomplete();
        }
    }

    /// <summary>
    /// Chains ContinuePlay, Save, Load, Settings and Exit vertically. Navigation is a struct, so
    /// each one is copied, edited and assigned back; editing the copy alone would not change the
    /// button.
    /// </summary>
    public void ExplicitNavigationComplete()
    {
        Navigation nav1 = ContinuePlay.navigation;
        nav1.selectOnDown = Save;
        ContinuePlay.navigation = nav1;

        Navigation nav2 = Save.navigation;
        nav2.selectOnDown = Load;
        nav2.selectOnUp = ContinuePlay;
        Save.navigation = nav2;

        Navigation nav3 = Load.navigation;
        nav3.selectOnDown = Settings;
        nav3.selectOnUp = Save;
        Load.navigation = nav3;

        Navigation nav4 = Settings.navigation;
        nav4.selectOnDown = Exit;
        nav4.selectOnUp = Load;
        Settings.navigation = nav4;

        Navigation nav5 = Exit.navigation;
        nav5.selectOnUp = Settings;
        Exit.navigation = nav5;
    }

    /// <summary>
    /// ContinuePlay and Load link directly, bypassing Save, whose own navigation is left untouched.
    /// </summary>
    public void ExplicitNavigationIncomplete()
    {
        Navigation nav1 = ContinuePlay.navigation;
        nav1.selectOnDown = Load;
        ContinuePlay.navigation = nav1;

        Navigation nav3 = Load.navigation;
        nav3.selectOnDown = Settings;
        nav3.selectOnUp = ContinuePlay;
        Load.navigation = nav3;

        Navigation nav4 = Settings.navigation;
        nav4.selectOnDown = Exit;
        nav4.selectOnUp = Load;
        Settings.navigation = nav4;

        Navigation nav5 = Exit.navigation;
        nav5.selectOnUp = Settings;
        Exit.navigation = nav5;
    }

}
