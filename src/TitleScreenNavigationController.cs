using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;

/// <summary>
/// Enables Continue only when a save exists and skips it in controller navigation otherwise.
/// </summary>
public class TitleScreenNavigationController : MonoBehaviour
{
    private IUIManager uiManager;
    private IStateManager stateManager;
    public Color colNormal;
    public Color colDisabled;
    public Button NewGame;
    public Button Continue;
    public Button Settings;
    public bool withoutLoad;

    // Start is called before the first frame update
    void Start()
    {
        uiManager = Engine.GetService<IUIManager>();
        stateManager = Engine.GetService<IStateManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // CheckContinue relies on stateManager from Start; Unity calls Start before the first
        // Update, so it is set in time.
        CheckContinue();
        DeactivateStuffWhenInTitleScreen();
    }

  
    void CheckContinue()
    {
        if (stateManager.AnyGameSaveExists)
        {
            // Affects the Button on this object, so the script must sit on the Continue button for
            // this to gate it.
            GetComponent<Button>().interactable = true;
            NavWithContinue();
            withoutLoad = false;

        }
        else
        {
            GetComponent<Button>().interactable = false;
            NavWithoutContinue();
            // withoutLoad mirrors the absence of saves for other readers; nothing here reads it.
            withoutLoad = true;
        }
        
    }

    void NavWithContinue()
    {
        var newgame_nav = NewGame.navigation;
        newgame_nav.selectOnDown = Continue;
        NewGame.navigation = newgame_nav;

        var sett_nav = Settings.navigation;
        sett_nav.selectOnUp = Continue;
        Settings.navigation = sett_nav;
    }

    void NavWithoutContinue()
    {
        var newgame_nav = NewGame.navigation;
        newgame_nav.selectOnDown = Settings;
        NewGame.navigation = newgame_nav;

        var sett_nav = Settings.navigation;
        sett_nav.selectOnUp = NewGame;
        Settings.navigation = sett_nav;
    }
 
    void DeactivateStuffWhenInTitleScreen()
    {
   
        //Checkea que se esté en la actual ventana de TITLE SCREEN
        if (gameObject.transform.parent.parent.parent.gameObject.name == "ModalUI" && GameObject.Find("Ripples") != null)
        {
            //solamente cuando esté activo, si no, se bloquean los letter de LOAD GAME y SAVE GAME
            foreach (Transform transRippleChild in GameObject.Find("Ripples").transform)
            {
                // Only children are deactivated; the Ripples object itself stays active, so Find
                // keeps finding it each frame.
                transRippleChild.gameObject.SetActive(false);
            }
        }
    
    }
}
