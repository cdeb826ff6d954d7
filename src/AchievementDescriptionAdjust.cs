/*
 * Moves this UI element 25 units left while its first child's Image is disabled, and back to its
 * starting position while that Image is enabled, checking every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class AchievementDescriptionAdjust : MonoBehaviour
{
    GameObject go;
    RectTransform rect;

    Vector3 r;
    Vector3 r2;

    void Awake()
    {
        go = transform.GetChild(0).gameObject;
        rect = GetComponent<RectTransform>();

        r = rect.localPosition;
        // Both positions are taken once in Awake, so switching between them never adds up to
        // further shifts.
        r2 = new Vector3(rect.localPosition.x - 25, rect.localPosition.y, rect.localPosition.z);    
    }

    // Update is called once per frame
    void Update()
    {
        AdjustText();
    }

    void AdjustText()
    {
        if(!go.GetComponent<Image>().enabled)
        {
            rect.localPosition = r2;
        }
        else
        {
            rect.localPosition = r;
        }
    }
}
