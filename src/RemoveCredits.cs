/*
 * Stops the title-screen credits and plays this object's PlayScript, but only while the "Credits"
 * Animator is enabled and the first child of "ModalUI" is either tagged "confirmScreen" or tagged
 * "saveLoadScreen" with "SaveTitle" at local x scale exactly 0. Every object is looked up by name
 * on each call, and "ModalUI" and "SaveTitle" must exist once those checks are reached.
 */
using Naninovel;
using UnityEngine;

public class RemoveCredits : MonoBehaviour
{

    public void RemoveCreditsInTitleScreen()
    {
        if (GameObject.Find("Credits") != null)
        {
            if (GameObject.Find("Credits").GetComponent<Animator>().enabled == true)
            {

                // Only child 0 of ModalUI is inspected; the tags of later children play no part.
                if (GameObject.Find("ModalUI").transform.childCount > 0)
                {

                    if (GameObject.Find("ModalUI").transform.GetChild(0).gameObject.tag == "saveLoadScreen")
                    {
                        if (GameObject.Find("SaveTitle").GetComponent<RectTransform>().localScale.x == 0)
                        {
                            GameObject.Find("Credits").GetComponent<CreditsController>().DeactivateAnimator();
                            GetComponent<PlayScript>().Play();
                        }
                    }
                    else if (GameObject.Find("ModalUI").transform.GetChild(0).gameObject.tag == "confirmScreen")
                    {
                        GameObject.Find("Credits").GetComponent<CreditsController>().DeactivateAnimator();
                        GetComponent<PlayScript>().Play();
                    }



                }//fin del child count

            }//fin del credits animator en true


        }//fin del credits

    }//fin de la funcion

}
