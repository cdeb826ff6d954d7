/*
 * Drives the visibility and directional selection of a title-menu list from two Naninovel custom
 * variables, re-evaluated every frame. Awake caches the Buttons, Start hides Solitaire and
 * Credits, and each Update reads G_solitaire and G_credits and applies one of four layouts. A
 * layout shows the enabled or the disabled object for each entry. It links up/down selection along
 * Gallery, Solitaire, Credits, Exit, leaving hidden entries out of the chain.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using UnityEngine.EventSystems;

public class TitleNavigationController2 : MonoBehaviour
{
    /// <summary>
    /// Solitaire/SolitaireDisabled and Credits/CreditsDisabled are pairs; each layout activates one
    /// object from each pair and deactivates the other.
    /// </summary>
    public GameObject Gallery;
    public GameObject Solitaire;
    public GameObject SolitaireDisabled;
    public GameObject Credits;
    public GameObject CreditsDisabled;
    public GameObject Exit;

    /// <summary>
    /// Filled in Awake, which calls GetComponent on each public GameObject, so those four fields
    /// must be assigned in the Inspector before any layout can run.
    /// </summary>
    private Button GalleryButton;
    private Button SolitaireButton;
    private Button CreditsButton;
    private Button ExitButton;

    private string g_solitaire, g_credits; //names are weird, but this is for operation expedience

    private void Awake()
    {
        GalleryButton = Gallery.GetComponent<Button>();
        SolitaireButton = Solitaire.GetComponent<Button>();
        CreditsButton = Credits.GetComponent<Button>();
        ExitButton = Exit.GetComponent<Button>();
    }

    // Start is called before the first frame update
    void Start()
    {
        //Credits and Solitaire are always inactive when moving up and down
        Credits.SetActive(false);
        Solitaire.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        CheckSolitaireAndCreditsAvailability();
    }

    void NavigateWithSolitaireWithoutCredits()
    {
        SolitaireDisabled.SetActive(false);
        Solitaire.SetActive(true);
        Credits.SetActive(false);
        CreditsDisabled.SetActive(true);
        

        // Navigation is a struct returned by copy, so each change is made on a local and written
        // back through the property.
        var gal_nav = GalleryButton.navigation;
        gal_nav.selectOnDown = SolitaireButton;
        GalleryButton.navigation = gal_nav;

        var sol_nav = SolitaireButton.navigation;
        sol_nav.selectOnDown = ExitButton;
        SolitaireButton.navigation = sol_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = SolitaireButton;
        ExitButton.navigation = ex_nav;

        // Fetched again after SolitaireButton.navigation was set above, so the down link to
        // ExitButton survives when the up link is written.
        var sol_nav_up = SolitaireButton.navigation;
        sol_nav_up.selectOnUp = GalleryButton;
        SolitaireButton.navigation = sol_nav_up;
    }

    void NavigateWithSolitaireWithCredits()
    {
        CreditsDisabled.SetActive(false);
        Credits.SetActive(true);
        Solitaire.SetActive(true);
        SolitaireDisabled.SetActive(false);

        var gal_nav = GalleryButton.navigation;
        gal_nav.selectOnDown = SolitaireButton;
        GalleryButton.navigation = gal_nav;

        var sol_nav = SolitaireButton.navigation;
        sol_nav.selectOnDown = CreditsButton;
        SolitaireButton.navigation = sol_nav;

        var cre_nav = CreditsButton.navigation;
        cre_nav.selectOnDown = ExitButton;
        CreditsButton.navigation = cre_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = CreditsButton;
        ExitButton.navigation = ex_nav;

        var cre_nav_up = CreditsButton.navigation;
        cre_nav_up.selectOnUp = SolitaireButton;
        CreditsButton.navigation = cre_nav_up;

        // Each read follows the previous write to the same button; reusing an older copy would
        // undo the selectOnDown set earlier.
        var sol_nav_up = SolitaireButton.navigation;
        sol_nav_up.selectOnUp = GalleryButton;
        SolitaireButton.navigation = sol_nav_up;
    }

    void NavigateWithoutSolitaireWithCredits()
    {
        CreditsDisabled.SetActive(false);
        Credits.SetActive(true);
        Solitaire.SetActive(false);
        SolitaireDisabled.SetActive(true);

        var gal_nav = GalleryButton.navigation;
        gal_nav.selectOnDown = CreditsButton;
        GalleryButton.navigation = gal_nav;

        var cre_nav = CreditsButton.navigation;
        cre_nav.selectOnDown = ExitButton;
        CreditsButton.navigation = cre_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = CreditsButton;
        ExitButton.navigation = ex_nav;

        var cre_nav_up = CreditsButton.navigation;
        cre_nav_up.selectOnUp = GalleryButton;
        CreditsButton.navigation = cre_nav_up;
    }

    void NavigateWithoutSolitaireWithoutCredits()
    {
        CreditsDisabled.SetActive(true);
        Credits.SetActive(false);
        Solitaire.SetActive(false);
        SolitaireDisabled.SetActive(true);

        // With both middle entries hidden, Gallery and Exit are linked directly to each other.
        var gal_nav = GalleryButton.navigation;
        gal_nav.selectOnDown = ExitButton;
        GalleryButton.navigation = gal_nav;

        var ex_nav = ExitButton.navigation;
        ex_nav.selectOnUp = GalleryButton;
        ExitButton.navigation = ex_nav;
    }

    /// <summary>
    /// Example: G_solitaire "False" and G_credits "True" selects
    /// NavigateWithoutSolitaireWithCredits, giving Gallery, Credits, Exit with SolitaireDisabled
    /// shown.
    /// </summary>
    void CheckSolitaireAndCreditsAvailability()
    {
        var customVar = Engine.GetService<ICustomVariableManager>();
        g_solitaire = customVar.GetVariableValue("G_solitaire");
        g_credits = customVar.GetVariableValue("G_credits");
        // Only exact "True"/"False" text is handled; other values, such as different casing, fall
        // through every branch and leave the current objects and links unchanged.
        if (g_solitaire == "True" && g_credits == "True")
        {
            NavigateWithSolitaireWithCredits();
        }
        else if (g_solitaire == "True" && g_credits == "False")
        {
            NavigateWithSolitaireWithoutCredits();
        }
        else if (g_solitaire == "False" && g_credits == "True")
        {
            NavigateWithoutSolitaireWithCredits();
        }
        else if (g_solitaire == "False" && g_credits == "False")
        {
            NavigateWithoutSolitaireWithoutCredits();
        }
    }

}
