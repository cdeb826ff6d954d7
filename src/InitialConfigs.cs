/*
 * Waits 0.2 seconds after start, then finds the LanguageDropdown object and, for a saved index of
 * zero or more, writes it into the dropdown and saves settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Naninovel;

public class InitialConfigs : MonoBehaviour
{
    IStateManager settingsManager;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CheckLanguage());      
    }

    IEnumerator CheckLanguage()
    {
        yield return new WaitForSeconds(0.2f);
        var dropdown = GameObject.Find("LanguageDropdown");
        var languageSavedSetting = -1;
        // A negative index leaves the dropdown and the saved settings untouched.
        if (languageSavedSetting >= 0) 
        {
            dropdown.GetComponent<Dropdown>().value = languageSavedSetting;
            settingsManager = Engine.GetService<IStateManager>();
            settingsManager.SaveSettingsAsync();
        }     
    }
}
