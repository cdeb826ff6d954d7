/*
 * While winansPiecePuzzleOn equals True, drives the puzzle pieces from Naninovel custom variables.
 * Objects named Piece_1 to Piece_9 read w_piece_N and turn to one of four quarter-turn angles. The
 * object named Stroke reads currentPiece and moves onto that cell of a 3 by 3 grid.
 */
using UnityEngine;
using Naninovel;

public class WinansPieceController : MonoBehaviour {

	public string rotString;
	public int rotInt;
	public string currentPieceString;
	public int currentPieceInt;
	public string winansPiecePuzzleOn = "False";

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager is null) //Not ready yet.
            return;        

        // Read every frame, so turning the variable off freezes the pieces where they are rather
        // than resetting them.
        winansPiecePuzzleOn = customVariableManager.GetVariableValue("winansPiecePuzzleOn");

        if(winansPiecePuzzleOn == "True"){
        	UpdateVariables();

        	if(this.gameObject.name == "Stroke"){
        		UpdateStroke();
        	}else{
				UpdateRotation();        		
        	}

	    }

	}//End of Update

	/// <summary>
	/// int.Parse throws on text that is not an integer, so each w_piece_N and currentPiece must
	/// hold whole-number text while the puzzle is on. Objects with other names keep their current
	/// values.
	/// </summary>
	void UpdateVariables(){
		var customVariableManager = Engine.GetService<ICustomVariableManager>();


		if(this.gameObject.name == "Piece_1"){
			rotString = customVariableManager.GetVariableValue("w_piece_1");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_2"){
			rotString = customVariableManager.GetVariableValue("w_piece_2");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_3"){
			rotString = customVariableManager.GetVariableValue("w_piece_3");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_4"){
			rotString = customVariableManager.GetVariableValue("w_piece_4");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_5"){
			rotString = customVariableManager.GetVariableValue("w_piece_5");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_6"){
			rotString = customVariableManager.GetVariableValue("w_piece_6");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_7"){
			rotString = customVariableManager.GetVariableValue("w_piece_7");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_8"){
			rotString = customVariableManager.GetVariableValue("w_piece_8");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Piece_9"){
			rotString = customVariableManager.GetVariableValue("w_piece_9");
			rotInt = int.Parse(rotString);
		}

		if(this.gameObject.name == "Stroke"){
			currentPieceString = customVariableManager.GetVariableValue("currentPiece");
			currentPieceInt = int.Parse(currentPieceString);
		}

	}//End of UpdateVariables

	/// <summary>
	/// Values 1 to 4 give 0, -90, -180 and -270 degrees about Z, one quarter turn clockwise per
	/// step, so 3 turns a piece upside down. Any other value leaves the rotation unchanged.
	/// </summary>
	void UpdateRotation(){
		if(rotInt == 1){
			this.transform.rotation = Quaternion.Euler(0,0,0);
		}

		if(rotInt == 2){
			this.transform.rotation = Quaternion.Euler(0,0,-90);
		}

		if(rotInt == 3){
			this.transform.rotation = Quaternion.Euler(0,0,-180);
		}

		if(rotInt == 4){
			this.transform.rotation = Quaternion.Euler(0,0,-270);
		}

	}//End of UpdateRotation

	/// <summary>
	/// Value n sits in column (n-1)%3, at x -0.2, 0 or 0.2, and row (n-1)/3, at y 0.62, 0.42 or
	/// 0.22. For n = 6, column 2 and row 1 give (0.2, 0.42). A value of 0 moves the stroke to
	/// (1000, 1000), far from the grid, and other values leave it in place.
	/// </summary>
	void UpdateStroke(){

		if(currentPieceInt == 1){
			this.transform.position = new Vector3(-.2f, .62f, 0);
		}

		if(currentPieceInt == 2){
			this.transform.position = new Vector3(0f, .62f, 0);
		}
		
		if(currentPieceInt == 3){
			this.transform.position = new Vector3(.2f, .62f, 0);
		}

		if(currentPieceInt == 4){
			this.transform.position = new Vector3(-.2f, .42f, 0);
		}		

		if(currentPieceInt == 5){
			this.transform.position = new Vector3(0f, .42f, 0);
		}		

		if(currentPieceInt == 6){
			this.transform.position = new Vector3(.2f, .42f, 0);
		}

		if(currentPieceInt == 7){
			this.transform.position = new Vector3(-.2f, .22f, 0);
		}		

		if(currentPieceInt == 8){
			this.transform.position = new Vector3(0f, .22f, 0);
		}		

		if(currentPieceInt == 9){
			this.transform.position = new Vector3(.2f, .22f, 0);
		}

		if(currentPieceInt == 0){
			this.transform.position = new Vector3(1000f, 1000f, 0);
		}		

	}

}//End of WinansPieceController Class
