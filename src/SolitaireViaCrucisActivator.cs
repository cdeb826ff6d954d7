/*
 * Each frame, reads the Naninovel variable "solitaireVCOn" and shows the first child only while it
 * equals "True". On the first "True" frame after any other value, every card under that child is
 * moved back to one fixed position.
 */
using UnityEngine;
using Naninovel;
using TMPro;

public class SolitaireViaCrucisActivator : MonoBehaviour{
    public string solitaireVCOn;

    private bool control = true;
    private Vector3 orig = new(-0.134f, -0.023f, 0);

    void Start(){
        
    }

    void Update(){  
        ActivateSolitaireVC();
    }

    private void ActivateSolitaireVC(){
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        solitaireVCOn = variableManager.GetVariableValue("solitaireVCOn");
        if(solitaireVCOn == "True"){
            ResetCardsPosition();
            transform.GetChild(0).gameObject.SetActive(true);
        }else{
            transform.GetChild(0).gameObject.SetActive(false);
            control = true;
        }
    }

    private void ResetCardsPosition(){
        // The else branch re-arms control, so this reset runs once per stretch of "True" frames.
        if(control){
            foreach(Transform card in transform.GetChild(0).transform){
                card.transform.position = orig;
            }
        }
        control = false;
    }
}
