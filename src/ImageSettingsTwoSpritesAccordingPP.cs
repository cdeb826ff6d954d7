using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps the Image sprite by the given tellario key; unknown keys leave it as is.
/// </summary>
public class ImageSettingsTwoSpritesAccordingPP : MonoBehaviour
{
    public Sprite vl;
    public Sprite mm66;
    public Sprite bk;

    public void ChangeImage(string pp)
    {
        switch (pp)
        {
            case "vl":
                GetComponent<Image>().sprite = vl;
                break;
            case "mm66":
                GetComponent<Image>().sprite = mm66;
                break;
            case "bk":
                GetComponent<Image>().sprite = bk;
                break;
        }
    }  
}
