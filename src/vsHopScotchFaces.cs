/*
 * Each frame, sets its SpriteRenderer to one of three sprites chosen by the face value.
 */
using UnityEngine;

public class vsHopScotchFaces : MonoBehaviour
{
    public Sprite face_1;
    public Sprite face_2;
    public Sprite face_3;

    /// <summary>
    /// Values 1, 2 and 3 select face_1, face_2 and face_3.
    /// </summary>
    public int face;
    private SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        FaceAccordingResult();
    }

    void FaceAccordingResult()
    {
        switch (face)
        {
            case 1:
                spr.sprite = face_1;
                break;
            case 2:
                spr.sprite = face_2;
                break;
            case 3:
                spr.sprite = face_3;
                break;
            // Any other value leaves the sprite that is currently shown.
            default:
                break;
        }
    }
}
