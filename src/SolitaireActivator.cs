/*
 * Each frame, shows the first child of this object while the Naninovel variable solitaireOn is
 * exactly "True", and hides it otherwise. The control flag moves every card under that child to
 * orig, the spot SolitaireController stacks undealt cards on, only on the first frame of each
 * "True" stretch, so later card moves are kept.
 */
using Naninovel;
using UnityEngine;

public class SolitaireActivator : MonoBehaviour
{
    public string solitaireOn;
    
    bool control = true;
    Vector3 orig = new Vector3(-0.134f, -0.023f, 0);

        // Start is called before the first frame update
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
        ActivateSolitaire();
    }

    void ActivateSolitaire(){

        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null){
            return;
        } 

        solitaireOn = customVariableManager.GetVariableValue("solitaireOn");

        if (solitaireOn == "True"){
            ResetCardsPosition();
            transform.GetChild(0).gameObject.SetActive(true);
        } else {
            transform.GetChild(0).gameObject.SetActive(false);
            control = true;
        }
    }

    void ResetCardsPosition(){
        if (control){
            foreach (Transform child in transform.GetChild(0).transform){
                child.transform.position = orig;
            }           
        } 

        control = false;
    }
}
