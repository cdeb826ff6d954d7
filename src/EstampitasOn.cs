using Naninovel;
using UnityEngine;

/// <summary>
/// Shows or hides the first child every frame from the story variable estampitasOn; the object
/// needs at least one child.
/// </summary>
public class EstampitasOn : MonoBehaviour
{
    public string estampitasOn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateEstampitas();
    }

    private void ActivateEstampitas()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        estampitasOn = variableManager.GetVariableValue("estampitasOn");




        // Only the exact string "True" shows the child; "true" or any other value hides it.
        if (estampitasOn == "True") { transform.GetChild(0).gameObject.SetActive(true); } else { transform.GetChild(0).gameObject.SetActive(false); }
    }
}
