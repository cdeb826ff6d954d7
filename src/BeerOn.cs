using UnityEngine;
using Naninovel;

public class BeerOn : MonoBehaviour
{
    public string beerOn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateBeer();
    }

    void ActivateBeer()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();

        // Without the manager, this frame is skipped and the prop keeps its last state.
        if(variableManager == null) { return; }

        beerOn = variableManager.GetVariableValue("bk_beerOn");

        // Exact, case-sensitive match. Any other value hides the child.
        if(beerOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }

        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }



}
