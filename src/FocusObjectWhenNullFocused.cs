using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Every frame, under ModalUI, this restores focus to go whenever nothing is selected, so a gamepad
/// never loses focus.
/// </summary>
public class FocusObjectWhenNullFocused : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject go;
    EventSystem m_EventSystem;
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
        if (gameObject.transform.parent.name == "ModalUI") {
            if (m_EventSystem.currentSelectedGameObject == null) {
                m_EventSystem.SetSelectedGameObject(go, new BaseEventData(m_EventSystem));
            } 
        }
    }
}
