/*
 * Every frame, pins this object's RectTransform anchored position to the origin when the object is
 * named Content_Main or Content_Caratula, undoing any offset other code gives it between frames.
 */
using UnityEngine;

public class CorrectRect : MonoBehaviour
{
    RectTransform rect;

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
        Adjust2();
    }

    void Adjust ()
    {
        if (GameObject.Find("Content_Main") != null) {
            rect = GameObject.Find("Content_Main").GetComponent<RectTransform>();

            rect.anchoredPosition = new Vector2(0, 0);
        } else if (GameObject.Find("Content_Caratula") != null) {
            rect = GameObject.Find("Content_Caratula").GetComponent<RectTransform>();

            rect.anchoredPosition = new Vector2(0, 0);
        }
    }

    void Adjust2 ()
    {
        // The name is checked every frame, so renaming the object at runtime stops the reset, and
        // any other name leaves the position alone.
        if (gameObject.name == "Content_Main") {
            rect = GetComponent<RectTransform>();

            rect.anchoredPosition = new Vector2(0, 0);
        } else if (gameObject.name == "Content_Caratula") {
            rect = GetComponent<RectTransform>();

            rect.anchoredPosition = new Vector2(0, 0);
        }
    }
}
