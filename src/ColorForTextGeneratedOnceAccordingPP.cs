/*
 * Reads G_tellaRio in Start and copies the matching inspector colour onto this object's
 * TextMeshProUGUI. Nothing runs after Start, so a later change to the variable does not recolour
 * the text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;
using TMPro;

/// <summary>
/// Sets the text colour once at Start from G_tellaRio; unknown values keep the editor colour.
/// </summary>
public class ColorForTextGeneratedOnceAccordingPP : MonoBehaviour
{

    string tellaRio;

    public Color vl;
    public Color mm66;
    public Color bk;


    void Start()
    {


        // The manager is used without a null check, so the engine must be ready before this Start
        // runs.
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        tellaRio = customVariableManager.GetVariableValue("G_tellaRio");



        if (tellaRio == "vl")
        {

            GetComponent<TextMeshProUGUI>().color = vl;

        }
        else
        {

            if (tellaRio == "mm66")
            {

                GetComponent<TextMeshProUGUI>().color = mm66;

            }
			else
			{

				if(tellaRio == "bk")
				{

					GetComponent<TextMeshProUGUI>().color = bk;

				}


            }


        }

    }




}
