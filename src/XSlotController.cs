using UnityEngine;

public class XSlotController : MonoBehaviour {

	/// <summary>
	/// Slot number from 1; SolitaireXController sets it on the deal and reads it to refill the slot.
	/// </summary>
	public int slot;

	/// <summary>
	/// True while a card lies in the slot.
	/// </summary>
	public bool used;

}//End of XSlotController Class
