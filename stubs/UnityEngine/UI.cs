// Stand-in for Unity's uGUI (UnityEngine.UI). Not the real UI system: nothing is laid out or drawn;
// the components hold their state (sprites, colours, text, interactable, navigation links) and a
// Button's onClick runs its listeners when it is invoked.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => GetComponent<RectTransform>();
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite { get; set; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
    }

    public struct Navigation
    {
        public Selectable selectOnUp { get; set; }
        public Selectable selectOnDown { get; set; }
        public Selectable selectOnLeft { get; set; }
        public Selectable selectOnRight { get; set; }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color selectedColor { get; set; }
    }

    public struct SpriteState
    {
        public Sprite pressedSprite { get; set; }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Navigation navigation { get; set; }
        /// <summary>
        /// This starts as all-clear colours, while Unity starts a Selectable with
        /// ColorBlock.defaultColorBlock.
        /// </summary>
        public ColorBlock colors { get; set; }
        public SpriteState spriteState { get; set; }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        internal override void Reassign()
        {
            base.Reassign();
            onClick = new ButtonClickedEvent();
        }
    }

    public class Toggle : Selectable { }

    public class Dropdown : Selectable
    {
        public int value { get; set; }
    }

    public class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public class VerticalLayoutGroup : LayoutGroup { }
}
