/*
 * Each frame shows all direct children of this object when the Naninovel variable "bk_dartsOn"
 * reads exactly "True", and hides them otherwise.
 */
using Naninovel;
using UnityEngine;

public class DartsActivator : MonoBehaviour
{
    public string bk_dartsOn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CheckDarts();
    }

    public void CheckDarts ()
    {
        if (Engine.GetService<ICustomVariableManager>() == null) { return; }
        bk_dartsOn = Engine.GetService<ICustomVariableManager>().GetVariableValue("bk_dartsOn");

        // The comparison is case-sensitive, so "true" hides the darts just as "False" does.
        if (bk_dartsOn == "True") {
            ActivateDarts();
        } else {
            DeactivateDarts();
        }
    }

    public void ActivateDarts ()
    {
        foreach (Transform child in transform) {
            child.gameObject.SetActive(true);
        }
    }

    public void DeactivateDarts ()
    {
        foreach (Transform child in transform) {
            child.gameObject.SetActive(false);
        }
    }
}
