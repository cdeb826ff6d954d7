/*
 * Shows or hides the first child every frame, following the Naninovel variable magneticKnightsOn.
 */
using Naninovel;
using UnityEngine;

public class MagneticKnightsActivator : MonoBehaviour
{
    public string magneticKnightsOn;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        ActivateMagneticKnights();
    }

    private void ActivateMagneticKnights()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        // Until the service is available, the child keeps its current state.
        if (variableManager is null) return;

        magneticKnightsOn = variableManager.GetVariableValue("magneticKnightsOn");

        // Only the exact string "True" activates the child; any other value deactivates it.
        if (magneticKnightsOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
