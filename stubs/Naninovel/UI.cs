// Stand-in for Naninovel's UI layer (Naninovel.UI) and its PlayScript component. Not the real engine:
// the UIs hold whether they are shown; ScriptableButton listens to its Button while enabled; PlayScript
// plays its script text line by line, or asks the script player for its script by name.
using UnityEngine;
using UnityEngine.UI;

namespace Naninovel.UI
{
    public interface IManagedUI
    {
        bool Visible { get; set; }
        void Show();
        void Hide();
    }

    public interface IBacklogUI : IManagedUI { }

    public enum SaveLoadUIPresentationMode { QuickLoad, Load, Save }

    public interface ISaveLoadUI : IManagedUI
    {
        SaveLoadUIPresentationMode PresentationMode { get; set; }
        SaveLoadUIPresentationMode GetLastLoadMode();
    }

    public class CustomUI : MonoBehaviour, IManagedUI
    {
        public bool Visible { get; set; } = true;
        public virtual void Show() => Visible = true;
        public virtual void Hide() => Visible = false;
    }

    public class TitleMenu : CustomUI { }

    /// <summary>The save/load menu: the mode it shows, and the mode of the slots used last.</summary>
    public class SaveLoadMenu : CustomUI, ISaveLoadUI
    {
        public SaveLoadUIPresentationMode PresentationMode { get; set; }

        /// <summary>Host hook: the mode whose slots the player used last.</summary>
        public SaveLoadUIPresentationMode LastLoadMode { get; set; } = SaveLoadUIPresentationMode.Load;

        public SaveLoadUIPresentationMode GetLastLoadMode() => LastLoadMode;
    }

    /// <summary>The backlog (log) panel.</summary>
    public class BacklogPanel : CustomUI, IBacklogUI { }

    public class ScriptableButton : MonoBehaviour
    {
        public Button UIComponent { get; private set; }

        protected virtual void Awake() => UIComponent = GetComponent<Button>();
        protected virtual void Start() { }
        protected virtual void OnEnable() => UIComponent?.onClick.AddListener(OnButtonClick);
        protected virtual void OnDisable() => UIComponent?.onClick.RemoveListener(OnButtonClick);
        protected virtual void OnButtonClick() { }
    }
}

namespace Naninovel
{
    public class CGGalleryGrid : MonoBehaviour
    {
        public int CurrentPage { get; private set; } = 1;
        public void SelectPage(int pageNumber) => CurrentPage = pageNumber;
    }

    public class PlayScript : MonoBehaviour
    {
        public string scriptName;
        public string scriptText;

        public void Play()
        {
            var player = Engine.GetService<IScriptPlayer>();
            if (player == null) return;
            if (!string.IsNullOrEmpty(scriptText) && player is ScriptPlayer textPlayer) textPlayer.PlayText(scriptText);
            else player.PreloadAndPlayAsync(scriptName);
        }
    }
}
