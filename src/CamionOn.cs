using UnityEngine;
using Naninovel;

/// <summary>
/// Shows or hides this object's first child from the "camionOn" story variable, checked every
/// frame.
/// </summary>
public class CamionOn : MonoBehaviour
{
    public string camionOn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateCamion();
    }

    void ActivateCamion()
	{
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        camionOn = variableManager.GetVariableValue("camionOn");
        
        // The check is case-sensitive and matches only "True", so "true" or an unset variable
        // hides the scene. It needs at least one child, or GetChild throws.
        if(camionOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
