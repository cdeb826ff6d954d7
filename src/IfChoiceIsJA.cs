using System.Linq;
using UnityEngine;
using TMPro;

/// <summary>
/// Switches a choice's font to the Japanese asset when its text holds Japanese characters.
/// </summary>
public class IfChoiceIsJA : MonoBehaviour
{
    public bool isJapanese;

    public TMP_FontAsset japanese;

    bool check;

    // Start is called before the first frame update
    void Start()
    {
        // Checked once at start; text changed later is not rechecked.
        check = IsJapanese(GetComponent<TextMeshProUGUI>().text);
    }

    // Update is called once per frame
    void Update()
    {
        if(check == true)
        {
            GetComponent<TextMeshProUGUI>().font = japanese;
        }
    }

    public bool IsJapanese(string text)
    {
        // Kana (0x3040-0x30FF) or CJK ideographs (0x4E00-0x9FFF); other scripts such as Hangul
        // do not match.
        return text.Any(c => c >= 0x3040 && c <= 0x30FF || c >= 0x4E00 && c <= 0x9FFF);
    }
}
