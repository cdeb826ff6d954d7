/*
 * Every frame, reads the Naninovel custom variable stealthOn and shows or hides this object's
 * first child to match it.
 */
using UnityEngine;
using Naninovel;

public class StealthOn : MonoBehaviour
{
    public string stealthOn;

    void Start()
    {
        
    }

    void Update()
    {
        ActivateStealth();
    }


    void ActivateStealth()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>(); if (customVariableManager == null) return;
        stealthOn = customVariableManager.GetVariableValue("stealthOn");
        // The test is an exact, case-sensitive match on "True". Any other value hides the child.
        if (stealthOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
