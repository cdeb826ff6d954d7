/*
 * Each frame, sets the normal colors of two toggles from whichever settings panel is showing: with
 * "TextPanelSettings" active the first toggle gets color and the second color2, and with
 * "SoundPanel" active the two colors are swapped.
 */
using Naninovel;
using Naninovel.UI;
using UnityEngine;
using UnityEngine.UI;

public class ButtonColorWhenSelected : MonoBehaviour
{
    public Color color;
    public Color color2;
    public Toggle buttonInit;
    public Toggle buttonInit2;

    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        CheckColorButton();
    }

    public void CheckColorButton()
    {
        // The SoundPanel branch runs only when TextPanelSettings is not found at all; finding the
        // text panel skips it even if the inner activeInHierarchy check fails.
        if (GameObject.Find("TextPanelSettings"))
        {
            if (GameObject.Find("TextPanelSettings").activeInHierarchy)
            {
                // ColorBlock is a struct, so it is copied, edited and assigned back; editing
                // buttonInit.colors.normalColor in place would not reach the toggle.
                var ColorBlock = buttonInit.colors;
                ColorBlock.normalColor = color;
                buttonInit.colors = ColorBlock;

                var ColorBlock2 = buttonInit2.colors;
                ColorBlock2.normalColor = color2;
                buttonInit2.colors = ColorBlock2;
            }
        }
        else if ((GameObject.Find("SoundPanel") && (GameObject.Find("SoundPanel").activeInHierarchy)))
        {
                var ColorBlock = buttonInit.colors;
                ColorBlock.normalColor = color2;
                buttonInit.colors = ColorBlock;

                var ColorBlock2 = buttonInit2.colors;
                ColorBlock2.normalColor = color;
                buttonInit2.colors = ColorBlock2;
        }
    }
}
