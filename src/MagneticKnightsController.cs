using UnityEngine;
using System.Collections.Generic;
using Naninovel;

/// <summary>
/// Lays out a 16-tile knight board, places two goal pebbles and two knights by tile number, and
/// moves a selector on Naninovel commands.
/// </summary>
public class MagneticKnightsController : MonoBehaviour
{
    //Lista de posiciones
    public List<GameObject> Slots = new List<GameObject>();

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
    public GameObject slot_11;
    public GameObject slot_12;
    public GameObject slot_13;
    public GameObject slot_14;
    public GameObject slot_15;
    public GameObject slot_16;

    //Valores del objetivo
    public int objective_1;
    public int objective_2;
    //Posiciones de inicio de los caballeros
    public int knightStart_1;
    public int knightStart_2;
    //Padding entre el graphic del objetivo y la posiscion de inicio
    public float padding;

    //Referencias a los objetivo graficos 
    public GameObject Pebble_1;
    public GameObject Pebble_2;

    //Referencias a los personajes y al seleccionador
    public GameObject Knight_1;
    public GameObject Knight_2;
    public GameObject Selector;

    //Colores del slot
    public Color slotNormal;
    public Color slotSelected;

    //Posiciones actuales de los caballeros
    public int k1_currentPosition;
    public int k2_currentPosition;

    // Start is called before the first frame update
    void Start()
    {
        // The list must be built before placing, since both placers search Slots.
        MakeSlotList();
        PlacePebble();
        PlaceKnights();
    }

    /// <summary>
    /// Unknown command strings are ignored.
    /// </summary>
    public void MKCommand(string command){
        switch (command)
        {
            case "PossibleMovements":
                PossibleMovements();
                break;
            case "Knight1":
                Knight1();
                break;
            case "Knight2":
                Knight2();
                break;       
        }
    }

    void PossibleMovements(){
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager is null) return;

        string currentKnight = variableManager.GetVariableValue("currentKnight");

        Selector.GetComponent<SpriteRenderer>().enabled = false;

        // The current knight's tile; any other currentKnight just hides the selector.
        int from;
        if (currentKnight == "1") from = k1_currentPosition;
        else if (currentKnight == "2") from = k2_currentPosition;
        else return;

        // Tiles are numbered row by row, so tile n is in row (n - 1) / 4 and column (n - 1) % 4. A
        // knight's move goes two tiles one way and one the other, so the two distances multiply to
        // 2; e.g. from tile 1 it reaches tiles 7 and 10. Every other tile is put back to normal.
        foreach (GameObject slot in Slots)
        {
            int to = slot.GetComponent<MagneticKnightSlot>().slot;
            int rows = Mathf.Abs((to - 1) / 4 - (from - 1) / 4);
            int columns = Mathf.Abs((to - 1) % 4 - (from - 1) % 4);
            slot.GetComponent<SpriteRenderer>().color = rows * columns == 2 ? slotSelected : slotNormal;
        }

    }

    void Knight1()
    {
        //Accede al slot del caballero1 y mueve el seleccionador
        foreach (GameObject slot in Slots)
        {
            if (slot.GetComponent<MagneticKnightSlot>().slot == k1_currentPosition)
            {
                // Drops the selector 0.15 units below the tile so it sits under the knight.
                Selector.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y - 0.15f, slot.transform.position.z);
                Selector.GetComponent<SpriteRenderer>().enabled = true;

                // Stops at the first tile carrying the number; if none matches, the selector stays
                // hidden and unmoved.
                return;
            }
        }

    }

    void Knight2()
    {
        //Accede al slot del caballero2 y mueve el seleccionador
        foreach (GameObject slot in Slots)
        {
            if (slot.GetComponent<MagneticKnightSlot>().slot == k2_currentPosition)
            {
                Selector.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y - 0.15f, slot.transform.position.z);
                Selector.GetComponent<SpriteRenderer>().enabled = true;

                return;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void PlacePebble(){
        foreach (GameObject slot in Slots)
        {
            // The else-if means one tile can hold only one pebble; if both objectives name the
            // same tile, Pebble_2 is never placed.
            if(slot.GetComponent<MagneticKnightSlot>().slot == objective_1){
                // Offset right and down by padding, e.g. padding 0.2 on a tile at (1, 1) puts the
                // pebble at (1.2, 0.8).
                Pebble_1.transform.position = new Vector3(slot.transform.position.x + padding, slot.transform.position.y - padding, slot.transform.position.z);
            }
            else if (slot.GetComponent<MagneticKnightSlot>().slot == objective_2){
                Pebble_2.transform.position = new Vector3(slot.transform.position.x + padding, slot.transform.position.y - padding, slot.transform.position.z);
            }            
        }
    }

    void PlaceKnights(){
        foreach (GameObject slot in Slots)
        {
            // Same else-if rule: equal start tiles leave Knight_2 where the scene put it.
            if (slot.GetComponent<MagneticKnightSlot>().slot == knightStart_1)
            {
                Knight_1.transform.position = slot.transform.position;
            }
            else if (slot.GetComponent<MagneticKnightSlot>().slot == knightStart_2)
            {
                Knight_2.transform.position = slot.transform.position;
            }
        }

        //Guardar posiciones de los caballeros en sus posiciones actuales
        k1_currentPosition = knightStart_1;
        k2_currentPosition = knightStart_2;
    }

    /// <summary>
    /// Appends without clearing; every slot object needs a MagneticKnightSlot component, or the
    /// searches above throw.
    /// </summary>
    void MakeSlotList(){
        Slots.Add(slot_1);
        Slots.Add(slot_2);
        Slots.Add(slot_3);
        Slots.Add(slot_4);
        Slots.Add(slot_5);
        Slots.Add(slot_6);
        Slots.Add(slot_7);
        Slots.Add(slot_8);
        Slots.Add(slot_9);
        Slots.Add(slot_10);
        Slots.Add(slot_11);
        Slots.Add(slot_12);
        Slots.Add(slot_13);
        Slots.Add(slot_14);
        Slots.Add(slot_15);
        Slots.Add(slot_16);
    }
    }
