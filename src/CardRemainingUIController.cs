/*
 * Each frame shows or hides go according to the Naninovel variable solitaireOn; go is shown only
 * when the value is the exact string True.
 */
using DG.Tweening;
using Naninovel;
using UnityEngine;
using UnityEngine.UI;


public class CardRemainingUIController : MonoBehaviour
{
	public GameObject go;

	void Start()
	{



	}

    
    void Update()
    {

		RenderCardsRemainingSolitaire();


	}



    void RenderCardsRemainingSolitaire()
    {

        var customVariableManager = Engine.GetService<ICustomVariableManager>();

        // When no variable manager is available, go keeps its current state for that frame.
        if (customVariableManager == null) return;

        if (customVariableManager.GetVariableValue("solitaireOn") == "True")
        {

            go.SetActive(true);

        }
        else
        {
            go.SetActive(false);
        }




    }


}
