using UnityEngine;

using Naninovel;

/// <summary>
/// Shows or hides the first child from the "librosOn" story variable.
/// </summary>
public class LibrosOn : MonoBehaviour
{
    public string librosOn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateLibros();
    }

    void ActivateLibros()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>(); if (variableManager == null) return;
        librosOn = variableManager.GetVariableValue("librosOn");

        // Checked every frame; any text other than "True" hides the child.
        if (librosOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
