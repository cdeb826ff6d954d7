/*
 * Each frame, reads the Naninovel variable "solitaireXOn" and shows the first two children, the
 * cards and the slots, only while it equals "True". On the first "True" frame after any other
 * value, every card under the first child is sent back to one fixed position.
 */
using UnityEngine;
using Naninovel;
using TMPro;

public class SolitaireXActivator : MonoBehaviour{
    public string solitaireXOn;
    private bool control = true;
    private Vector3 orig = new(-0.134f, -0.023f, 0);

    void Start(){
       
    }

    void Update(){  
        ActivateSolitaire();
    }

    private void ActivateSolitaire(){
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) { return; }

        solitaireXOn = variableManager.GetVariableValue("solitaireXOn");
        if(solitaireXOn == "True"){
            ResetCardsPosition();
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(1).gameObject.SetActive(true);       //solitaireSlots
        }else{
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);      //solitaireSlots
            // Re-arms the one-time card reset for the next time the variable becomes "True".
            control = true;
        }
    }

    private void ResetCardsPosition(){
        if(control){
            foreach(Transform card in transform.GetChild(0).transform){
                card.transform.position = orig;
            }
        }
        control = false;
    }


}
