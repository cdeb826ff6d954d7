/*
 * Each frame, sets this object's sprite from the public state field: 1, 2 and 3 pick state_1,
 * state_2 and state_3, and Start shows state_1 first.
 */
using UnityEngine;

public class AdjustColliderToDrawMode : MonoBehaviour
{
    BoxCollider2D col;
    SpriteRenderer spr;

    public bool valid = true;
    public int kind;
    public Sprite state_1;
    public Sprite state_2;
    public Sprite state_3;
    public int state;

    public int layerOrder;
    // Start is called before the first frame update
    void Start()
    {
        col = GetComponent<BoxCollider2D>();
        spr = GetComponent<SpriteRenderer>();
        spr.sprite = state_1;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateTargetType();
    }

    void UpdateColliderSize()
    {
        col.size = spr.size;
    }

    void UpdateTargetType()
    {
        // Any other value, including the default 0, matches no case and leaves the last assigned
        // sprite in place.
        switch(state)
        {
            case 1:
                spr.sprite = state_1;
                break;
            case 2:
                spr.sprite = state_2;
                break;
            case 3:
                spr.sprite = state_3;
                break;
        }
    }
}
