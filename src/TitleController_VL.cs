/*
 * Keeps a vertical title-menu list in step with two Naninovel custom variables, every frame. Awake
 * caches the Button components, Start hides the Solitaire10 and Matchsticks objects, and each
 * Update reads G_solitaire10 and G_matchsticks and calls one of four layout methods. Each layout
 * shows either the enabled or the disabled object for both entries. It then rewires up/down
 * navigation so the chain runs SecretScenes, Solitaire10, Matchsticks, Exit, skipping whichever
 * entries are hidden.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using UnityEngine.EventSystems;

public class TitleController_VL : MonoBehaviour
{
    /// <summary>
    /// Each layout method activates exactly one object of each pair: Solitaire10 or
    /// Solitaire10Disabled, and Matchsticks or MatchsticksDisabled.
    /// </summary>
    public GameObject SecretScenes;
    public GameObject Solitaire10;
    public GameObject Solitaire10Disabled;
    public GameObject Matchsticks;
    public GameObject MatchsticksDisabled;
    public GameObject Exit;

    /// <summary>
    /// Cached in Awake, which runs before Start and Update, so navigation can be rewired every
    /// frame without repeated GetComponent calls.
    /// </summary>
    private Button SecretScenesButton;
    private Button Solitaire10Button;
    private Button MatchsticksButton;
    private Button ExitButton;

    /// <summary>
    /// Raw text of the two variables from the latest frame; only the exact strings "True" and
    /// "False" select a layout.
    /// </summary>
    private string g_solitaire, g_matchsticks;

    private void Awake()
    {
        SecretScenesButton = SecretScenes.GetComponent<Button>();
        Solitaire10Button = Solitaire10.GetComponent<Button>();
        MatchsticksButton = Matchsticks.GetComponent<Button>();
        ExitButton = Exit.GetComponent<Button>();
    }

    // Start is called before the first frame update
    void Start()
    {
        //Solitaire10 and Matchsticks start inactive
        Solitaire10.SetActive(false);
        Matchsticks.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        CheckSolitaire10AndMatchstickAvailability();
    }

    void NavigateWithSolitaire10WithoutMatchsticks()
    {
        Solitaire10Disabled.SetActive(false);
        Solitaire10.SetActive(true);
        Matchsticks.SetActive(false);
        MatchsticksDisabled.SetActive(true);
        

        // Button.navigation returns a copy of a Navigation struct, so each link is changed on a
        // local copy and assigned back; editing a field on the property itself would not compile.
        var sec_nav = SecretScenesButton.navigation;
        sec_nav.selectOnDown = Solitaire10Button;
        SecretScenesButton.navigation = sec_nav;

        var sol_nav = Solitaire10Button.navigation;
        sol_nav.selectOnDown = ExitButton;
        Solitaire10Button.navigation = sol_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = Solitaire10Button;
        ExitButton.navigation = ex_nav;

        // Read again after the write above, so the selectOnDown link already stored is kept when
        // selectOnUp is added.
        var sol_nav_up = Solitaire10Button.navigation;
        sol_nav_up.selectOnUp = SecretScenesButton;
        Solitaire10Button.navigation = sol_nav_up;
    }

    void NavigateWithSolitaire10WithMatchsticks()
    {
        MatchsticksDisabled.SetActive(false);
        Matchsticks.SetActive(true);
        Solitaire10.SetActive(true);
        Solitaire10Disabled.SetActive(false);

        var sec_nav = SecretScenesButton.navigation;
        sec_nav.selectOnDown = Solitaire10Button;
        SecretScenesButton.navigation = sec_nav;

        var sol_nav = Solitaire10Button.navigation;
        sol_nav.selectOnDown = MatchsticksButton;
        Solitaire10Button.navigation = sol_nav;

        var mat_nav = MatchsticksButton.navigation;
        mat_nav.selectOnDown = ExitButton;
        MatchsticksButton.navigation = mat_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = MatchsticksButton;
        ExitButton.navigation = ex_nav;

        var mat_nav_up = MatchsticksButton.navigation;
        mat_nav_up.selectOnUp = Solitaire10Button;
        MatchsticksButton.navigation = mat_nav_up;

        var sol_nav_up = Solitaire10Button.navigation;
        sol_nav_up.selectOnUp = SecretScenesButton;
        Solitaire10Button.navigation = sol_nav_up;
    }

    void NavigateWithoutSolitaire10WithMatchsticks()
    {
        MatchsticksDisabled.SetActive(false);
        Matchsticks.SetActive(true);
        Solitaire10.SetActive(false);
        Solitaire10Disabled.SetActive(true);

        var sec_nav = SecretScenesButton.navigation;
        sec_nav.selectOnDown = MatchsticksButton;
        SecretScenesButton.navigation = sec_nav;

        var mat_nav = MatchsticksButton.navigation;
        mat_nav.selectOnDown = ExitButton;
        MatchsticksButton.navigation = mat_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = MatchsticksButton;
        ExitButton.navigation = ex_nav;

        var mat_nav_up = MatchsticksButton.navigation;
        mat_nav_up.selectOnUp = SecretScenesButton;
        MatchsticksButton.navigation = mat_nav_up;
    }

    void NavigateWithoutSolitaire10WithoutMatchsticks()
    {
        MatchsticksDisabled.SetActive(true);
        Matchsticks.SetActive(false);
        Solitaire10.SetActive(false);
        Solitaire10Disabled.SetActive(true);

        // With both entries hidden, SecretScenes and Exit point at each other directly.
        var sec_nav = SecretScenesButton.navigation;
        sec_nav.selectOnDown = ExitButton;
        SecretScenesButton.navigation = sec_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = SecretScenesButton;
        ExitButton.navigation = ex_nav;
    }

    /// <summary>
    /// Example: G_solitaire10 "True" and G_matchsticks "False" picks
    /// NavigateWithSolitaire10WithoutMatchsticks, so pressing down from SecretScenes reaches
    /// Solitaire10 and then Exit.
    /// </summary>
    void CheckSolitaire10AndMatchstickAvailability()
    {
        var customVar = Engine.GetService<ICustomVariableManager>();
        g_solitaire = customVar.GetVariableValue("G_solitaire10");
        g_matchsticks = customVar.GetVariableValue("G_matchsticks");
        // Any value other than "True" or "False" for either variable matches no branch, so nothing
        // changes and the objects keep the state from Start or from the last matching frame.
        if (g_solitaire == "True" && g_matchsticks == "True")
        {
            NavigateWithSolitaire10WithMatchsticks();
        }
        else if (g_solitaire == "True" && g_matchsticks == "False")
        {
            NavigateWithSolitaire10WithoutMatchsticks();
        }
        else if (g_solitaire == "False" && g_matchsticks == "True")
        {
            NavigateWithoutSolitaire10WithMatchsticks();
        }
        else if (g_solitaire == "False" && g_matchsticks == "False")
        {
            NavigateWithoutSolitaire10WithoutMatchsticks();
        }
    }
}
