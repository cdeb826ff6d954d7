/*
 * Every frame shows or hides the Image on each object tagged inputIndicator, according to the
 * Naninovel variable inputIndicator.
 */
using UnityEngine;
using Naninovel;
using UnityEngine.UI;

public class SetInputIndicator : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        SetCorrespondantInputIndicator();
    }
    
    void SetCorrespondantInputIndicator()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }
        string indicatorSwitch  = customVariableManager.GetVariableValue("inputIndicator");

        // Only "1" and "0" have an effect; any other value leaves the images as they are. Every
        // tagged object needs an Image component.
        if(indicatorSwitch == "1")
        {
            foreach(GameObject go in GameObject.FindGameObjectsWithTag("inputIndicator"))
            {
                go.GetComponent<Image>().enabled = true;
            }

        }
        else if (indicatorSwitch == "0")
        {
            foreach(GameObject go in GameObject.FindGameObjectsWithTag("inputIndicator"))
            {
                go.GetComponent<Image>().enabled = false;
            }
        }
    }
}
