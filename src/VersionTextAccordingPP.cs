/*
 * Every frame, re-reads the cpp key from CurrentTellaRio and sets this object's TextMeshProUGUI
 * text to versionVL, versionMM66 or versionBK. If that object is missing, pp keeps its last value.
 * An unmatched key leaves the text unchanged.
 */
using UnityEngine;

public class VersionTextAccordingPP : MonoBehaviour{

	private string pp;
	public string versionVL;
	public string versionMM66;
	public string versionBK;

	void Start(){
	}

	void Update(){

		DefinePP();
		RenderPP();
	}

	void DefinePP(){
		if(GameObject.Find("CurrentTellaRio") != null){
			pp = GameObject.Find("CurrentTellaRio").GetComponent<CurrentTellaRioController>().cpp;
		}
	}

	void RenderPP(){
		switch(pp){
			case "vl":
				this.GetComponent<TMPro.TextMeshProUGUI>().text = versionVL;
			break;

			case "mm66":
				this.GetComponent<TMPro.TextMeshProUGUI>().text = versionMM66;
			break;

			case "bk":
				this.GetComponent<TMPro.TextMeshProUGUI>().text = versionBK;
			break;
		}//End of Switch
	}//End of RenderPP

}//End of VersionTextAccordingPP Class
