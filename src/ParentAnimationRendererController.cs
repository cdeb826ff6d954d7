using UnityEngine;

/// <summary>
/// Makes this renderer follow the parent's visibility and show portrait only while the parent is
/// shown.
/// </summary>
public class ParentAnimationRendererController : MonoBehaviour
{
    public SpriteRenderer spr, localSpr;
    public Sprite portrait;

    // Start is called before the first frame update
    void Start()
    {
        // The parent must have a SpriteRenderer, because Update reads spr every frame.
        spr = transform.parent.gameObject.GetComponent<SpriteRenderer>();
        localSpr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        ControlRendering();
    }

    private void ControlRendering()
    {
        if (spr.enabled == true)
        {
            localSpr.enabled = true;
            localSpr.sprite = portrait;
        }
        else
        {
            // The sprite is cleared as well as disabled. It is assigned again when the parent
            // shows.
            localSpr.enabled = false;
            localSpr.sprite = null;
        }
    }
}
