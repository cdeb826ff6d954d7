/*
 * Keeps the menu, log, auto and skip input prompts and the control-panel icons in line with the
 * input device and the active story. Update runs every frame: it shows the keyboard prompt set
 * when no gamepad is connected, otherwise the Xbox set, and hides the rest. ChangeIconsAccordingPP
 * is called with a story key and reskins the Auto, Skip, Log and Menu buttons from that story's
 * sprite array. It also passes the Auto sprite pair to its ControlPanelPlayButtonPP.
 */
using UnityEngine.InputSystem;
using UnityEngine.UI;
using UnityEngine;
using Naninovel.UI;
using Naninovel;


public class ShoulderIconController : MonoBehaviour
{
    public GameObject menuKeyboard, menuXbox, menuSwitch, menuPSX;
    public GameObject logKeyboard, logXbox, logSwitch, logPSX;
    public GameObject autoKeyboard, autoXbox, autoSwitch, autoPSX;
    public GameObject skipKeyboard, skipXbox, skipSwitch, skipPSX;

    public Sprite[] mm66_icons;
    public Sprite[] vl_icons;
    public Sprite[] bk_icons;
    public GameObject Auto, Skip, Log, Menu;
    public SpriteState sprStateAuto, sprStateSkip, sprStateLog, sprStateMenu;
    /// <summary>
    /// Last isJimmyOld value read by ChangeIconsAccordingPP; it picks between the two vl icon sets.
    /// </summary>
    public string isJimmyOld = "";
    void Awake()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CorrectShoulderIcons();
    }

    void CorrectShoulderIcons()
    {
        // Gamepad.current is null when the Input System sees no gamepad. Any connected gamepad,
        // whatever its make, gets the Xbox prompts, and the Switch and PSX sets are turned off in
        // both branches.
        if (Gamepad.current == null)
        {
            menuKeyboard.SetActive(true);
            logKeyboard.SetActive(true);
            autoKeyboard.SetActive(true);
            skipKeyboard.SetActive(true);

            menuXbox.SetActive(false);
            logXbox.SetActive(false);
            autoXbox.SetActive(false);
            skipXbox.SetActive(false);

            menuSwitch.SetActive(false);
            logSwitch.SetActive(false);
            autoSwitch.SetActive(false);
            skipSwitch.SetActive(false);

            menuPSX.SetActive(false);
            logPSX.SetActive(false);
            autoPSX.SetActive(false);
            skipPSX.SetActive(false);

        }else
        {
            menuKeyboard.SetActive(false);
            logKeyboard.SetActive(false);
            autoKeyboard.SetActive(false);
            skipKeyboard.SetActive(false);

            menuXbox.SetActive(true);
            logXbox.SetActive(true);
            autoXbox.SetActive(true);
            skipXbox.SetActive(true);

            menuSwitch.SetActive(false);
            logSwitch.SetActive(false);
            autoSwitch.SetActive(false);
            skipSwitch.SetActive(false);

            menuPSX.SetActive(false);
            logPSX.SetActive(false);
            autoPSX.SetActive(false);
            skipPSX.SetActive(false);
        }
    }


    /// <summary>
    /// Each icon array holds pairs of normal then pressed sprites in the order Auto, Skip, Log,
    /// Menu. Index 2k is button k's normal image and 2k+1 its pressed image, so mm66 and bk need
    /// eight entries and vl sixteen. Any other key changes nothing.
    /// </summary>
    public void ChangeIconsAccordingPP(string pp)
    {
        ICustomVariableManager customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }

        // Read fresh on each call and kept in the public field.
        isJimmyOld = customVariableManager.GetVariableValue("isJimmyOld");
        if(pp == "vl")
        {
            // Only the exact text "False" selects entries 0..7. Any other value, including null,
            // selects the second set 8..15; for example, Skip then gets vl_icons[10] with pressed
            // vl_icons[11].
            if(isJimmyOld == "False")
            {
                Auto.GetComponent<Image>().sprite = vl_icons[0];
                sprStateAuto.pressedSprite = vl_icons[1];
                // SpriteState is a struct, so assigning it copies the current pressedSprite into
                // the button. Reusing sprStateAuto for all four buttons therefore gives each its
                // own pressed sprite, while any other states set on sprStateAuto are copied to
                // every button.
                Auto.GetComponent<Button>().spriteState = sprStateAuto;
                // Auto also keeps the pair on ControlPanelPlayButtonPP, with the pressed sprite
                // stored as spriteLocked.
                Auto.GetComponent<ControlPanelPlayButtonPP>().spriteNormal = vl_icons[0];
                Auto.GetComponent<ControlPanelPlayButtonPP>().spriteLocked = vl_icons[1];

                Skip.GetComponent<Image>().sprite = vl_icons[2];
                sprStateAuto.pressedSprite = vl_icons[3];    
                Skip.GetComponent<Button>().spriteState = sprStateAuto;

                Log.GetComponent<Image>().sprite = vl_icons[4];
                sprStateAuto.pressedSprite = vl_icons[5];
                Log.GetComponent<Button>().spriteState = sprStateAuto;

                Menu.GetComponent<Image>().sprite = vl_icons[6];
                sprStateAuto.pressedSprite = vl_icons[7];
                Menu.GetComponent<Button>().spriteState = sprStateAuto;

            }else
            {
                Auto.GetComponent<Image>().sprite = vl_icons[8];
                sprStateAuto.pressedSprite = vl_icons[9];
                Auto.GetComponent<Button>().spriteState = sprStateAuto;
                Auto.GetComponent<ControlPanelPlayButtonPP>().spriteNormal = vl_icons[8];
                Auto.GetComponent<ControlPanelPlayButtonPP>().spriteLocked = vl_icons[9];


                Skip.GetComponent<Image>().sprite = vl_icons[10];
                sprStateAuto.pressedSprite = vl_icons[11];    
                Skip.GetComponent<Button>().spriteState = sprStateAuto;

                Log.GetComponent<Image>().sprite = vl_icons[12];
                sprStateAuto.pressedSprite = vl_icons[13];
                Log.GetComponent<Button>().spriteState = sprStateAuto;

                Menu.GetComponent<Image>().sprite = vl_icons[14];
                sprStateAuto.pressedSprite = vl_icons[15];
                Menu.GetComponent<Button>().spriteState = sprStateAuto;
            }
        }else if(pp == "mm66")
        {
            // mm66 and bk have one set each, used regardless of isJimmyOld.
            Auto.GetComponent<Image>().sprite = mm66_icons[0];
            sprStateAuto.pressedSprite = mm66_icons[1];
            Auto.GetComponent<Button>().spriteState = sprStateAuto;
            Auto.GetComponent<ControlPanelPlayButtonPP>().spriteNormal = mm66_icons[0];
            Auto.GetComponent<ControlPanelPlayButtonPP>().spriteLocked = mm66_icons[1];


            Skip.GetComponent<Image>().sprite = mm66_icons[2];
            sprStateAuto.pressedSprite = mm66_icons[3];    
            Skip.GetComponent<Button>().spriteState = sprStateAuto;

            Log.GetComponent<Image>().sprite = mm66_icons[4];
            sprStateAuto.pressedSprite = mm66_icons[5];
            Log.GetComponent<Button>().spriteState = sprStateAuto;

            Menu.GetComponent<Image>().sprite = mm66_icons[6];
            sprStateAuto.pressedSprite = mm66_icons[7];
            Menu.GetComponent<Button>().spriteState = sprStateAuto;

        }else if(pp == "bk")
        {
            Auto.GetComponent<Image>().sprite = bk_icons[0];
            sprStateAuto.pressedSprite = bk_icons[1];
            Auto.GetComponent<Button>().spriteState = sprStateAuto;
            Auto.GetComponent<ControlPanelPlayButtonPP>().spriteNormal = bk_icons[0];
            Auto.GetComponent<ControlPanelPlayButtonPP>().spriteLocked = bk_icons[1];


            Skip.GetComponent<Image>().sprite = bk_icons[2];
            sprStateAuto.pressedSprite = bk_icons[3];    
            Skip.GetComponent<Button>().spriteState = sprStateAuto;

            Log.GetComponent<Image>().sprite = bk_icons[4];
            sprStateAuto.pressedSprite = bk_icons[5];
            Log.GetComponent<Button>().spriteState = sprStateAuto;

            Menu.GetComponent<Image>().sprite = bk_icons[6];
            sprStateAuto.pressedSprite = bk_icons[7];
            Menu.GetComponent<Button>().spriteState = sprStateAuto;
        }
    }
}
