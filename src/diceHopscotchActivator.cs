using UnityEngine;
using Naninovel;
/// <summary>
/// Shows the first child while the story variable "diceHopscotchOn" reads "True", otherwise hides
/// it.
/// </summary>
public class DiceHopscotchActivator : MonoBehaviour
{
    public string diceHopscotchOn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ActivateDiceHopscotch();
    }

    void ActivateDiceHopscotch()
    {
        // Checked every frame; until the Naninovel service exists nothing changes.
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;
        diceHopscotchOn = varManager.GetVariableValue("diceHopscotchOn");
        // Exact, case-sensitive comparison; "true" or an unset variable hides the child.
        if (diceHopscotchOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        } else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
