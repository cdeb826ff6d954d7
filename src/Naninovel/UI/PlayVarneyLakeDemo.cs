/*
 * Button that resets engine state and starts the VL_DEMO script through the reset's callback. It
 * then sets two global custom variables: one flags the demo and the other sets the code to "vl".
 */
using Naninovel;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace Naninovel.UI
{
    public class PlayVarneyLakeDemo : ScriptableButton
    {
        [UnityEngine.Tooltip("Services to exclude from state reset when starting a new game.")]
        [UnityEngine.SerializeField] private string[] excludeFromReset = Array.Empty<string>();

        private const string titleLabel = "OnNewGame";
        private string startScriptName;
        private string titleScriptName;
        private TitleMenu titleMenu;
        private IScriptPlayer scriptPlayer;
        private IStateManager stateManager;
        private IScriptManager scriptManager;

        protected override void Awake()
        {
            base.Awake();

            scriptManager = Engine.GetService<IScriptManager>();
            startScriptName = scriptManager.StartGameScriptName;

            scriptPlayer = Engine.GetService<IScriptPlayer>();
            stateManager = Engine.GetService<IStateManager>();
        }

        protected override async void OnButtonClick()
        {
            stateManager.ResetStateAsync(excludeFromReset, () => scriptPlayer.PreloadAndPlayAsync("VL_DEMO")).Forget();

            // The reset is not awaited, so these assignments run without waiting for the reset or
            // the script to finish.
            ICustomVariableManager manager = Engine.GetService<ICustomVariableManager>();
            // If no variable manager service is registered, the reset still proceeds but neither
            // variable is written.
            if (manager == null) return;

            manager.SetVariableValue("G_ppDemo", "True");
            manager.SetVariableValue("G_tellaRio", "vl");
        }
    }
}
