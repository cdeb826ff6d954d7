/*
 * Records whether the Settings or save/load screen was opened from the title or the game, by
 * writing "title" or "game" into the SetFocusObject on the matching return button.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Naninovel.UI;
using Naninovel;
using TMPro;

public class SetSettingsFromVariable : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }


    public void SetVariableSettingsFrom(string str)
    {
        // Other strings are ignored. ReturnButtonSettings must be active when this is called,
        // since Find skips inactive objects.
        if(str == "title")
        {
            GameObject.Find("ReturnButtonSettings").GetComponent<SetFocusObject>().settingsFrom = "title";
        }
        else if(str == "game")
        {
            GameObject.Find("ReturnButtonSettings").GetComponent<SetFocusObject>().settingsFrom = "game";
        }

    }
    public void SetVariableSLFrom(string str)
    {
        if(str == "title")
        {
            GameObject.Find("ReturnButtonSL").GetComponent<SetFocusObject>().SLFrom = "title";
        }
        else if(str == "game")
        {
            GameObject.Find("ReturnButtonSL").GetComponent<SetFocusObject>().SLFrom = "game";
        }
    }
}
