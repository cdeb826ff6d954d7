/*
 * Each frame, copies one of three sprites onto this object's Image according to a target number
 * read from a FishingVLController.
 */
using UnityEngine;
using UnityEngine.UI;

public class NextTargetSpriteController : MonoBehaviour
{
    public Sprite target1, target2, target3;
    public FishingVLController Fishing;
    /// <summary>
    /// A value of 1 follows Fishing.nextTarget and 2 follows Fishing.requiredTarget. Any other
    /// value leaves the sprite untouched.
    /// </summary>
    public int UIType;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UpdateSprite();
    }

    private void UpdateSprite()
    {
        if(UIType == 1)
        {
            switch (Fishing.nextTarget)
            {
                case 1:
                    GetComponent<Image>().sprite = target1;
                    break;
                case 2:
                    GetComponent<Image>().sprite = target2;
                    break;
                case 3:
                    GetComponent<Image>().sprite = target3;
                    break;
                // A target number outside 1 to 3 keeps the previous sprite.
                default:
                    break;
            }
        }
        else if(UIType == 2)
        {
            switch (Fishing.requiredTarget)
            {
                case 1:
                    GetComponent<Image>().sprite = target1;
                    break;
                case 2:
                    GetComponent<Image>().sprite = target2;
                    break;
                case 3:
                    GetComponent<Image>().sprite = target3;
                    break;
                default:
                    break;
            }
        }
        
    }
}
