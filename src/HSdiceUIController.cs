/*
 * Shows one die face as a sprite, mirroring a value read each frame from a DiceHSController on the
 * dice object. UpdateDiceValues copies the chosen field into diceUIValue, then UpdateDiceSprite
 * maps that number to one of six sprites, with zero clearing the sprite.
 */
using UnityEngine;

public class HSdiceUIController : MonoBehaviour
{
    public Sprite sp_1;
    public Sprite sp_2;
    public Sprite sp_3;
    public Sprite sp_4;
    public Sprite sp_5;
    public Sprite sp_6;

    public GameObject dice;

    public int diceUIValue = 0;
    public int UIDiceLeft;

    public int UIDice;

    SpriteRenderer spr;

    // Start is called before the first frame update
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Values are read before the sprite is set, so the shown face matches the dice in the same
        // frame.
        UpdateDiceValues();
        UpdateDiceSprite();
    }

    void UpdateDiceSprite()
    {
        // Numbers outside 0 to 6 match no case and leave the previous sprite in place.
        switch(diceUIValue)
        {
            case 0:
                spr.sprite = null;
                break;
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
        }
    }

    void UpdateDiceValues()
    {
        // UIDice picks the field: 0 diceValue, 1 left, 2 up, 3 right, 4 down; any other value
        // keeps diceUIValue as it was.
        switch(UIDice)
        {
            case 0:
                diceUIValue = dice.GetComponent<DiceHSController>().diceValue;
               
                break;

            case 1:
                diceUIValue = dice.GetComponent<DiceHSController>().diceValueLeft;
               
                break;

            case 2:
                diceUIValue = dice.GetComponent<DiceHSController>().diceValueUp;
               
                break;

            case 3:
                diceUIValue = dice.GetComponent<DiceHSController>().diceValueRight;
               
                break;

            case 4:
                diceUIValue = dice.GetComponent<DiceHSController>().diceValueDown;
             
                break;

        }
    }
}
