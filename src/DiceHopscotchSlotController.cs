/*
 * Tints one hopscotch board slot each frame from the Naninovel custom variable HSSelectorON.
 * Update calls ColorizeWhenSelected, which reads the variable into selection, then sets the
 * SpriteRenderer color (cached in Start) and the public selectionMode flag together. Only a player
 * slot other than slot 1 or 10 turns on, and only while the variable reads exactly "True".
 */
using Naninovel;
using UnityEngine;

public class DiceHopscotchSlotController : MonoBehaviour
{

    public int slot;
    public bool withStone;
    public bool selectionMode;
    public Color ColorizeOff;
    public Color ColorizeOn;
    public bool playerSlot;
    
    SpriteRenderer spr;
    string selection = "off";

    // Start is called before the first frame update
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        ColorizeWhenSelected();
    }

    void ColorizeWhenSelected()
    {
        
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        {
            selection = variableManager.GetVariableValue("HSSelectorON");
            if (playerSlot)
            {
                if ((slot == 1) || (slot == 10)) //avoids confusion with selectormode sprite on the extremes of the board
                {
                    selectionMode = false;
                    spr.color = ColorizeOff;
                }
                else if(selection == "True") { 
                    selectionMode = true;
                    spr.color = ColorizeOn; 
                }
                else {
                    selectionMode = false;
                    spr.color = ColorizeOff;
                }
            }
            else
            {
                selectionMode = false;
                spr.color = ColorizeOff;
            }
                }
    }
}
