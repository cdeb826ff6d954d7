using Naninovel;
using UnityEngine;

/// <summary>
/// Shows the first child only while the Naninovel variable "dannyCuadrosOn" is exactly the text
/// "True".
/// </summary>
public class CuadrosBarOn : MonoBehaviour
{
    public string dannyCuadrosOn;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateCuadros();
    }

    void ActivateCuadros ()
    {
        if (Engine.GetService<ICustomVariableManager>() == null) { return; }
        dannyCuadrosOn = Engine.GetService<ICustomVariableManager>().GetVariableValue("dannyCuadrosOn");

        // The comparison is ordinal and case-sensitive, so "true" in lower case hides the child.
        if (dannyCuadrosOn == "True") {
            transform.GetChild(0).gameObject.SetActive(true);
        } else {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
