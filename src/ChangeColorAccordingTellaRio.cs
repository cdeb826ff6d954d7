/*
 * Themes a Button and its first-child TextMeshPro label from G_tellaRio. Start sets the button's
 * highlighted, pressed and selected colours for vl or mm66 and decides whether the label is
 * recoloured. Update then keeps the label black while the button is selected and white otherwise.
 * It also re-applies the vl colours whenever isJimmyOld changes and re-applies the bk colours
 * every frame. The hover handlers share the mouseOver flag with Update, so the hover colour is not
 * overwritten.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;
using TMPro;

/// <summary>
/// Sets button highlight colours and label colour from the Naninovel variable G_tellaRio, read
/// once in Start.
/// </summary>
public class ChangeColorAccordingTellaRio : MonoBehaviour
{



    string tellaRio;

    /// <summary>
    /// Cached copy of the isJimmyOld variable. Update compares the live value against it and
    /// recolours only when the two differ.
    /// </summary>
    public string isJimmyOld = "";

    public Color vl;
    public Color mm66;
    public Color vl80s;
    public Color bk;

    /// <summary>
    /// When true, the label follows selection and hover. vl and bk set it, and mm66 clears it.
    /// </summary>
    bool textColor;

    bool mouseOver;

    void Start()
    {


        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        // Read once, with the manager used without a null check. Any value other than vl or mm66
        // leaves the button's editor colours here.
        tellaRio = customVariableManager.GetVariableValue("G_tellaRio");


        if (tellaRio == "vl")
        {
            textColor = true;

            Button btn = gameObject.GetComponent<Button>();
            // ColorBlock is a struct, so the edited copy must be assigned back to btn.colors to
            // take effect.
            ColorBlock cb = gameObject.GetComponent<Button>().colors;

            cb.highlightedColor = vl;
            cb.pressedColor = vl;
            cb.selectedColor = vl;
            btn.colors = cb;


        }
        else
        {

            if (tellaRio == "mm66")
            {
                textColor = false;

                Button btn = gameObject.GetComponent<Button>();
                ColorBlock cb = gameObject.GetComponent<Button>().colors;

                cb.highlightedColor = mm66;
                cb.pressedColor = mm66;
                cb.selectedColor = mm66;
                btn.colors = cb;



            }

        }


    }

    void Update()
    {


        // Runs before the theme branch below. On bk, the first frame still sees textColor false
        // from its default, and only later frames recolour the label.
        if (textColor) { ChangeColorText(); }
        


        if (tellaRio == "vl")
        {



            var customVariableManager = Engine.GetService<ICustomVariableManager>();
            if (customVariableManager == null) return;


            // The variable is read every frame, but colours are rebuilt only on a change. For
            // example, False then True switches the colours from vl to vl80s once.
            if (isJimmyOld != customVariableManager.GetVariableValue("isJimmyOld"))
            {


                isJimmyOld = customVariableManager.GetVariableValue("isJimmyOld");

                ChangeVLChoiceColor();


            }



        }else
		{


            // bk has no branch in Start, so its colours are written here on every frame.
            if(tellaRio == "bk")
			{


                textColor = true;

                Button btn = gameObject.GetComponent<Button>();
                ColorBlock cb = gameObject.GetComponent<Button>().colors;

                cb.highlightedColor = bk;
                cb.pressedColor = bk;
                cb.selectedColor = bk;
                btn.colors = cb;

            }


		}

    }


    void ChangeColorText()
	{

        // Selection takes priority. When the button is not selected, white is applied only if the
        // pointer is not over it, so a hover colour survives.
        if(EventSystem.current.currentSelectedGameObject == gameObject)
		{


            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.black;



        }else
		{

            if(!mouseOver)
			{

                transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;

            }

            

        }



	}


    /// <summary>
    /// Hover-in handler: sets black on themes with textColor true and white on the others.
    /// </summary>
    public void ChangeColorTextOverSelectable()
    {

        mouseOver = true;

        if (textColor)
        {

            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.black;

        }
        else
        {

            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;

        }




    }

    /// <summary>
    /// Hover-out handler. It clears mouseOver, and it recolours the label only when textColor is
    /// true, so mm66 labels keep their colour.
    /// </summary>
    public void ChangeColorIdle()
    {

        mouseOver = false;

        if (textColor)
        {

            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;

        }



    }


    public void ChangeVLChoiceColor()
	{


        // Only the exact string False selects vl; any other value selects vl80s.
        if(isJimmyOld == "False")
		{


            textColor = true;

            Button btn = gameObject.GetComponent<Button>();
            ColorBlock cb = gameObject.GetComponent<Button>().colors;

            cb.highlightedColor = vl;
            cb.pressedColor = vl;
            cb.selectedColor = vl;
            btn.colors = cb;



        }
        else
		{


            textColor = true;

            Button btn = gameObject.GetComponent<Button>();
            ColorBlock cb = gameObject.GetComponent<Button>().colors;

            cb.highlightedColor = vl80s;
            cb.pressedColor = vl80s;
            cb.selectedColor = vl80s;
            btn.colors = cb;



        }



	}



}
