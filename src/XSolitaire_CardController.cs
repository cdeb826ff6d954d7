using UnityEngine;

public class XSolitaire_CardController : MonoBehaviour {

	/// <summary>
	/// Index from 0 of the slot the card lies in; SolitaireXController sets and reads it.
	/// </summary>
	public int slot;

}//End of XSolitaire_CardController Class
