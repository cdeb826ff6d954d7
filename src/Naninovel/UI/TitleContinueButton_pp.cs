/*
 * Continue button on the title screen that can be used only while at least one game save exists.
 * It checks once at Start and again on each save or delete event while enabled. Clicking it opens
 * the save/load UI in the mode last used for loading.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public class TitleContinueButton_pp : ScriptableButton
    {
        private IStateManager stateManager;
        private IUIManager uiManager;

        protected override void Awake()
        {
            base.Awake();

            stateManager = Engine.GetService<IStateManager>();
            uiManager = Engine.GetService<IUIManager>();
        }

        protected override void Start()
        {
            base.Start();

            // Start passes null because the handler ignores its argument.
            ControlInteractability(null);
        }

        /// <summary>
        /// Subscribed only while enabled; after the check at start, interactability changes only on
        /// save or delete events, not on enable itself.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();

            // These subscriptions are paired with removals in OnDisable, so no handler stays
            // attached to the slot manager while the button is disabled.
            stateManager.GameSlotManager.OnSaved += ControlInteractability;
            stateManager.GameSlotManager.OnDeleted += ControlInteractability;
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            stateManager.GameSlotManager.OnSaved -= ControlInteractability;
            stateManager.GameSlotManager.OnDeleted -= ControlInteractability;
        }

        protected override void OnButtonClick()
        {
            var saveLoadUI = uiManager.GetUI<ISaveLoadUI>();
            // Restores the last load mode before Show, so the UI opens in the same presentation
            // the player used before.
            var lastMode = saveLoadUI.GetLastLoadMode();
            saveLoadUI.PresentationMode = lastMode;
            saveLoadUI.Show();
        }

        /// <summary>
        /// The string parameter only matches the event signature and is not read.
        /// </summary>
        private void ControlInteractability(string str) { UIComponent.interactable = stateManager.AnyGameSaveExists; }
    }
}
