/*
 * Holds a tile's board number for position lookups.
 */
using UnityEngine;

public class MagneticKnightSlot : MonoBehaviour
{
    public int slot;
}
