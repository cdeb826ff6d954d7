using UnityEngine;
using Naninovel;

/// <summary>
/// Shows the first child only while the touretteOn story variable is exactly "True".
/// </summary>
public class TouretteActivator : MonoBehaviour
{
    public string touretteOn;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        ActivateTourette();
    }

    void ActivateTourette()
    {
        var customVar = Engine.GetService<ICustomVariableManager>();
        // Returns early until the engine service is available, leaving the child in its current
        // state.
        if (customVar == null)
        {
            return;
        }
        touretteOn = customVar.GetVariableValue("touretteOn");
        if(touretteOn == "True")
        {
            // Needs at least one child; GetChild(0) throws otherwise.
            transform.GetChild(0).gameObject.SetActive(true);

        } else {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
