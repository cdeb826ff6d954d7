/*
 * Drives the title menu's vertical column of buttons from two Naninovel variables, checked again
 * every frame. Depending on whether G_solitairevc_active and G_endings_active read "True" or
 * "False", one of four methods shows either the live object or its Disabled counterpart for the
 * solitaire button and the two extra-scene buttons. It then rewires up/down navigation so the
 * selection moves only between live buttons. Gallery stays at the top and Exit at the bottom in
 * every layout.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;

public class TitleController_BK : MonoBehaviour
{
    // VARIABLES PARA LOS BOTONES
    public GameObject LouScene;
    public GameObject BoulderScene;
    public GameObject SolitaireVC;
    public GameObject LouSceneDisabled;
    public GameObject BoulderSceneDisabled;
    public GameObject SolitaireVCDisabled;
    public GameObject Gallery;
    public GameObject Exit;

    Button LouSceneButton;
    Button SolitaireVCButton;
    Button BoulderSceneButton;
    Button ExitButton;
    Button GalleryButton;


    // VARIABLES DE CHEQUEO DE STATUS

    string g_solitaireVC;
    string g_ExtraScenes;

    void Awake()
    {
        // Button references are cached once, so the navigation methods can read and reassign
        // Navigation values every frame without looking the components up again.
        LouSceneButton = LouScene.GetComponent<Button>();
        SolitaireVCButton = SolitaireVC.GetComponent<Button>();
        BoulderSceneButton = BoulderScene.GetComponent<Button>();
        ExitButton = Exit.GetComponent<Button>();
        GalleryButton = Gallery.GetComponent<Button>();



    }    
    /// <summary>
    /// All three optional buttons start hidden, and the Disabled objects are left as they are. The
    /// first Update then shows the ones the variables allow.
    /// </summary>
    void Start()
    {
        // De entrada deactiveemos todos.
        SolitaireVC.SetActive(false);
        LouScene.SetActive(false);
        BoulderScene.SetActive(false);

    }

    void Update()
    {
        // Running every frame makes the menu follow variable changes made while it is open, and
        // the navigation is reassigned each time.
        CheckSolitaire10AndEndingsAvailability();
    }

    /// <summary>
    /// Full layout: all three optional buttons are live, linked top to bottom as Gallery,
    /// solitaire, Boulder, Lou, Exit.
    /// </summary>
    void NavigateWithSolitaireWithEndings()
    {
        //Activamos Y desactivamos los botones para poder navegar por ellos.
        SolitaireVC.SetActive(true);
        BoulderScene.SetActive(true);
        LouScene.SetActive(true);

        SolitaireVCDisabled.SetActive(false);
        BoulderSceneDisabled.SetActive(false);
        LouSceneDisabled.SetActive(false);

        // Setear la navegación
        var navigation00 = GalleryButton.navigation;
        navigation00.selectOnDown = SolitaireVCButton;
        GalleryButton.navigation = navigation00;

        // Navigation is a struct, so each block copies it, edits the copy and assigns it back;
        // without the write-back the button would not change.
        var navigation0 = SolitaireVCButton.navigation;
        navigation0.selectOnDown = BoulderSceneButton;
        navigation0.selectOnUp = GalleryButton;
        SolitaireVCButton.navigation = navigation0;

        var navigation1 = BoulderSceneButton.navigation;
        navigation1.selectOnDown = LouSceneButton;
        navigation1.selectOnUp = SolitaireVCButton;
        BoulderSceneButton.navigation = navigation1;

        var navigation2 = LouSceneButton.navigation;
        navigation2.selectOnDown = ExitButton;
        navigation2.selectOnUp = BoulderSceneButton;
        LouSceneButton.navigation = navigation2;
        var navigation3 = ExitButton.navigation;
        navigation3.selectOnUp = LouSceneButton;
        ExitButton.navigation = navigation3;

    }
    /// <summary>
    /// Solitaire is live and both extra scenes show their Disabled objects; the chain becomes
    /// Gallery, solitaire, Exit.
    /// </summary>
    void NavigateWithSolitaireWithoutEndings()
    {
        //Activamos Y desactivamos los botones para poder navegar por ellos.
        SolitaireVC.SetActive(true);
        BoulderScene.SetActive(false);
        LouScene.SetActive(false);

        SolitaireVCDisabled.SetActive(false);
        BoulderSceneDisabled.SetActive(true);
        LouSceneDisabled.SetActive(true);

        // Setear la navegación
        var navigation00 = GalleryButton.navigation;
        navigation00.selectOnDown = SolitaireVCButton;
        GalleryButton.navigation = navigation00;

        // Only selectOnUp and selectOnDown are set. Other directions, Gallery's up and Exit's down
        // keep their Inspector values, and these fields take effect only when the navigation mode
        // is Explicit.
        var navigation0 = SolitaireVCButton.navigation;
        navigation0.selectOnDown = ExitButton;
        navigation0.selectOnUp = GalleryButton;
        SolitaireVCButton.navigation = navigation0;

        var navigation1 = ExitButton.navigation;
        navigation1.selectOnUp = SolitaireVCButton;
        ExitButton.navigation = navigation1;

    }

    /// <summary>
    /// Only the extra scenes are live; the chain becomes Gallery, Boulder, Lou, Exit.
    /// </summary>
    void NavigateWithoutSolitaireWithEndings()
    {
        //Activamos Y desactivamos los botones para poder navegar por ellos.
        SolitaireVC.SetActive(false);
        BoulderScene.SetActive(true);
        LouScene.SetActive(true);

        SolitaireVCDisabled.SetActive(true);
        BoulderSceneDisabled.SetActive(false);
        LouSceneDisabled.SetActive(false);

        // Setear la navegación
        var navigation00 = GalleryButton.navigation;
        navigation00.selectOnDown = BoulderSceneButton;
        GalleryButton.navigation = navigation00;

        var navigation0 = BoulderSceneButton.navigation;
        navigation0.selectOnDown = LouSceneButton;
        navigation0.selectOnUp = GalleryButton;
        BoulderSceneButton.navigation = navigation0;

        var navigation1 = LouSceneButton.navigation;
        navigation1.selectOnDown = ExitButton;
        navigation1.selectOnUp = BoulderSceneButton;
        LouSceneButton.navigation = navigation1;

        var navigation2 = ExitButton.navigation;
        navigation2.selectOnUp = LouSceneButton;
        ExitButton.navigation = navigation2;
    }
    /// <summary>
    /// No optional button is live, so Gallery and Exit link directly to each other.
    /// </summary>
    void NavigateWithoutSolitaireWithoutEndings()
    {
        //Activamos Y desactivamos los botones para poder navegar por ellos.
        SolitaireVC.SetActive(false);
        BoulderScene.SetActive(false);
        LouScene.SetActive(false);

        SolitaireVCDisabled.SetActive(true);
        BoulderSceneDisabled.SetActive(true);
        LouSceneDisabled.SetActive(true);

        // Setear la navegación
        var navigation00 = GalleryButton.navigation;
        navigation00.selectOnDown = ExitButton;
        GalleryButton.navigation = navigation00;

        var navigation0 = ExitButton.navigation;
        navigation0.selectOnUp = GalleryButton;
        ExitButton.navigation = navigation0;
 
    }

    void CheckSolitaire10AndEndingsAvailability()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        g_solitaireVC = customVariableManager.GetVariableValue("G_solitairevc_active");
        g_ExtraScenes = customVariableManager.GetVariableValue("G_endings_active");

        
        // Each pair of values picks one layout and returns. Values are compared as exact strings,
        // so a pair outside True/False, such as an unset variable, matches no branch and the
        // buttons keep whatever state they already had.
        if(g_solitaireVC == "True" && g_ExtraScenes == "True") { NavigateWithSolitaireWithEndings(); return; }

        if (g_solitaireVC == "True" && g_ExtraScenes == "False") { NavigateWithSolitaireWithoutEndings(); return; }

        if (g_solitaireVC == "False" && g_ExtraScenes == "True") { NavigateWithoutSolitaireWithEndings(); return; }

        if (g_solitaireVC == "False" && g_ExtraScenes == "False") { NavigateWithoutSolitaireWithoutEndings(); return; }

        

    }
}
