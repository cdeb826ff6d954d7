/*
 * Sets or clears the EventSystem's selected UI object on request. settingsFrom and SLFrom record
 * where the Settings and save/load screens were opened from, as written by
 * SetSettingsFromVariable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class SetFocusObject : MonoBehaviour
{
    public string settingsFrom = "";
    public string SLFrom = "";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SelectFocusObject(string toFocus)
    {
        // If no active object has that name, Find returns null and the current selection is
        // cleared.
        GameObject toFOC = GameObject.Find(toFocus);

        EventSystem es = EventSystem.current;
        es.SetSelectedGameObject(toFOC, new BaseEventData(es));
    }


    public void SelectFocusObjectSettings()
    {
        StartCoroutine(SettingsReturnNull());
    }

    public void SelectFocusObjectSaveLoad()
    {
        EventSystem es = EventSystem.current;
        es.SetSelectedGameObject(null, new BaseEventData(es));
    }

    public void NoFocusObject()
    {
        EventSystem es = EventSystem.current;
        es.SetSelectedGameObject(null, new BaseEventData(es));
    }

    IEnumerator SettingsReturnNull()
    {
        // Waits 0.1 seconds of scaled time before clearing the selection.
        yield return new WaitForSeconds(0.1f);
        EventSystem es = EventSystem.current;
        es.SetSelectedGameObject(null, new BaseEventData(es));
    }
} 
