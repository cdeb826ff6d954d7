using UnityEngine;
using Naninovel;
using UnityEngine.UI;

/// <summary>
/// Placed on a label inside a gallery slot; hides that slot's trophy image while it is locked on
/// gallery page 3.
/// </summary>
public class ScaleToZeroGalleryGoldenImage : MonoBehaviour
{
    private string locked = "lockedAchievement";

    private GameObject go;
    private GameObject slot;
    private GameObject Page;
    // Start is called before the first frame update
    void Start()
    {
        // Expects the slot's first child to be the RawImage whose texture name shows the lock
        // state.
        go = this.transform.parent.GetChild(0).gameObject;
        slot = this.transform.parent.gameObject;

        if(GameObject.Find("PageNumberTextGallery") != null)
        {
            Page = GameObject.Find("PageNumberTextGallery");
        }
    }

    // Update is called once per frame
    void Update()
    {
        CheckTrophyUnlockingStatus();
    }

    void CheckTrophyUnlockingStatus()
    {
        // Lock is found by the texture's asset name, so renaming that texture stops the hiding.
        // Page stays null if the page text object is missing at Start, and this line then throws.
        if(go.GetComponent<RawImage>().texture.name == locked && Page.GetComponent<Text>().text == "3")  // if were in page 3 and the trophy is lock, hide it and make un interactable
        {
            // Only these three labels hide on page 3; other locked trophies there keep their
            // current scale.
            if(gameObject.name == "Label16" || gameObject.name == "Label17" || gameObject.name == "Label18")
            {
                go.GetComponent<RectTransform>().localScale = new Vector3 (0.0f, 0.0f, 0.0f);

                slot.GetComponent<CanvasGroup>().interactable = false;
            }
        }
        else
        {
            // Any unlocked trophy, or any page other than 3, is restored to full size and made
            // interactable again.
            go.GetComponent<RectTransform>().localScale = new Vector3 (1.0f, 1.0f, 1.0f);
            slot.GetComponent<CanvasGroup>().interactable = true;
        }
    }
}
