using UnityEngine;
using Naninovel;

public class ExorcismoOn : MonoBehaviour
{
    public string exorcismoOn;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The flag is polled every frame, so the mini-game follows story changes without an event.
        ActivateExorcismo();
    }

    void ActivateExorcismo()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager is null) return;

        exorcismoOn = customVariableManager.GetVariableValue("exorcismoOn");
        // The comparison is case-sensitive against "True", and any other value hides the first
        // child.
        if (exorcismoOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
