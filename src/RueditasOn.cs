/*
 * Each frame it reads the Naninovel variable "rueditasOn" and shows child 0 only when the value is
 * exactly "True"; any other value, including "true", hides it. The object needs at least one
 * child.
 */
using Naninovel;

using UnityEngine;

public class RueditasOn : MonoBehaviour
{
    public string rueditasOn;


    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateRueditas();
    }

    void ActivateRueditas()
    {

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) return;
        rueditasOn = customVariableManager.GetVariableValue("rueditasOn");
        if(rueditasOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }

    }



}
