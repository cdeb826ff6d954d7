/*
 * Spawns a copy of the ControlPanel prefab at the origin on the down arrow and destroys it on the
 * up arrow, finding it by its clone name. control allows one spawn until a destroy succeeds.
 * control2 stays true once the first spawn sets it, so each later up press destroys one clone that
 * is found.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ControlPanelManager : MonoBehaviour
{

    public GameObject ControlPanel;

    bool control = true;
    bool control2;


    void Start()
    {



    }

    void Update()
    {

        if (Input.GetKeyDown("down"))
        {
            if (control == true)
            {

                // Renames the prefab asset first, so the instance is named ControlPanelCont(Clone),
                // which the lookup below relies on.
                ControlPanel.name = "ControlPanelCont";
                Instantiate(ControlPanel, new Vector3(0, 0, 0), Quaternion.identity);

                control = false;
                control2 = true;

            }



        }

        if (Input.GetKeyDown("up"))
        {
            if (control2 == true)
            {

                if (GameObject.Find("ControlPanelCont(Clone)") != null)
                {

                    Destroy(GameObject.Find("ControlPanelCont(Clone)"));
                    control = true;

                }



            }

        }




    }





}
