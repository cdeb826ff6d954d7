/*
 * Looks up the EventSystem on the scene object named InputManager once at start, then logs the
 * name of its currently selected object every frame whenever a selection exists.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DebugSelectablesUI : MonoBehaviour
{
    private EventSystem current;
    private GameObject go;
    void Start()
    {
        go = GameObject.Find("InputManager");
        current = go.GetComponent<EventSystem>();
    }

    void Update()
    {
        CurrentSelectedObject();
    }

    private void CurrentSelectedObject()
    {
        if (current.currentSelectedGameObject != null)
        {
            Debug.Log(current.currentSelectedGameObject.name);
        }
    }
}
