using UnityEngine;

public class VCSlotController : MonoBehaviour {

	/// <summary>
	/// Flag alone; other scripts read and set it.
	/// </summary>
	public bool occupied;

}//End of VCSlotController Class
