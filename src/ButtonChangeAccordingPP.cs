/*
 * Recolors a UI button and the TextMeshPro label on its first child to match a named color scheme,
 * and keeps that label colored as selection and pointer state change. ChangeLogColorsScheme copies
 * one of three inspector colors into the button's highlighted, pressed and selected states. It
 * also sets textColor, which decides whether Update repaints the label every frame.
 * ChangeColorTextOverSelectable and ChangeColorIdle set mouseOver, and Update checks that flag so
 * it does not override a hovered label.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

public class ButtonChangeAccordingPP : MonoBehaviour
{
    public Color vl;
    public Color mm66;
    public Color bk;
    bool noChange = true;
    bool mouseOver;
    bool textColor;
    GameObject CurrentPPController;
    void Start()
    {
        if(GameObject.Find("CurrentTellaRio") != null)
        {
            CurrentPPController = GameObject.Find("CurrentTellaRio");
        }
    }
    /// <summary>
    /// Any value other than the three names changes nothing. The "bk" case still calls SetMM66Text,
    /// so the label turns white first, but textColor is true, so Update takes over from the next
    /// frame.
    /// </summary>
    public void ChangeLogColorsScheme(string pp)
    {
        if(pp == "vl")
        {
            Button buttonSelectable = GetComponent<Button>();
            // ColorBlock is a struct, so the edited copy only takes effect once it is assigned
            // back to colors.
            ColorBlock colors = GetComponent<Button>().colors;
            colors.highlightedColor = vl;
            colors.pressedColor = vl;
            colors.selectedColor = vl;
            buttonSelectable.colors = colors;
            textColor = true;
            SetVLText();
        }
        else if(pp == "mm66")
        {
            Button buttonSelectable = GetComponent<Button>();
            ColorBlock colors = GetComponent<Button>().colors;
            colors.highlightedColor = mm66;
            colors.pressedColor = mm66;
            colors.selectedColor = mm66;
            buttonSelectable.colors = colors;
            textColor = false;
            SetMM66Text();
        }
        else if(pp == "bk")
        {
            Button buttonSelectable = GetComponent<Button>();
            ColorBlock colors = GetComponent<Button>().colors;
            colors.highlightedColor = bk;
            colors.pressedColor = bk;
            colors.selectedColor = bk;
            buttonSelectable.colors = colors;
            textColor = true;
            SetMM66Text();
        }
    }

    void SetVLText()
    {
        noChange = false;
    }
    private void SetMM66Text()
    {
        transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;
        noChange = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(textColor)
        {
            ChangeColorText();
        }
        
    }

    void ChangeColorText()
        {
        // Selection outranks hover: a selected button's label is forced black every frame whatever
        // mouseOver holds.
        if(EventSystem.current.currentSelectedGameObject == gameObject)
        {
            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.black;
        }
        
       else
        {
            if(!mouseOver)
            {
                // Throws if Start found no CurrentTellaRio object, since CurrentPPController
                // stays null.
                if(!CurrentPPController.GetComponent<CurrentTellaRioController>().demo)
                {
                    
                    // Outside demo mode, every button except SaveButton_Pause resets to white. The
                    // save button resets only when its SaveTitleMenuController has noSave false;
                    // otherwise its label keeps its current color.
                    if(gameObject.name != "SaveButton_Pause")
                    {
                        transform.GetChild(0).GetComponent<TextMeshProUGUI>().color =  new Color(1,1,1);
                    }
                    else
                    {
                        if(!gameObject.GetComponent<SaveTitleMenuController>().noSave)
                        {
                            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;
                        }
                    }
                }
                else
                {
                    // In demo mode only these six named buttons reset to white; all other labels
                    // are left unchanged.
                    if(gameObject.name == "ContinuePlayButton_Pause"
                    || gameObject.name == "SettingsButton_Pause"
                    || gameObject.name == "TitleButton_Pause"
                    || gameObject.name == "ReturnButtonSettings"
                    || gameObject.name == "ConfirmScreenConfirmButton"
                    || gameObject.name == "ConfirmScreenCancelButton"
                    )
                    {
                        transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;
                    }
                }
            }

        }
    }
    public void ChangeColorTextOverSelectable()
    {
        // Under a textColor scheme the hovered label turns black, otherwise white.
        mouseOver = true;
        if(textColor)
        {
            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color =  new Color(0,0,0);
            return;
        }
        transform.GetChild(0).GetComponent<TextMeshProUGUI>().color =  new Color(1,1,1);
    }
    public void ChangeColorIdle()
    {
        
        // Clearing mouseOver lets Update repaint the label again from the next frame when
        // textColor is set.
        mouseOver = false;
        if(textColor)
        {
            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color =  new Color(1,1,1);
            return;
        }
        transform.GetChild(0).GetComponent<TextMeshProUGUI>().color =  new Color(1,1,1);

    }
}
