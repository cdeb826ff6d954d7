/*
 * Each frame, shows or hides this object's first child to follow the Naninovel variable
 * mountRushmoreOn. The child is visible only when the value is exactly True.
 */
using UnityEngine;

using Naninovel;

public class MountRushmoreActivator : MonoBehaviour
{
    public string mountRushmoreOn;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateMountRushmore();

    }

    private void ActivateMountRushmore()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        // Without the manager, the child keeps its current state.
        if (variableManager == null) return;
        mountRushmoreOn = variableManager.GetVariableValue("mountRushmoreOn");


        if (mountRushmoreOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
