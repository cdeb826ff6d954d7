/*
 * At start, points the FocusChoiceController on FocusChoice at ModalUI, but only when both objects
 * are present.
 */
using UnityEngine;

public class SetModalInFocusChoice : MonoBehaviour
{
    void Start()
    {
        if(GameObject.Find("ModalUI") != null && GameObject.Find("FocusChoice") != null)
        {
            GameObject.Find("FocusChoice").GetComponent<FocusChoiceController>().go = GameObject.Find("ModalUI");
        }
    }

    void Update()
    {
        
    }
}
