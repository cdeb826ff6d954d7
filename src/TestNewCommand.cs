/*
 * Naninovel script command hello: writes a fixed string into the custom variable Name through the
 * variable manager and completes at once.
 */
using UnityEngine;
using Naninovel;
using Naninovel.Variables;

[CommandAlias("hello")]

public class TestNewCommand : Command
{


    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        string variableValue = customVariableManager.GetVariableValue("Name");
        variableValue = "Jordan";
        customVariableManager.SetVariableValue("Name", variableValue);
        return UniTask.CompletedTask;
    }

}
