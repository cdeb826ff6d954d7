/*
 * Clicks this object's own Button when some object other than the assigned menu sits first under
 * "ModalUI" while the menu's CanvasGroup alpha is exactly 1. The menu arrives through AssignMenu.
 * AssignReferences waits one second and then reads the menu's CanvasGroup, so AssignMenu must have
 * run by then. Checks in Update begin only after ModalUI is found.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class RemoveFromModalUI : MonoBehaviour
{
    GameObject Modal;
    CanvasGroup CG;
    GameObject Menu;

    bool control;

    void Start()
    {
        StartCoroutine(AssignReferences());   

    }

    void Update()
    {
        if (control)
        {
            ClosePauseMenuIfNeeded();
        }
    }

    void ClosePauseMenuIfNeeded()
    {
        if(Modal.transform.childCount > 0)
        {
            // The alpha must equal 1 exactly, so a menu partway through a fade is not closed.
            if (Modal.transform.GetChild(0).name != Menu.name && CG.alpha == 1)
            {
                GetComponent<Button>().onClick.Invoke();
            }
        }    

    }

   IEnumerator AssignReferences()
    {
        yield return new WaitForSeconds(1f);
       if(GameObject.Find("ModalUI") != null)
        {
            Modal = GameObject.Find("ModalUI");
            control = true;
        }
       
        CG = Menu.GetComponent<CanvasGroup>();
        


    }

    public void AssignMenu(GameObject go)
    {
        Menu = go;
    }


}
