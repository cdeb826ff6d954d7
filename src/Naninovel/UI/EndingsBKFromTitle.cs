/*
 * Title-menu button that hides the title menu, resets engine state and then plays one of two
 * ending scripts. The reset keeps the services named in excludeFromReset. The script is chosen by
 * the button's GameObject name. Services are resolved in Awake.
 */
using Naninovel;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace Naninovel.UI
{
    public class EndingsBKFromTitle : ScriptableButton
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
            titleScriptName = scriptManager.Configuration.TitleScript;
            // OnButtonClick calls Hide on this, so the button must sit under a TitleMenu.
            titleMenu = GetComponentInParent<TitleMenu>();

            scriptPlayer = Engine.GetService<IScriptPlayer>();
            stateManager = Engine.GetService<IStateManager>();
        }

        protected override async void OnButtonClick()
        {
            titleMenu.Hide();

            // Only the exact name "End1EnabledButton" plays BK_ENDING1PRE. Every other name plays
            // BK_ENDING2PRE.
            if (gameObject.name == "End1EnabledButton")
            {
                // The play call is handed to the reset as a callback. Forget drops the returned
                // task, so the click handler does not wait for either step.
                stateManager.ResetStateAsync(excludeFromReset, () => scriptPlayer.PreloadAndPlayAsync("BK_ENDING1PRE")).Forget();
            }
            else
            {
                stateManager.ResetStateAsync(excludeFromReset, () => scriptPlayer.PreloadAndPlayAsync("BK_ENDING2PRE")).Forget();
            }


        }

    }

}
