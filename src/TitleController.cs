/*
 * Controls the title artwork shown by the UISpriteController object. Start hides EditSpace.
 * ActivateTitleImage reads the Naninovel variable G_tellaRio, sets that object's Animator integer
 * pulp to a matching number and enables its SpriteRenderer. DeactivateTitleImage disables the
 * renderer again.
 */
using UnityEngine;
using Naninovel;
using UnityEngine.Events;




public class TitleController : MonoBehaviour
{
    public GameObject Quit;
    public GameObject EditSpace;
    private string tellaRio;
   
    // Start is called before the first frame update
    void Start()
    {
       
        EditSpace.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        
    }




    /// <summary>
    /// The sprite argument is not used; the image is chosen only from G_tellaRio.
    /// </summary>
    public void ActivateTitleImage(Sprite sprite)
    {
        // Looked up by name on each call rather than cached; if no such object exists, the method
        // only reads the variable.
        GameObject UISpriteController = GameObject.Find("UISpriteController");

        ICustomVariableManager cvm = Engine.GetService<ICustomVariableManager>();
        if (cvm == null) return;
        tellaRio = cvm.GetVariableValue("G_tellaRio");
    
        if(UISpriteController != null){
            Animator animator = UISpriteController.GetComponent<Animator>();

        // vl gives 2, mm66 gives 1 and bk gives 3; any other value, including "null", leaves the
        // animator and renderer untouched.
        switch (tellaRio)
        {
            case "vl":
                animator.SetInteger("pulp", 2);
                UISpriteController.GetComponent<SpriteRenderer>().enabled = true;
                break;
            case "mm66":
                animator.SetInteger("pulp", 1);
                UISpriteController.GetComponent<SpriteRenderer>().enabled = true;
                break;
            case "bk":
                animator.SetInteger("pulp", 3);
                UISpriteController.GetComponent<SpriteRenderer>().enabled = true;
                break;            
            default:
               break;
        }

        }


        
    }

    public void DeactivateTitleImage()
    {
        GameObject UISpriteController = GameObject.Find("UISpriteController");
        if( UISpriteController != null)
            {
                // Only the renderer is turned off; the Animator keeps its current pulp value.
                UISpriteController.GetComponent<SpriteRenderer>().enabled = false;
            }
    }







}
