/*
 * Closes an open dropdown list when certain screens come to the top of ModalUI. Start waits 0.2
 * seconds, then caches ModalUI and enables the per-frame check. The check fires while ModalUI's
 * first child is named TMProDialogue_pp3 or TitleUI_pp2 and this object has more than three
 * children. It then clicks the last child of the fourth ancestor at most once per second, and
 * destroys child 3 on every frame the condition holds. SetCorrectStarFromSettings separately
 * refreshes the star on CgGalleryLabel after 0.2 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;

public class CloseDropdownWhenCancel : MonoBehaviour
{

    GameObject go;
    bool control;
    bool control2 = true;

    void Start()
    {
        StartCoroutine(AssignModalUI());
    }



    void Update()
    {

        if (control) CheckIfDropDownShouldBeClosed();

    }

    IEnumerator AssignModalUI()
    {

        yield return new WaitForSeconds(0.2f);

        if(GameObject.Find("ModalUI") != null)
        {

            go = GameObject.Find("ModalUI");
            // The check stays off for good if ModalUI was not found after the first wait.
            control = true;

        }

    }

    void CheckIfDropDownShouldBeClosed()
    {

        if(go.transform.childCount > 0)
        {

            if (go.transform.GetChild(0).gameObject.name == "TMProDialogue_pp3" || go.transform.GetChild(0).gameObject.name == "TitleUI_pp2")
            {

                // Child 3 is the object beyond the first three children and is the one destroyed
                // below.
                if (transform.childCount > 3)
                {

                    if (control2)
                    {


                        transform.parent.parent.parent.parent.GetChild(transform.parent.parent.parent.parent.childCount - 1).GetComponent<Button>().onClick.Invoke();
                        control2 = false;
                        // control2 blocks a repeat click for one second, while the destroy below
                        // can still run every frame.
                        StartCoroutine(ResetBoolControl());


                    }


                    Destroy(transform.GetChild(3).gameObject);

                }



            }

        }



    }

    IEnumerator ResetBoolControl()
    {

        yield return new WaitForSeconds(1);

        control2 = true;


    }

    public void SetCorrectStarFromSettings()
    {

        StartCoroutine(SetCorrectStarFromSettingsDelayed());

    }


    IEnumerator SetCorrectStarFromSettingsDelayed()
    {

        yield return new WaitForSeconds(0.2f);

        // Skipped quietly when CgGalleryLabel is absent after the delay.
        if(GameObject.Find("CgGalleryLabel") != null)
        {

            GameObject.Find("CgGalleryLabel").GetComponent<StarIndicatorAccordingLanguage>().SetCorrectStar();

        }


    }





}
