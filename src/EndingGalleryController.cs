/*
 * Copies four global story variables onto the lock state of four ending thumbnails, once per
 * frame. CheckIfUnlocked reads G_vla26 through G_vla29 into ending1 to ending4 in that order. It
 * then sets endingLocked on the ThumbnailEndingUnlocksController of the matching endingNGO object.
 * "True" or "true" unlocks, and every other value locks again, so a thumbnail relocks if its
 * variable changes back.
 */
using Naninovel;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingGalleryController : MonoBehaviour
{

  
    /// <summary>
    /// These four strings are overwritten every frame with the variable text, so values typed in
    /// the Inspector do not last past the first update.
    /// </summary>
    public string ending1;
    public string ending2;
    public string ending3;
    public string ending4;

    public GameObject ending1GO;
    public GameObject ending2GO;
    public GameObject ending3GO;
    public GameObject ending4GO;
    

    
   

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        CheckIfUnlocked();
    }


    private void CheckIfUnlocked()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        // Until the engine service exists, each thumbnail keeps whatever endingLocked value it
        // already had.
        if (variableManager == null) return;

        ending1 = variableManager.GetVariableValue("G_vla26");
        ending2 = variableManager.GetVariableValue("G_vla27");
        ending3 = variableManager.GetVariableValue("G_vla28");
        ending4 = variableManager.GetVariableValue("G_vla29");

        if((ending1=="True")||(ending1=="true")) { ending1GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = false; }
        else { ending1GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = true;  }
        if ((ending2 == "True") || (ending2 == "true")) { ending2GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = false; }
        else { ending2GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = true; }
        if ((ending3 == "True") || (ending3 == "true")) { ending3GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = false; }
        else { ending3GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = true; }
        if ((ending4 == "True") || (ending4 == "true")) { ending4GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = false; }
        else { ending4GO.GetComponent<ThumbnailEndingUnlocksController>().endingLocked = true; }






    }
}
