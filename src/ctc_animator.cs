/*
 * Drives the Animator on this object. ActivateCTC and DeactivateCTC toggle its animate bool, and
 * ChangeCTCAccordingPP maps mm66, vl and bk to pp values 1, 2 and 3.
 */
using UnityEngine;

public class ctc_animator : MonoBehaviour
{
    public Animator animator;
    private string tellaRio;
    // Start is called before the first frame update
    void Start()
    {
        // Overwrites the field with the Animator on this same object.
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ActivateCTC()
    {
        animator.SetBool("animate",true);
    }

    public void DeactivateCTC()
    {
        animator.SetBool("animate",false);
    }

    public void ChangeCTCAccordingPP(string pp)
    {

        switch(pp)
        {
            case "mm66":
                animator.SetInteger("pp",1); 
                break;
            case "vl":
                animator.SetInteger("pp",2); 
                break;
            case "bk":
                animator.SetInteger("pp",3); 
                break;
            default:
               // Any other value leaves pp unchanged.
               break;
        }
    }



}
