/*
 * When this object's CanvasGroup is fully transparent, CheckVisibility turns off the Selectable on
 * each object carrying the tag that matches this object's name, so a hidden menu's buttons cannot
 * be clicked or navigated to.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlUIInput : MonoBehaviour {
    GameObject[] gos;
    bool control = true;

    // Start is called before the first frame update
    void Start () {
    }

    // Update is called once per frame
    void Update () {
    }

    private void CheckVisibility () {
            // Only an alpha of exactly zero counts as hidden, so a screen partway through a fade
            // keeps its buttons interactive; any object name other than the three below changes
            // nothing.
            if (GetComponent<CanvasGroup>().alpha == 0) {
                if (this.gameObject.name == "TitleUI_pp") {
                    gos = GameObject.FindGameObjectsWithTag("titleScreen");

                    foreach (GameObject go in gos) {
                        go.GetComponent<Selectable>().interactable = false;
                    }
                } else if (this.gameObject.name == "SaveLoadUI_pp2") {
                    gos = GameObject.FindGameObjectsWithTag("saveLoad");

                    foreach (GameObject go in gos) {
                        go.GetComponent<Selectable>().interactable = false;
                    }
                } else if (this.gameObject.name == "PauseUI_pp") {
                    gos = GameObject.FindGameObjectsWithTag("pause");

                    foreach (GameObject go in gos) {
                        go.GetComponent<Selectable>().interactable = false;
                    }
                }
            }
    }
}
