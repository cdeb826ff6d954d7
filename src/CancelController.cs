/*
 * Turns a cancel request into a click on the return or close button of whichever screen sits first
 * under the ModalUI object. Cancel is the entry point: it runs CancelCurrent, then blocks further
 * calls for 0.2 seconds through the control flag and the CallOnce coroutine. CancelCurrent first
 * reads the tag of ModalUI's first child into the currentScreen code, then CancelCurrentScreen
 * maps that code to a button found by name and invokes its onClick listeners. The two steps share
 * only the currentScreen field, so they must run in that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class CancelController : MonoBehaviour
{

    /// <summary>
    /// Gate for Cancel. True means a cancel may run now; Cancel clears it and CallOnce sets it back
    /// after the delay.
    /// </summary>
    bool control = true;
    /// <summary>
    /// Screen code written by GetCurrentScreen and read by CancelCurrentScreen: 1 to 11 for the
    /// known tags, 100 when ModalUI has no child or the tag is unknown.
    /// </summary>
    int currentScreen;

    void Awake()
    {

    }

    void Update()
    {



    }

    /// <summary>
    /// Public entry for a cancel. Two calls 0.1 s apart run the cancel once, because the second
    /// call finds control false and does nothing.
    /// </summary>
    public void Cancel()
    {

        if (control)
        {

            CancelCurrent();

            // Cleared before the coroutine starts, so every call in the next 0.2 s is dropped.
            control = false;
            StartCoroutine(CallOnce());

        }

    }

    /// <summary>
    /// Reopens the gate after 0.2 seconds of scaled time. With Time.timeScale at zero the wait does
    /// not finish, so Cancel stays blocked until time runs again; deactivating the GameObject also
    /// stops the coroutine and leaves control false.
    /// </summary>
    IEnumerator CallOnce()
    {

        yield return new WaitForSeconds(0.2f);

        control = true;


    }


    /// <summary>
    /// Order matters: CancelCurrentScreen only reads currentScreen, so GetCurrentScreen must
    /// refresh it first, or the screen from the previous press would be used.
    /// </summary>
    void CancelCurrent()
    {

        GetCurrentScreen();

        CancelCurrentScreen();


    }

    void GetCurrentScreen()
    {

        // Only child index 0 of ModalUI is inspected, whatever else is stacked there. ModalUI must
        // exist and be active, because the result of Find is used here without a null check.
        if (GameObject.Find("ModalUI").transform.childCount > 0)
        {

            GameObject go = GameObject.Find("ModalUI").transform.GetChild(0).gameObject;
            // Tags are tested in a fixed chain and the first match wins; for example, a child
            // tagged pauseScreen gives 4.
            if (go.tag == "titleScreen")
            {

                // Code 1 has no branch in CancelCurrentScreen, so a cancel on the title screen
                // invokes nothing.
                currentScreen = 1;

            }
            else
            {
                if (go.tag == "settingsScreen")
                {

                    currentScreen = 2;

                }
                else
                {
                    if (go.tag == "logScreen")
                    {

                        currentScreen = 3;

                    }
                    else
                    {
                        if (go.tag == "pauseScreen")
                        {

                            currentScreen = 4;

                        }
                        else
                        {
                            if (go.tag == "confirmScreen")
                            {

                                currentScreen = 5;

                            }
                            else
                            {
                                if (go.tag == "saveLoadScreen")
                                {

                                    currentScreen = 6;

                                }
                                else
                                {
                                    if (go.tag == "galleryScreen")
                                    {

                                        currentScreen = 7;

                                    }
                                    else
                                    {
                                        if (go.tag == "upcomingScreen")
                                        {

                                            currentScreen = 8;

                                        }
                                        else
                                        {
                                            // The tag secretScenes maps to code 9, and that code
                                            // clicks ReturnButtonEndingGallery.
                                            if (go.tag == "secretScenes")
                                            {

                                                currentScreen = 9;

                                            }
                                            else
                                            {
                                                if (go.tag == "upcomingScreenVL")
                                                {

                                                    currentScreen = 10;

                                                }
                                                else
                                                {
                                                    if (go.tag == "upcomingScreenBK")
                                                    {

                                                        currentScreen = 11;

                                                    }
                                                    else
                                                    {
                                                        // Unknown tags fall to 100, which matches no branch
                                                        // in CancelCurrentScreen.
                                                        currentScreen = 100;
                                                    }
                                                }
                                            }

                                        }

                                    }

                                }

                            }

                        }

                    }

                }

            }

        }
        else
        {

            // With no screen on ModalUI, cancel is ignored.
            currentScreen = 100;

        }

    }

    /// <summary>
    /// Each code from 2 to 11 names one button, searched by name across the loaded scenes.
    /// onClick.Invoke runs the listeners directly, so the button's interactable state is not
    /// checked. When the named button is not found, nothing happens. Codes 1 and 100 match no
    /// branch.
    /// </summary>
    void CancelCurrentScreen()
	{

        if (currentScreen == 2)
        {

            if (GameObject.Find("ReturnButtonSettings") != null)
            {

                // GetComponent<Button> assumes the found object carries a Button.
                GameObject.Find("ReturnButtonSettings").GetComponent<Button>().onClick.Invoke();

            }

        }
        else
        {
            if (currentScreen == 3)
            {

                if (GameObject.Find("LogCloseButton") != null)
                {

                    GameObject.Find("LogCloseButton").GetComponent<Button>().onClick.Invoke();

                }

            }
            else
            {

                // The pause screen is cancelled through its continue-play button rather than a
                // return button, so a cancel resumes play.
                if (currentScreen == 4)
                {

                    if (GameObject.Find("ContinuePlayButton_Pause") != null)
                    {

                        GameObject.Find("ContinuePlayButton_Pause").GetComponent<Button>().onClick.Invoke();

                    }

                }
                else
                {
                    // On the confirm screen, a cancel always presses the cancel button and never
                    // the confirming action.
                    if (currentScreen == 5)
                    {

                        if (GameObject.Find("ConfirmScreenCancelButton") != null)
                        {

                            GameObject.Find("ConfirmScreenCancelButton").GetComponent<Button>().onClick.Invoke();

                        }

                    }
                    else
                    {
                        if (currentScreen == 6)
                        {

                            if (GameObject.Find("ReturnButtonSL") != null)
                            {

                                GameObject.Find("ReturnButtonSL").GetComponent<Button>().onClick.Invoke();

                            }

                        }
                        else
                        {
                            if (currentScreen == 7)
                            {

                                if (GameObject.Find("ReturnButtonGallery") != null)
                                {

                                    GameObject.Find("ReturnButtonGallery").GetComponent<Button>().onClick.Invoke();

                                }

                            }
                            else
                            {
                                if (currentScreen == 8)
                                {

                                    if (GameObject.Find("ReturnButtonUpcomingTitles") != null)
                                    {

                                        GameObject.Find("ReturnButtonUpcomingTitles").GetComponent<Button>().onClick.Invoke();

                                    }

                                }
                                else
                                {
                                    if (currentScreen == 9)
                                    {

                                        if (GameObject.Find("ReturnButtonEndingGallery") != null)
                                        {

                                            GameObject.Find("ReturnButtonEndingGallery").GetComponent<Button>().onClick.Invoke();

                                        }

                                    }
                                    else
                                    {
                                        if (currentScreen == 10)
                                        {

                                            if (GameObject.Find("ReturnButtonUpcomingTitlesVL") != null)
                                            {

                                                GameObject.Find("ReturnButtonUpcomingTitlesVL").GetComponent<Button>().onClick.Invoke();

                                            }

                                        }
                                        else
                                        {
                                            if (currentScreen == 11)
                                            {

                                                if (GameObject.Find("ReturnButtonUpcomingTitlesBK") != null)
                                                {

                                                    GameObject.Find("ReturnButtonUpcomingTitlesBK").GetComponent<Button>().onClick.Invoke();

                                                }

                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


	}


}
