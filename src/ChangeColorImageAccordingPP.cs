using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;
using TMPro;

/// <summary>
/// Tints this Image once at Start by G_tellaRio; unknown values leave the editor colour.
/// </summary>
public class ChangeColorImageAccordingPP : MonoBehaviour
{



	string tellaRio;

	public Color vl;
	public Color mm66;
	public Color bk;


	void Start()
	{


		var customVariableManager = Engine.GetService<ICustomVariableManager>();
		tellaRio = customVariableManager.GetVariableValue("G_tellaRio");


		switch (tellaRio)
		{

			case "vl":

				gameObject.GetComponent<Image>().color = vl;

				break;

			case "mm66":

				gameObject.GetComponent<Image>().color = mm66;

				break;

			case "bk":

				gameObject.GetComponent<Image>().color = bk;

				break;

		}


	}

	
}
