/*
 * Shows a star marker, in its Japanese variant when the selected locale is "ja". Each frame, the
 * object's name picks which Naninovel variable to read, that value sets starActivated, and
 * SetCorrectStar activates at most one of the two star objects.
 */
using UnityEngine;
using Naninovel;

public class StarIndicatorAccordingLanguage : MonoBehaviour{
    private string control = "";    
    string str;

    private ILocalizationManager localizationManager;
    private ICustomVariableManager variableManager;
    public GameObject Star; 
    public GameObject StarJP; 
    public bool starActivated;

    /// <summary>
    /// Caches both services that every later frame uses.
    /// </summary>
    void Start(){
        localizationManager = Engine.GetService<ILocalizationManager>();
        variableManager = Engine.GetService<ICustomVariableManager>();

        SetCorrectStar();
    }

    void Update(){  
        SetControlVariable();
        SetCorrectStar();
    }

    private void SetControlVariable(){
        if(gameObject.name == "EndingGalleryLabel"){
            control = variableManager.GetVariableValue("G_starIndicator2");
        }else if(gameObject.name == "CgGalleryLabel"){
            control = variableManager.GetVariableValue("G_starIndicator");
        }

        // Only the exact strings "True" and "False" change starActivated; any other value, or a
        // name matching neither label, keeps the current state, including one set in the
        // Inspector.
        if(control == "True"){
            starActivated = true;
        }else if(control == "False"){
            starActivated = false;
        }
    }

    public void SetCorrectStar(){
        if(starActivated){
            if(localizationManager.SelectedLocale == "ja"){
                StarJP.SetActive(true);
                Star.SetActive(false);
            }else{
                StarJP.SetActive(false);
                Star.SetActive(true);
                
            }
        }else{
           StarJP.SetActive(false);
           Star.SetActive(false); 
        }
    }
}
