/*
 * Records the last object tagged bk_dart to enter this trigger, keeping its name here and handing
 * the object to the bkDartsController on DartController.
 */
using UnityEngine;

public class UsedDartController : MonoBehaviour{

	public string colliderName;
	public GameObject DartController;

	void Start(){
			
	}

	void Update(){
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("bk_dart")){
			colliderName = other.gameObject.name;
			DartController.GetComponent<bkDartsController>().CurrentColliderUsedDart = other.gameObject;
		}
	}


}//End of UsedDartController Class
