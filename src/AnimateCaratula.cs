/*
 * Once Naninovel's localization service is available, the visibility of this sprite renderer
 * drives an Animator every frame. While it is visible, the "anim" trigger is set and a name sprite
 * child is shown after 0.2 seconds. While it is hidden, the "desanim" trigger is set and the name
 * is hidden. Child 1 holds the name for the "ja" locale and child 0 for any other locale.
 */
using UnityEngine;
using Naninovel;

public class AnimateCaratula : MonoBehaviour
{
    SpriteRenderer spr;
    Animator anim;
    private ILocalizationManager localizationManager;
    bool control = true; //to alter between bool value

    // Start is called before the first frame update
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
       // The service is fetched again every frame, and the frame is skipped while it is null.
       localizationManager = Engine.GetService<ILocalizationManager>();

       if(localizationManager == null)
       {
           return;
       }

        CheckSpriteRenderer();
    }

    void CheckSpriteRenderer()
    {
        if(spr.enabled)
        {
            anim.SetTrigger("anim");
            // control allows only one delayed SetName for each visible stretch, and it is reset
            // once the renderer is hidden.
            if(control)
            {
                Invoke("SetName", 0.2f);
                control = false;
            }
        }
        else
        {
            anim.SetTrigger("desanim");
            control = true;
            RemoveName();
        }
    }

    void SetName()
    {
        if(localizationManager.SelectedLocale == "ja")
        {
            gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
        }      
    }

    void RemoveName()
    {
        if(localizationManager.SelectedLocale == "ja")
        {
            gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
        }
        else
        {
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
