/*
 * Every frame, reads the Naninovel custom variable bk_suspicionOn. If it equals "True", all direct
 * children of this object are activated; any other value deactivates them.
 */
using UnityEngine;
using Naninovel;

public class SuspicionActivator : MonoBehaviour
{
    public string bk_suspicionOn;

    
    void Start()
    {
        
    }

    
    void Update()
    {
        CheckSuspicion();
    }

    public void CheckSuspicion()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>(); if (customVariableManager == null) return;
        bk_suspicionOn = customVariableManager.GetVariableValue("bk_suspicionOn");
        if (bk_suspicionOn == "True")
        {
            ActivateSuspicion();
        }
        else
        {
            DeactivateSuspicion();
        }
    }

    public void ActivateSuspicion()
    {
        // Looping over a Transform visits only its direct children, so deeper descendants keep
        // their own active flag and are hidden only through their parent.
        foreach(Transform c in transform)
        {
            c.gameObject.SetActive(true);
        }
    }

    public void DeactivateSuspicion()
    {
        foreach (Transform c in transform)
        {
            c.gameObject.SetActive(false);
        }
    }
}
