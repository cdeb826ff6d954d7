using UnityEngine;
using Naninovel;

/// <summary>
/// Reads the chosen story and demo flag from the persistent CurrentTellaRio object and turns on
/// that story's title buttons, controller and default focus target.
/// </summary>
public class SetCurrentTellaRioTitleScreen : MonoBehaviour
{
    private string cpp;
    private bool demo;
    
    private GameObject go;

    public GameObject ButtonsVL;
    public GameObject ButtonsVLDemo;
    public GameObject ButtonsMM66;
    public GameObject ButtonsMM66Demo;
    public GameObject ButtonsBKDemo;
    public GameObject ButtonsBK;

    public GameObject TitleControllerVL;
    public GameObject TitleControllerVLDemo;
    public GameObject TitleControllerMM66;
    public GameObject TitleControllerMM66Demo;
    public GameObject TitleControllerBKDemo;
    public GameObject TitleControllerBK;

    public GameObject NewGameVLDemo;
    public GameObject NewGameVL;
    public GameObject NewGameMM66;
    public GameObject NewGameMM66Demo;
    public GameObject NewGameBKDemo;
    public GameObject NewGameBK;
    public GameObject VersionText_Demo;
    public GameObject VersionText;
    public GameObject BlackPanel;

    // Start is called before the first frame update
    void Start()
    {
        // If CurrentTellaRio is missing, cpp stays null and demo stays false, so no title branch
        // matches below and nothing is activated.
        if(GameObject.Find("CurrentTellaRio") != null)
        {
            go = GameObject.Find("CurrentTellaRio");
            cpp = go.GetComponent<CurrentTellaRioController>().cpp;
            demo = go.GetComponent<CurrentTellaRioController>().demo;
        }
        SetCurrentTellaRio();
    }

     /// <summary>
     /// Runs on its own when Start calls it and can also be called again. Each call only activates
     /// objects and never deactivates another story's set.
     /// </summary>
     public void SetCurrentTellaRio()
    {
        ICustomVariableManager customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }

        // Other scripts read G_tellaRio each frame to pick icons, buttons and save rules, so it
        // must be set before they run on the title screen.
        customVariableManager.SetVariableValue("G_tellaRio", cpp);  // allows to hide buttons which are not enabled for current choosen TellaRio
        customVariableManager.SetVariableValue("G_MainGame", cpp);
        // Stored as "True" or "False", the strings bool.ToString produces.
        customVariableManager.SetVariableValue("G_ppDemo", demo.ToString());  // allows to hide buttons which are not enabled demo TellaRio        
        AdjustTitleScreen();

        if(go != null)
        {
            // Tells the persistent controller that the demo setting has been applied.
            go.GetComponent<CurrentTellaRioController>().ppDemoControl = true;
        }
    }

    void AdjustTitleScreen()        // Enable the titleBar and its content according to current selected tellario
    {
        if (cpp == "mm66")
        {
            // This sprite backdrop is shown only for "bk" and turned off for the other two
            // stories. Scene panel BlackPanel does the opposite.
            if(GameObject.Find("BlackScreenBK") != null)
            {
                GameObject.Find("BlackScreenBK").GetComponent<SpriteRenderer>().enabled = false;
            }
            BlackPanel.SetActive(true);

            if(demo == true)
            {
                ButtonsMM66Demo.SetActive(true);
                TitleControllerMM66Demo.SetActive(true);
                VersionText_Demo.SetActive(true);
                // Sets the object that FocusObjectWhenNullFocused selects when nothing has focus,
                // so gamepad input starts on New Game.
                GetComponent<FocusObjectWhenNullFocused>().go = NewGameMM66Demo;
            }
            else
            {
                ButtonsMM66.SetActive(true);
                TitleControllerMM66.SetActive(true);
                VersionText.SetActive(true);
                GetComponent<FocusObjectWhenNullFocused>().go = NewGameMM66;
            }
        }
        else if (cpp == "vl")
        {
            if(GameObject.Find("BlackScreenBK") != null)
            {
                GameObject.Find("BlackScreenBK").GetComponent<SpriteRenderer>().enabled = false;
            }
            BlackPanel.SetActive(true);

            if(demo == true)
            {
                ButtonsVLDemo.SetActive(true);
                TitleControllerVLDemo.SetActive(true);
                VersionText_Demo.SetActive(true);
                GetComponent<FocusObjectWhenNullFocused>().go = NewGameVLDemo;
            }
            else
            {
                ButtonsVL.SetActive(true);
                TitleControllerVL.SetActive(true);
                VersionText.SetActive(true);
                GetComponent<FocusObjectWhenNullFocused>().go = NewGameVL;
            }

        }else if (cpp == "bk")
        {
            if(GameObject.Find("BlackScreenBK") != null)
            {
                GameObject.Find("BlackScreenBK").GetComponent<SpriteRenderer>().enabled = true;
            }
            BlackPanel.SetActive(false);

            if(demo == true)
            {
                ButtonsBKDemo.SetActive(true);
                TitleControllerBKDemo.SetActive(true);
                VersionText_Demo.SetActive(true);
                GetComponent<FocusObjectWhenNullFocused>().go = NewGameBKDemo;
            }
            else
            {
                ButtonsBK.SetActive(true);
                TitleControllerBK.SetActive(true);
                VersionText.SetActive(true);
                GetComponent<FocusObjectWhenNullFocused>().go = NewGameBK;
            }
        } 
    }

    void SetFocusObject()
    {

    }

    /// <summary>
    /// Does nothing if the matchstick mini-game assets are not in the scene.
    /// </summary>
    public void RemoveMatchsticks()
    {
        if(GameObject.Find("FosforosAssets") != null)
        {
            GameObject.Find("FosforosAssets").GetComponent<FosforosInitialSetting>().ExitFosforos();
        }
    }
}
