/*
 * Moves gamepad focus onto the first choice button when the right stick is used. On each stick
 * action, FocusFirstChoice checks that go's first child is a button list. It clears the selection
 * if that selection sits on one of the named menu, pause or confirm buttons. If nothing is then
 * selected, DelayedSelection picks the deepest first descendant of go after 0.1 s.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;

public class FocusChoiceController : MonoBehaviour
{
    EventSystem m_EventSystem;
    public GameObject go;
    InputAction focusAction;
    void Start()
    {
        m_EventSystem = EventSystem.current;
        // The action is created here and disabled when this component is destroyed.
        focusAction = new InputAction();
        // The action fires on stick movement, not on a button, so any push of the right stick can
        // pull focus to the choices.
        focusAction.AddBinding("<Gamepad>/rightStick");
        focusAction.performed += ctx => {
            FocusFirstChoice();
        };
        focusAction.Enable();
    }
    void OnDestroy() {
        focusAction?.Disable();
    }
    void FocusFirstChoice() {
        if (go != null && go.transform.childCount > 0) {
            // Acts only when the first child of go is named ButtonList_pp or ButtonList; any other
            // child leaves focus alone.
            if (go.transform.GetChild(0).gameObject.name == "ButtonList_pp" || go.transform.GetChild(0).gameObject.name == "ButtonList") {
                if (m_EventSystem.currentSelectedGameObject != null) {
                    // Focus on one of these named buttons is cleared so that the null check below
                    // treats it as unfocused.
                    if (m_EventSystem.currentSelectedGameObject.gameObject.name == "NewGameButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "ContinueButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SettingsButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "CGGalleryButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SolitaireEnabledButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SolitaireDisabledButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SkipButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "AutoButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "LogButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "MenuButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "ContinuePlayButton_Pause" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SaveButton_Pause" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "LoadButton_Pause" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SettingsButton_Pause" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "TitleButton_Pause" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "ConfirmScreenConfirmButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "ConfirmScreenCancelButton") {
                        m_EventSystem.SetSelectedGameObject(null, new BaseEventData(m_EventSystem));
                    }
                }
                // Also runs when focus was already null; a selection on any object not named
                // above, such as a choice button, is kept.
                if (m_EventSystem.currentSelectedGameObject == null) {

                    StartCoroutine(DelayedSelection());
                }
            }
        }
    }
    /// <summary>
    /// Older variant of FocusFirstChoice that searches ModalUI by name and logs each step.
    /// </summary>
    void Focus() {
        Debug.Log("0");
        if (GameObject.Find("ButtonList_pp") != null) {
            Debug.Log("1");
            // Only acts when the list found by name sits directly under an object named ModalUI.
            if (GameObject.Find("ButtonList_pp").transform.parent.name == "ModalUI") {
                Debug.Log("2");
                if (m_EventSystem.currentSelectedGameObject != null) {
                    Debug.Log("3");
                    if (m_EventSystem.currentSelectedGameObject.gameObject.name == "NewGameButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "ContinueButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SettingsButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "CGGalleryButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SolitaireEnabledButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SolitaireDisabledButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "SkipButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "AutoButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "LogButton" ||
                        m_EventSystem.currentSelectedGameObject.gameObject.name == "MenuButton") {
                        m_EventSystem.SetSelectedGameObject(null, new BaseEventData(m_EventSystem));
                    }
                }
                if (m_EventSystem.currentSelectedGameObject == null) {
                    Debug.Log("4");
                    if (GameObject.Find("ButtonList_pp").transform.childCount > 0) {
                        Debug.Log("5");
                        // Requires two levels of first children, one fewer than DelayedSelection
                        // checks before selecting.
                        if (GameObject.Find("ButtonList_pp").transform.GetChild(0).childCount > 0) {
                            StartCoroutine(DelayedSelection());
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The 0.1 s delay allows the list buttons to be built first. Nothing is selected while go
    /// has fewer than three levels of first children.
    /// </summary>
    IEnumerator DelayedSelection() {
        yield return new WaitForSeconds(.1f);
        if (go.transform.childCount > 0 && go.transform.GetChild(0).childCount > 0 && go.transform.GetChild(0).GetChild(0).childCount > 0) {
            m_EventSystem.SetSelectedGameObject(go.transform.GetChild(0).GetChild(0).GetChild(0).gameObject);
        }
    }
}
