using UnityEngine;
using Naninovel;

/// <summary>
/// Shows or hides its first child from the "winansGunPuzzleOn" variable, checked every frame.
/// </summary>
public class WinansGunActivator : MonoBehaviour {

	public string winansGunPuzzleOn;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		ActivateWinansGunPuzzle();
	}

	void ActivateWinansGunPuzzle(){
		var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager is null) //Not ready yet.
            return;
    	winansGunPuzzleOn = customVariableManager.GetVariableValue("winansGunPuzzleOn");

    	// Anything but exactly "True", including a missing variable, hides the puzzle.
    	if(winansGunPuzzleOn == "True"){
    		this.transform.GetChild(0).gameObject.SetActive(true);
    	}else{
    		this.transform.GetChild(0).gameObject.SetActive(false);
    	}//End of If Else

    }//End of ActivateWinansGunPuzzle

}//End of WinansGunActivator Class
