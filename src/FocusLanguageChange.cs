/*
 * Every frame, while this object's parent is named ModalUI, moves focus to go whenever the
 * selected object is a cloned choice button or the log button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FocusLanguageChange : MonoBehaviour
{
    // Start is called before the first frame update
    EventSystem m_EventSystem;
    public GameObject go;
    void Start()
    {
        m_EventSystem = EventSystem.current;
    }

    // Update is called once per frame
    void Update()
    {
        Focus();
    }
    void Focus() {
        // Reads the parent each frame, so moving this object under another parent stops the
        // redirect.
        if (gameObject.transform.parent.name == "ModalUI") {
            if (m_EventSystem.currentSelectedGameObject != null) {
                if (m_EventSystem.currentSelectedGameObject.name == "ChoiceHandlerButton_pp(Clone)" ||
                    m_EventSystem.currentSelectedGameObject.name == "LogButton") {
                    m_EventSystem.SetSelectedGameObject(go, new BaseEventData(m_EventSystem));
                }
            }
        }
    }
}
