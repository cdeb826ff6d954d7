/*
 * Opens the Naninovel backlog UI when LogFromGameplay runs, using the UI manager cached in Awake.
 */
using Naninovel;
using Naninovel.UI;
using UnityEngine;

public class LogButtonFromGameplay : MonoBehaviour
{
    private IUIManager uiManager;

    private void Awake()
    {
        uiManager = Engine.GetService<IUIManager>();
    }

    public void LogFromGameplay()
    {
        var backlogUI = uiManager.GetUI<IBacklogUI>();
        if (backlogUI is null) return;

        backlogUI.Show();
    }
}
