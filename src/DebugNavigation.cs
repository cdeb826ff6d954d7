using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Logs the UI object that is currently selected on every frame, to help trace gamepad navigation.
/// </summary>
public class DebugNavigation : MonoBehaviour
{
    EventSystem m_EventSystem;

    // Start is called before the first frame update
    void Start()
    {
        // The EventSystem is captured once in Start. If a different EventSystem becomes current
        // later, this log still reads the original one.
        m_EventSystem = EventSystem.current;
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Current selected GameObject : " + m_EventSystem.currentSelectedGameObject);
    }
}
