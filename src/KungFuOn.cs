using UnityEngine;

using Naninovel;


/// <summary>
/// Shows or hides the kung fu assets from the "kungfuOn" story variable.
/// </summary>
public class KungFuOn : MonoBehaviour
{
    public string kungfuOn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateKungFu();
    }

    void ActivateKungFu()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>(); if (variableManager == null) return;
        // Polled every frame; only the exact text "True" shows the child.
        kungfuOn = variableManager.GetVariableValue("kungfuOn");

        if (kungfuOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
          
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
