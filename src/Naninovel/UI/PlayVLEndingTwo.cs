/*
 * A title-menu button for the VL_ENDING2 script. A click resets the engine state, keeping any
 * services named in excludeFromReset, and passes the reset one task that asks the script player to
 * preload and play VL_ENDING2. Awake caches the script player and the state manager that the click
 * handler uses.
 */
using Naninovel;
using System;
using System.Linq;
using UnityEngine.SceneManagement;

namespace Naninovel.UI
{
    /// <summary>
    /// Resets game state and plays VL_ENDING2. Unlike the BK endings button, it does not hide the
    /// title menu.
    /// </summary>
    public class PlayVLEndingTwo : ScriptableButton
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
            // Forget drops the returned task, so the click handler returns at once and does not
            // wait for the reset or the play request.
            stateManager.ResetStateAsync(excludeFromReset, () => scriptPlayer.PreloadAndPlayAsync("VL_ENDING2")).Forget();

        }
    }
}
