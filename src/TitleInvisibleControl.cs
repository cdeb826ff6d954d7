using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Holds a helper that clears the current UI selection.
/// </summary>
public class TitleInvisibleControl : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void DeselectEverything()
    {
        EventSystem thisEventSystem = EventSystem.current;
        // Passing null leaves no selected object, so controller input selects nothing until
        // something is selected again.
        thisEventSystem.SetSelectedGameObject(null, new BaseEventData(thisEventSystem));
    }

}
