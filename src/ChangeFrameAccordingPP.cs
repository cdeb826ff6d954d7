/*
 * Swaps this Image's sprite for the given theme key: frame for mm66, frame2 for vl and frame3 for
 * bk. Any other key leaves the sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;
using TMPro;

public class ChangeFrameAccordingPP : MonoBehaviour
{
	public Sprite frame; //mm66
	public Sprite frame2; //Vampire Love
	public Sprite frame3; //BK

	public void ChangeFrameAccordingTellaRio(string pp)
	{

		switch (pp)
		{

			case "vl":

				gameObject.GetComponent<Image>().sprite = frame2;

				break;

			case "mm66":

				gameObject.GetComponent<Image>().sprite = frame;

				break;

			case "bk":

				gameObject.GetComponent<Image>().sprite = frame3;

				break;

		}

	}


}
