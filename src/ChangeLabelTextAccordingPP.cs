/*
 * Sets this object's TextMeshPro colour to the inspector colour matching the theme key passed in
 * (vl, mm66 or bk); a key that matches none changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;
using TMPro;

public class ChangeLabelTextAccordingPP : MonoBehaviour
{
	public Color vl;
	public Color mm66;
	public Color bk;

	public void ChangeLabelAccordingPP(string pp)
	{

		switch (pp)
		{

			case "vl":

				gameObject.GetComponent<TextMeshProUGUI>().color = vl;

				break;

			case "mm66":

				gameObject.GetComponent<TextMeshProUGUI>().color = mm66;

				break;

			case "bk":

				gameObject.GetComponent<TextMeshProUGUI>().color = bk;

				break;

		}

	}


}
