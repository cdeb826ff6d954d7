using Naninovel;
using UnityEngine;

/// <summary>
/// Shows the first child only while the story variable "lockpickOn" is the string "True"; any other
/// value, including "true", hides it.
/// </summary>
public class LockpickOn : MonoBehaviour
{
    public string lockpickOn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateLockpick();
    }

    private void ActivateLockpick()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager is null) return;

        lockpickOn = variableManager.GetVariableValue("lockpickOn");

        if (lockpickOn == "True"){
            // Needs at least one child, since GetChild(0) throws otherwise.
            transform.GetChild(0).gameObject.SetActive(true);
        }else{
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
