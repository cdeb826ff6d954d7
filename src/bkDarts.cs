/*
 * Naninovel script command bkDarts: forwards its DartCommand string to bkDartsCommand on the
 * bkDartsController object, if that object is found.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Variables;

[CommandAlias("bkDarts")]

public class bkDarts : Command
{
    public StringParameter DartCommand;

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {

        if(GameObject.Find("bkDartsController") != null){
            GameObject.Find("bkDartsController").GetComponent<bkDartsController>().bkDartsCommand(DartCommand);
        }



        return UniTask.CompletedTask;
    }

}
