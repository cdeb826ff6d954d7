/*
 * Naninovel script command stealthCommand: passes its stealth string to the StealthController on
 * the StealthAssets object, and does nothing if that object is absent.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Variables;

[CommandAlias("stealthCommand")]

public class StealthCommand : Command
{
    public StringParameter stealth;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {

        if(GameObject.Find("StealthAssets") != null){
            GameObject.Find("StealthAssets").GetComponent<StealthController>().StealthCommand(stealth);
        }

        

        return UniTask.CompletedTask;
    }

}
