using UnityEngine;

/// <summary>
/// Scales the character reference image in proportion to the screen width, using 426 pixels as the
/// reference width.
/// </summary>
public class CorrectPositionCharacterReference : MonoBehaviour
{
    // Start is called before the first frame update
    void Awake()
    {
        float referenceWidth;

        // Both operands are integers, so the division drops the remainder before the result
        // becomes a float. For example, 1920 / 426 gives 4, not 4.5.
        referenceWidth = Screen.width / 426;

        GetComponent<UnityEngine.UI.Image>().rectTransform.localScale = new Vector3(referenceWidth, referenceWidth, referenceWidth);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
