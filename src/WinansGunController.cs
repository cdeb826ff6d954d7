/*
 * Shows on each puzzle slot the character sprite named by the Naninovel custom variable that
 * shares the slot's GameObject name, refreshed every frame. SetCharacter reads that variable and
 * SetCharacterSprite maps its text to one of the seven sprite fields. MakeTilt pauses the refresh
 * and runs Tilting, which flashes a given object's sprite on and off while showing that object's
 * child 0 renderer. After about 0.85 seconds Tilting lets Update resume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Naninovel;

public class WinansGunController : MonoBehaviour {

	/// <summary>
	/// One sprite per character name; SetCharacterSprite picks one by matching the variable text
	/// exactly.
	/// </summary>
	public Sprite RabbitMan, DogMan, DogManBerserker, MooseMan, MooseManBerserker, OwlMan, OwlManBerserker;
	public string character;
	public SpriteRenderer spr; 

	/// <summary>
	/// Set by MakeTilt and cleared at the end of Tilting; while it is true, this component's Update
	/// skips SetCharacter.
	/// </summary>
	private bool interruptUpdate;
	public SpriteRenderer spr2;
	public Sprite sp;

	// Use this for initialization
	void Start () {
		// Replaces any renderer assigned in the Inspector with the SpriteRenderer on this object.
		spr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(interruptUpdate == false){
			SetCharacter();		
		}//End of If


	}//End of Update

	void SetCharacter(){
		var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager is null) //Not ready yet.
            return;

		// Each branch reads the variable whose name equals the GameObject name, so an object named
		// wg_10b reads wg_10b. A name missing from this list leaves character at its previous
		// value.
		if(this.gameObject.name == "wg_1"){
			character = customVariableManager.GetVariableValue("wg_1");
		}else if(this.gameObject.name == "wg_2"){
			character = customVariableManager.GetVariableValue("wg_2");
		}else if(this.gameObject.name == "wg_3"){
			character = customVariableManager.GetVariableValue("wg_3");
		}else if(this.gameObject.name == "wg_4"){
			character = customVariableManager.GetVariableValue("wg_4");
		}else if(this.gameObject.name == "wg_5"){
			character = customVariableManager.GetVariableValue("wg_5");
		}else if(this.gameObject.name == "wg_6"){
			character = customVariableManager.GetVariableValue("wg_6");
		}else if(this.gameObject.name == "wg_7"){
			character = customVariableManager.GetVariableValue("wg_7");
		}else if(this.gameObject.name == "wg_8"){
			character = customVariableManager.GetVariableValue("wg_8");
		}else if(this.gameObject.name == "wg_9"){
			character = customVariableManager.GetVariableValue("wg_9");
		}else if(this.gameObject.name == "wg_10"){
			character = customVariableManager.GetVariableValue("wg_10");			
		}else if(this.gameObject.name == "wg_11"){
			character = customVariableManager.GetVariableValue("wg_11");
		}else if(this.gameObject.name == "wg_12"){
			character = customVariableManager.GetVariableValue("wg_12");
		}else if(this.gameObject.name == "wg_13"){
			character = customVariableManager.GetVariableValue("wg_13");
		}else if(this.gameObject.name == "wg_14"){
			character = customVariableManager.GetVariableValue("wg_14");
		}else if(this.gameObject.name == "wg_15"){
			character = customVariableManager.GetVariableValue("wg_15");
		}else if(this.gameObject.name == "wg_16"){
			character = customVariableManager.GetVariableValue("wg_16");
		}else if(this.gameObject.name == "wg_17"){
			character = customVariableManager.GetVariableValue("wg_17");
		}else if(this.gameObject.name == "wg_18"){
			character = customVariableManager.GetVariableValue("wg_18");
		}else if(this.gameObject.name == "wg_19"){
			character = customVariableManager.GetVariableValue("wg_19");
		}else if(this.gameObject.name == "wg_20"){
			character = customVariableManager.GetVariableValue("wg_20");
		}else if(this.gameObject.name == "wg_11b"){
			character = customVariableManager.GetVariableValue("wg_11b");
		}else if(this.gameObject.name == "wg_10b"){
			character = customVariableManager.GetVariableValue("wg_10b");
		}else if(this.gameObject.name == "wg_1b"){
			character = customVariableManager.GetVariableValue("wg_1b");
		}else if(this.gameObject.name == "wg_2b"){
			character = customVariableManager.GetVariableValue("wg_2b");
		}else if(this.gameObject.name == "wg_3b"){
			character = customVariableManager.GetVariableValue("wg_3b");
		}else if(this.gameObject.name == "wg_5b"){
			character = customVariableManager.GetVariableValue("wg_5b");
		}else if(this.gameObject.name == "wg_6b"){
			character = customVariableManager.GetVariableValue("wg_6b");
		}else if(this.gameObject.name == "wg_7b"){
			character = customVariableManager.GetVariableValue("wg_7b");
		}else if(this.gameObject.name == "wg_9b"){
			character = customVariableManager.GetVariableValue("wg_9b");
		}else if(this.gameObject.name == "wg_1e"){
			character = customVariableManager.GetVariableValue("wg_1e");
		}else if(this.gameObject.name == "wg_5e"){
			character = customVariableManager.GetVariableValue("wg_5e");
		}else if(this.gameObject.name == "wg_9e"){
			character = customVariableManager.GetVariableValue("wg_9e");
		}

		// character stays null for an unlisted object name, and in that case the sprite is left as
		// it is.
		if(character != null){
			SetCharacterSprite();	
		}
		
	}//End of SetCharacter

	/// <summary>
	/// Text that matches no name leaves the sprite unchanged; only the literal string null clears
	/// it.
	/// </summary>
	public void SetCharacterSprite(){
		if(character == "RabbitMan"){
			spr.sprite = RabbitMan;
		}else if(character == "DogMan"){
			spr.sprite = DogMan;
		}else if(character == "DogManBerserker"){
			spr.sprite = DogManBerserker;
		}else if(character == "MooseMan"){
			spr.sprite = MooseMan;
		}else if(character == "MooseManBerserker"){
			spr.sprite = MooseManBerserker;
		}else if(character == "OwlMan"){
			spr.sprite = OwlMan;
		}else if(character == "OwlManBerserker"){
			spr.sprite = OwlManBerserker;
		}else if(character == "null"){
			spr.sprite = null;
		}
	}//End of SetCharacterSprite


	/// <summary>
	/// go is the object to blink and need not be this one; the flag is set before the coroutine
	/// starts, so the refresh stops at once.
	/// </summary>
	public void MakeTilt(GameObject go){
		interruptUpdate = true;
		StartCoroutine(Tilting(go));
	}

    /// <summary>
    /// The timeline is a 0.15 s wait, then the marker renderer turns on. The target sprite then
    /// goes null, back, null, back, null in 0.15 s steps, and after a final 0.1 s the marker turns
    /// off: 0.15 x 5 + 0.1 = 0.85 s. The target ends with no sprite; if it is this object, a later
    /// SetCharacter can restore the sprite from the variable.
    /// </summary>
    IEnumerator Tilting(GameObject go){
    	yield return new WaitForSeconds(.15f);
    	// go must have a first child with a SpriteRenderer, which serves as the marker shown
    	// during the blink.
    	go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;//Enemy Check
		spr2 = go.GetComponent<SpriteRenderer>();//Target
		// The sprite is captured only once here, so if the target is already blank, for example
		// from an overlapping Tilting call, the restores put back null.
		sp = spr2.sprite;//Current Sprite
		//Sprite Shuffle
		spr2.sprite = null;
		yield return new WaitForSeconds(.15f);
		spr2.sprite = sp;
		yield return new WaitForSeconds(.15f);
		spr2.sprite = null;
		yield return new WaitForSeconds(.15f);
		spr2.sprite = sp;
		yield return new WaitForSeconds(.15f);
		spr2.sprite = null;
		yield return new WaitForSeconds(.1f);
		go.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;//Enemy Check
		interruptUpdate = false;
	}

}//End of WinansGunController Class
