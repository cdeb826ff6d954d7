using System.Collections.Generic;
using UnityEngine;

public class AdjustBloodSprite : MonoBehaviour
{
    List<GameObject> Slots = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        // Cleared first so re-enabling does not add the same slots twice.
        Slots.Clear();

        // Every child except "Rays" is treated as a slot and must have a SpriteRenderer on its own
        // first child.
        foreach (Transform Mychild in transform) //I don't wanna touch the "Rays" child, just the slots
        {
            if (Mychild.gameObject.name != "Rays") { Slots.Add(Mychild.gameObject); }
        }
        foreach (GameObject go in Slots)
        {
            go.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false; //disable all blood sprites (fix) at start
        }
    }
}
