// Stand-in for TextMeshPro (TMPro). Not the real library: a text component holds its text, font, size
// and colour; nothing is rendered.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_FontAsset : Object
    {
        public TMP_FontAsset(string name) { this.name = name; }
    }

    public class TMP_Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public TMP_FontAsset font { get; set; }
        public float fontSize { get; set; } = 36f;
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TextMeshPro : TMP_Text { }
}
