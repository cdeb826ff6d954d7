/*
 * Drives a credits roll and the hidden button that exits it. Once the Animator is enabled, a
 * one-second delay sets its "pass" flag. ActivateExitCredits then shows the exit button and makes
 * Update keep it selected, and DeactivateAnimator undoes all of this, putting the panel back at
 * the local position Start stored in x, y and z. control gates the delayed start, and control2
 * gates the per-frame selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Naninovel;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CreditsController : MonoBehaviour
{
    public GameObject go;
    bool control = true;
    bool control2;
    Animator anim;
    GameObject ModalUI;
    RectTransform rect;
    float x;
    float y;
    float z;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        x = GetComponent<RectTransform>().localPosition.x;
        y = GetComponent<RectTransform>().localPosition.y;
        z = GetComponent<RectTransform>().localPosition.z;
        ModalUI = GameObject.Find("ModalUI");
    }

    // Update is called once per frame
    void Update()
    {
        ActivateCoroutine();

        if (control2) {
            SelectInvisibleButton();
            SaveLoadNoInvisibleButton();
        }
    }

    void ActivateCoroutine ()
    {
        // control lets the coroutine start once per enable and stays false until
        // DeactivateAnimator resets it, so an Animator left enabled does not restart the delay
        // every frame.
        if (GetComponent<Animator>().enabled && control) {
            control = false;
            StartCoroutine(ActivateRoll());
        }
    }

    IEnumerator ActivateRoll ()
    {
        yield return new WaitForSeconds(1f);

        GetComponent<Animator>().SetBool("pass", true);
    }

    public void DeactivateAnimator ()
    {
        anim.SetBool("pass", false);
        anim.enabled = false;
        control = true;
        GetComponent<RectTransform>().localPosition = new Vector3(x, y, z);
        go.GetComponent<Image>().enabled = false;
        go.GetComponent<Button>().interactable = false;

        // Fades out whatever screen is at the front of ModalUI, if any, by setting its alpha to
        // zero.
        if (ModalUI.transform.childCount > 0) {
            ModalUI.transform.GetChild(0).GetComponent<CanvasGroup>().alpha = 0;
        }

        control2 = false;

        EventSystem ev = EventSystem.current;
        ev.SetSelectedGameObject(null, new BaseEventData(ev));
    }

    public void PostCredits ()
    {
        GetComponent<PlayScript>().Play();
    }
    
    public void ActivateExitCredits ()
    {
        control2 = true;
        go.GetComponent<Image>().enabled = true;
        go.GetComponent<Button>().interactable = true;
    }

    void SelectInvisibleButton ()
    {
        EventSystem ev = EventSystem.current;
        if (ModalUI.transform.childCount == 0 && anim.enabled) {
            ev.SetSelectedGameObject(go, new BaseEventData(ev));
        }
    }

    void SaveLoadNoInvisibleButton ()
    {
        // A front screen tagged saveLoadScreen disables the exit button so it cannot be pressed
        // through that menu; any other front screen, or none while the animation runs, enables it
        // again.
        if (ModalUI.transform.childCount > 0) {
            if (ModalUI.transform.GetChild(0).gameObject.tag == "saveLoadScreen") {
                go.GetComponent<Button>().interactable = false;
            } else {
                go.GetComponent<Button>().interactable = true;
            }
        } else if (anim.enabled) {
            go.GetComponent<Button>().interactable = true;
        }
    }
}
