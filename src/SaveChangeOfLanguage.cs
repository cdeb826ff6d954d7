/*
 * When this object starts, asks the Naninovel state manager to save settings, without awaiting the
 * returned task.
 */
using Naninovel;

using UnityEngine;

public class SaveChangeOfLanguage : MonoBehaviour
{
    IStateManager settingsManager;

    private void Start()
    {

        settingsManager = Engine.GetService<IStateManager>();
        settingsManager.SaveSettingsAsync();

       
    }

}
