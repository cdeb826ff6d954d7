/*
 * Every frame, colours the label at child 0 with colorSelected while the EventSystem's selection
 * is child 1, and with colorNormal otherwise. UpdateLabelColor swaps colorSelected to the theme
 * colour for vl, mm66 or bk; any other key keeps the previous colour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;
using TMPro;

public class ChangeColorUIWhenSelected : MonoBehaviour
{

    EventSystem eventSystem;

    public Color colorNormal;
    public Color colorSelected;
    public Color colorSelected_vl;
    public Color colorSelected_mm66;
    public Color colorSelected_bk;

    void Start()
    {


        // Cached once here, so the selection checked is always the one held by the EventSystem
        // that was current at Start.
        eventSystem = EventSystem.current;

    }



    void Update()
    {

        UpdateTextColor();

    }

    void UpdateTextColor()
    {

        if (eventSystem.currentSelectedGameObject == transform.GetChild(1).gameObject)
        {


            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = colorSelected;


        }
        else
        {

            transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = colorNormal;

        }

    }


    public void UpdateLabelColor(string pp)
	{

		switch (pp)
		{


			case "vl":

				colorSelected = colorSelected_vl;

				break;

			case "mm66":

				colorSelected = colorSelected_mm66;

				break;

			case "bk":

				colorSelected = colorSelected_bk;

				break;


		}

	}


}
