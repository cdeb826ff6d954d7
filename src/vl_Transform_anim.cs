/*
 * Sets Animator triggers from Naninovel custom variables. Every frame, Update sets "resetAnim"
 * whenever transformAnimated equals "True". The public SetAnim sets "animFull" when animation
 * equals "vl_07H".
 */
using UnityEngine;
using Naninovel;
using Naninovel.Commands;
using UnityEngine.SceneManagement;

public class vl_Transform_anim : MonoBehaviour
{

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Because this runs each frame, the trigger is set again every frame for as long as the
        // variable stays "True".
        SetAnim2();
    }

    public void SetAnim()
    {
        ICustomVariableManager manager = Engine.GetService<ICustomVariableManager>();
        // Returns without touching the Animator when no variable manager service is available.
        if (manager == null) return;

        if (manager.GetVariableValue("animation") == "vl_07H")
        {
            anim.SetTrigger("animFull");
        }

    }
    public void SetAnim2()
    {
        ICustomVariableManager manager = Engine.GetService<ICustomVariableManager>();
        if (manager == null) return;

        if (manager.GetVariableValue("transformAnimated") == "True")
        {
            anim.SetTrigger("resetAnim");
        }

    }
}
