/*
 * Every frame, reads the Naninovel custom variable "matchstickOn" and shows go1, go2 and go3
 * together only while it equals "True", hiding all three otherwise. ActivateFosforos separately
 * enables the first child of this object.
 */
using Naninovel;
using UnityEngine;

public class FosforosActivator : MonoBehaviour
{
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public string matchstickOn;
    
    void Start()
    {
    }

    //Update is called once per frame
    void Update()
    {
        ActivateMatchstickVarneyLake();
    }

    public void ActivateFosforos()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }

    void ActivateMatchstickVarneyLake()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        // Without the service the frame is skipped, so the three objects keep whatever state they
        // last had.
        if (variableManager == null) return;
        matchstickOn = variableManager.GetVariableValue("matchstickOn");
        
        // The value is compared as a string, so "true" or "TRUE" hides the objects.
        if (matchstickOn == "True")
        {
            go1.SetActive(true);
            go2.SetActive(true);
            go3.SetActive(true);
        }
        else
        {
            go1.SetActive(false);
            go2.SetActive(false);
            go3.SetActive(false);
        }
    }
}
