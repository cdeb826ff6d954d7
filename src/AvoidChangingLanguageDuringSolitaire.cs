using UnityEngine;
using UnityEngine.UI;

public class AvoidChangingLanguageDuringSolitaire : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

   public void CheckIfLangChangeShouldBeAvailable() //called by Naninovel
   {
       // Either of these objects existing counts as the minigame being on screen, which locks the
       // dropdown and hides its second child's Image.
       if(GameObject.Find("TMProDialogue_pp3") || GameObject.Find("TMProDialogue_pp") )
       {
           gameObject.GetComponent<Dropdown>().interactable = false;
           transform.GetChild(1).GetComponent<Image>().enabled = false;
       }
       else
       {
           gameObject.GetComponent<Dropdown>().interactable = true;
           transform.GetChild(1).GetComponent<Image>().enabled = true;
       }
   }
}
