/*
 * ActivateMonique sets the Naninovel variable bk_moniqueTime to true, hides this sprite and plays
 * the InactiveBar animation state.
 */
using UnityEngine;
using Naninovel;

public class OficinaController : MonoBehaviour
{
    public void ActivateMonique()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        variableManager.SetVariableValue("bk_moniqueTime", "true");
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<Animator>().Play("InactiveBar");
    }
}
