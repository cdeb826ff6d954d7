/*
 * Every frame, reads the story variable helicopterOn and shows the first two children of this
 * object only while it equals "True", hiding them for any other value.
 */
using UnityEngine;

using Naninovel;

public class HelicopterOn : MonoBehaviour
{
    public string helicopterOn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateHelicopter();
    }

    void ActivateHelicopter()
    {
        // With no variable manager the method returns and the children keep their current state.
        var variableManager = Engine.GetService<ICustomVariableManager>(); if (variableManager == null) return;
        helicopterOn = variableManager.GetVariableValue("helicopterOn");

        if (helicopterOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
        }
    }
}
