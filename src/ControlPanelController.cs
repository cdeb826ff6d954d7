/*
 * SaveOrNotController shows the first child when the Naninovel variable solitaireOn is exactly
 * False and hides it for any other value. With no variable manager, the child keeps its current
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Naninovel;
using Naninovel.UI;



public class ControlPanelController : MonoBehaviour
{


    void Start()
    {



    }

    void Update()
    {


    }



    public void SaveOrNotController()
    {

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;

        string solitaireOn = customVariableManager.GetVariableValue("solitaireOn");




        if (solitaireOn == "False")
        {

            transform.GetChild(0).gameObject.SetActive(true);

        }
        else
        {


            transform.GetChild(0).gameObject.SetActive(false);


        }





    }




}
