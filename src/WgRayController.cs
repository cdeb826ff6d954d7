/*
 * Each frame, mirrors two Naninovel custom variables onto three cannon ray objects. While
 * wg_isShooting equals True, only the Animator of the cannon named by wg_currentCannon (Izq, Der
 * or Centro) is enabled. Otherwise all three Animators are disabled, the named cannon shows its
 * static sprite, and the other two are blanked.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;

public class WgRayController : MonoBehaviour {

	public GameObject izquierdo, centro, derecho;
	public Sprite spr_izq, spr_der, spr_centro;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		AnimateRays();
	}

	void AnimateRays(){
		var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager is null) //Not ready yet.
            return;

        // Variable values are compared as text, so only the exact string True enters this branch;
        // a cannon value other than the three names leaves the Animators as they were.
        if(customVariableManager.GetVariableValue("wg_isShooting") == "True"){
        	string canon = customVariableManager.GetVariableValue("wg_currentCannon");
        	if(canon == "Izq"){
        		izquierdo.GetComponent<Animator>().enabled = true;
        		derecho.GetComponent<Animator>().enabled = false;
        		centro.GetComponent<Animator>().enabled = false;		
        	}

        	if(canon == "Der"){
        		izquierdo.GetComponent<Animator>().enabled = false;
        		derecho.GetComponent<Animator>().enabled = true;
        		centro.GetComponent<Animator>().enabled = false;		        		
        	}

        	if(canon == "Centro"){
        		izquierdo.GetComponent<Animator>().enabled = false;
        		derecho.GetComponent<Animator>().enabled = false;
        		centro.GetComponent<Animator>().enabled = true;		        		        		
        	}

        }else{
        	// Disabling all three first stops any running ray animation; the sprite assignments
        	// below then decide what stays visible.
        	izquierdo.GetComponent<Animator>().enabled = false;
    		derecho.GetComponent<Animator>().enabled = false;
    		centro.GetComponent<Animator>().enabled = false;		        		
   
   			string canon = customVariableManager.GetVariableValue("wg_currentCannon");

   			if(canon == "Izq"){
   				izquierdo.GetComponent<SpriteRenderer>().sprite = spr_izq;
   				derecho.GetComponent<SpriteRenderer>().sprite = null;
   				centro.GetComponent<SpriteRenderer>().sprite = null;
   			}

   			if(canon == "Der"){
   				izquierdo.GetComponent<SpriteRenderer>().sprite = null;
   				derecho.GetComponent<SpriteRenderer>().sprite = spr_der;
   				centro.GetComponent<SpriteRenderer>().sprite = null;
   			}   			

   			if(canon == "Centro"){
   				izquierdo.GetComponent<SpriteRenderer>().sprite = null;
   				derecho.GetComponent<SpriteRenderer>().sprite = null;
   				centro.GetComponent<SpriteRenderer>().sprite = spr_centro;
   			}   			


   			// Covers null or any unexpected cannon value, so no ray sprite is left over from an
   			// earlier frame.
   			if(canon != "Izq" && canon != "Der" && canon != "Centro"){
   				izquierdo.GetComponent<SpriteRenderer>().sprite = null;
   				derecho.GetComponent<SpriteRenderer>().sprite = null;
   				centro.GetComponent<SpriteRenderer>().sprite = null;
   			}

        }//Not wg_isShooting

	}//End of AnimateRays

}//End of WgRayController Class
