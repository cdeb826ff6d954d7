/*
 * Places and describes a single die each frame: currentSlot picks one of ten slot objects for its
 * position, diceValue picks its sprite, and diceValue together with diceValueLeft fixes the three
 * remaining side values. All state sits in public fields, so other code or the Inspector drives
 * the die by writing currentSlot, diceValue and diceValueLeft, and reads back diceValueUp,
 * diceValueRight and diceValueDown. A diceValue of 0 means an empty die with no sprite and zeroed
 * sides; values outside the handled ranges leave the sprite, position or sides as they were.
 */
using UnityEngine;

public class DiceHSController : MonoBehaviour
{
    public int currentSlot;
    /// <summary>
    /// Face shown by the sprite; 1 to 6 pick sp_1 to sp_6, and 0 hides the die. Together with
    /// diceValueLeft it selects the other side values.
    /// </summary>
    public int diceValue;
    /// <summary>
    /// Only read by this class; it must differ from diceValue and from 7 minus diceValue for the
    /// side values to be derived.
    /// </summary>
    public int diceValueLeft;
    /// <summary>
    /// Written by UpdateDiceValues each frame; in every handled case diceValueDown equals 7 minus
    /// diceValueUp and diceValueRight equals 7 minus diceValueLeft.
    /// </summary>
    public int diceValueUp;
    public int diceValueRight;
    public int diceValueDown;

    /// <summary>
    /// Sprites for faces 1 to 6, picked by UpdateDiceSprite.
    /// </summary>
    public Sprite sp_1;
    public Sprite sp_2;
    public Sprite sp_3;
    public Sprite sp_4;
    public Sprite sp_5;
    public Sprite sp_6;

    /// <summary>
    /// Anchor objects for currentSlot 1 to 10; only the one matching currentSlot is read, so that
    /// one must be assigned.
    /// </summary>
    public GameObject slot_1;
    public GameObject slot_2;
    public GameObject slot_3;
    public GameObject slot_4;
    public GameObject slot_5;
    public GameObject slot_6;
    public GameObject slot_7;
    public GameObject slot_8;
    public GameObject slot_9;
    public GameObject slot_10;

    SpriteRenderer spr;
    // Start is called before the first frame update
    void Start()
    {
        // Cached once here because UpdateDiceSprite writes to this renderer every frame.
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame instead of on change, so writing the public fields takes effect
        // on the next frame. Sprite and position read only fields that UpdateDiceValues never
        // writes, so the order of these three calls does not matter.
        UpdateDiceSprite();
        updateDicePosition();
        UpdateDiceValues();
    }

    void UpdateDiceSprite()
    {
        // Any diceValue other than 0 to 6 matches no case and keeps whatever sprite was last set.
        switch (diceValue)
        {
            case 1:
                spr.sprite = sp_1;
                break;
            case 2:
                spr.sprite = sp_2;
                break;
            case 3:
                spr.sprite = sp_3;
                break;
            case 4:
                spr.sprite = sp_4;
                break;
            case 5:
                spr.sprite = sp_5;
                break;
            case 6:
                spr.sprite = sp_6;
                break;
            case 0:
                // Clearing the sprite makes the die invisible while the object stays active.
                spr.sprite = null;
                break;
        }
    }

    void updateDicePosition()
    {
        // Moves the die onto the chosen slot, copying its x and z and lifting y slightly; a
        // currentSlot outside 1 to 10 leaves the die where it was.
        switch (currentSlot)
        {
            // Slots 1 to 5 lift by 0.014; for example, a slot at y 2.0 puts the die at y 2.014.
            case 1:
                transform.position = new Vector3(slot_1.transform.position.x, slot_1.transform.position.y + 0.014f, slot_1.transform.position.z);
                break;
            case 2:
                transform.position = new Vector3(slot_2.transform.position.x, slot_2.transform.position.y + 0.014f, slot_2.transform.position.z);
                break;
            case 3:
                transform.position = new Vector3(slot_3.transform.position.x, slot_3.transform.position.y + 0.014f, slot_3.transform.position.z);
                break;
            case 4:
                transform.position = new Vector3(slot_4.transform.position.x, slot_4.transform.position.y + 0.014f, slot_4.transform.position.z);
                break;
            case 5:
                transform.position = new Vector3(slot_5.transform.position.x, slot_5.transform.position.y + 0.014f, slot_5.transform.position.z);
                break;
            // Slots 6 to 10 use a larger lift of 0.016 instead.
            case 6:
                transform.position = new Vector3(slot_6.transform.position.x, slot_6.transform.position.y + 0.016f, slot_6.transform.position.z);
                break;
            case 7:
                transform.position = new Vector3(slot_7.transform.position.x, slot_7.transform.position.y + 0.016f, slot_7.transform.position.z);
                break;
            case 8:
                transform.position = new Vector3(slot_8.transform.position.x, slot_8.transform.position.y + 0.016f, slot_8.transform.position.z);
                break;
            case 9:
                transform.position = new Vector3(slot_9.transform.position.x, slot_9.transform.position.y + 0.016f, slot_9.transform.position.z);
                break;
            case 10:
                transform.position = new Vector3(slot_10.transform.position.x, slot_10.transform.position.y + 0.016f, slot_10.transform.position.z);
                break;
        }
    }

