/*
 * Each frame colours the first-child TextMeshPro label of a title-screen button. The label is
 * black while the button is the EventSystem's selection, and otherwise white unless hovered. A
 * button named ContinueButton instead takes colorDisabled when its TitleScreenNavigationController
 * reports withoutLoad. The hover handlers set mouseOver, so Update leaves the hover colour alone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;
using TMPro;

public class ChangeColorTitleScreenVL : MonoBehaviour
{


	bool mouseOver;

	public Color colorDisabled;


	void Start()
	{


	}


	void Update()
	{


		ChangeColorText();

	}


	void ChangeColorText()
	{

		if (EventSystem.current.currentSelectedGameObject == gameObject)
		{


			transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.black;



		}
		else
		{

			if (!mouseOver && gameObject.name != "ContinueButton")
			{

				transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;

			}else if(!mouseOver && gameObject.name == "ContinueButton")
			{

				// Requires a TitleScreenNavigationController on the ContinueButton object.
				if (gameObject.GetComponent<TitleScreenNavigationController>().withoutLoad)
				{

					transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = colorDisabled;


				}
				else
				{

					transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;

				}


			}



		}



	}


	public void ChangeColorTextOverSelectable()
	{

		mouseOver = true;

		transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.black;


	}

	public void ChangeColorIdle()
	{

		mouseOver = false;

		// Sets white at once, even on a disabled ContinueButton; the next Update restores
		// colorDisabled.
		transform.GetChild(0).GetComponent<TextMeshProUGUI>().color = Color.white;

	}


}
