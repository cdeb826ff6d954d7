using UnityEngine;
using UnityEngine.UI;

namespace Naninovel.UI
{
    /// <summary>
    /// The control panel's Auto button: a click turns the script player's auto-play on or off, and
    /// the button's Image shows spriteLocked while auto-play is on, spriteNormal while it is off.
    /// ShoulderIconController sets both sprites per story.
    /// </summary>
    public class ControlPanelPlayButtonPP : ScriptableButton
    {
        public Sprite spriteNormal;
        public Sprite spriteLocked;

        private IScriptPlayer scriptPlayer;

        protected override void Awake()
        {
            base.Awake();

            scriptPlayer = Engine.GetService<IScriptPlayer>();
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            ShowAutoPlayState();
        }

        /// <summary>
        /// Runs after the frame's restyles, which set the Image to the story's normal icon.
        /// </summary>
        private void LateUpdate()
        {
            ShowAutoPlayState();
        }

        protected override void OnButtonClick()
        {
            scriptPlayer.SetAutoPlayEnabled(!scriptPlayer.AutoPlayActive);
            ShowAutoPlayState();
        }

        private void ShowAutoPlayState()
        {
            if (scriptPlayer != null)
                GetComponent<Image>().sprite = scriptPlayer.AutoPlayActive ? spriteLocked : spriteNormal;
        }
    }
}