    void UpdateDiceValues()
    {
        // Looks up the up, right and down values from the shown face and the left face. Pairs
        // where diceValueLeft equals diceValue or 7 minus diceValue have no case, so the three
        // outputs keep their previous values.
        switch (diceValue)
        {
            // Example: diceValue 1 and diceValueLeft 2 give up 4, right 5, down 3; right is 7
            // minus left and down is 7 minus up.
            case 1:
                {
                    switch (diceValueLeft)
                    {
                        case 2:
                            diceValueUp = 4;
                            diceValueRight = 5;
                            diceValueDown = 3;
                            break;
                        case 3:
                            diceValueUp = 2;
                            diceValueRight = 4;
                            diceValueDown = 5;
                            break;
                        case 4:
                            diceValueUp = 5;
                            diceValueRight = 3;
                            diceValueDown = 2;
                            break;
                        case 5:
                            diceValueUp = 3;
                            diceValueRight = 2;
                            diceValueDown = 4;
                            break;
                    }
                    break;
                }
            case 2:
                {
                    switch (diceValueLeft)
                    {
                        case 1:
                            diceValueUp = 3;
                            diceValueRight = 6;
                            diceValueDown = 4;
                            break;
                        // Left 2 or 5 is the shown face or its opposite, so nothing is derived.
                        case 2:
                        case 5:
                            break;
                        case 3:
                            diceValueUp = 6;
                            diceValueRight = 4;
                            diceValueDown = 1;
                            break;
                        case 4:
                            diceValueUp = 1;
                            diceValueRight = 3;
                            diceValueDown = 6;
                            break;
                        case 6:
                            diceValueUp = 4;
                            diceValueRight = 1;
                            diceValueDown = 3;
                            break;
                    }
                    break;
                }

            case 3:
                {
                    switch (diceValueLeft)
                    {
                        case 1:
                            diceValueUp = 5;
                            diceValueRight = 6;
                            diceValueDown = 2;
                            break;
                        case 2:
                            diceValueUp = 1;
                            diceValueRight = 5;
                            diceValueDown = 6;
                            break;
                        // Left 3 or 4 matches the shown face or its opposite; the outputs are left
                        // unchanged.
                        case 3:
                        case 4:
                            break;
                        case 5:
                            diceValueUp = 6;
                            diceValueRight = 2;
                            diceValueDown = 1;
                            break;
                        case 6:
                            diceValueUp = 2;
                            diceValueRight = 1;
                            diceValueDown = 5;
                            break;
                    }
                    break;
                }

            case 4:
                {
                    switch (diceValueLeft)
                    {
                        case 1:
                            diceValueUp = 2;
                            diceValueRight = 6;
                            diceValueDown = 5;
                            break;
                        case 2:
                            diceValueUp = 6;
                            diceValueRight = 5;
                            diceValueDown = 1;
                            break;
                        case 3:
                        case 4:
                            break;
                        case 5:
                            diceValueUp = 1;
                            diceValueRight = 2;
                            diceValueDown = 6;
                            break;
                        case 6:
                            diceValueUp = 5;
                            diceValueRight = 1;
                            diceValueDown = 2;
                            break;
                    }
                    break;
                }

            case 5:
                {
                    switch (diceValueLeft)
                    {
                        case 1:
                            diceValueUp = 4;
                            diceValueRight = 6;
                            diceValueDown = 3;
                            break;
                        case 2:
                        case 5:
                            break;
                        case 3:
                            diceValueUp = 1;
                            diceValueRight = 4;
                            diceValueDown = 6;
                            break;
                        case 4:
                            diceValueUp = 6;
                            diceValueRight = 3;
                            diceValueDown = 1;
                            break;
                        case 6:
                            diceValueUp = 3;
                            diceValueRight = 1;
                            diceValueDown = 4;
                            break;
                    }
                    break;
                }

            // For face 6, left 1 has no case either, as with face 1 and left 6.
            case 6:
                {
                    switch (diceValueLeft)
                    {
                        case 2:
                            diceValueUp = 3;
                            diceValueRight = 5;
                            diceValueDown = 4;
                            break;
                        case 3:
                            diceValueUp = 5;
                            diceValueRight = 4;
                            diceValueDown = 2;
                            break;
                        case 4:
                            diceValueUp = 2;
                            diceValueRight = 3;
                            diceValueDown = 5;
                            break;
                        case 5:
                            diceValueUp = 4;
                            diceValueRight = 2;
                            diceValueDown = 3;
                            break;
                    }
                    break;
                }

            // Only the three derived values are zeroed; diceValueLeft keeps its value for when a
            // face is set again.
            case 0:
                diceValueUp = 0;
                diceValueRight = 0;
                diceValueDown = 0;
                break;

        }
    }
}
