/*
 * Plays the badge's "enter" animation while the title object is parented under an object named
 * "ModalUI". The animation is cleared when the title leaves that parent or when the upcoming
 * object is moved under it. The checks run only after a setter has been called and 2 seconds have
 * passed since Start. Awake first shifts the parent left according to screen width.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;


public class BadgeController : MonoBehaviour
{
    GameObject title;
    GameObject upcoming;
    GameObject endings;
    SpriteRenderer spr;

    bool controlGo = false;
    /// <summary>
    /// Set false once "enter" is turned on, so it is set only once until some branch clears it.
    /// </summary>
    bool control = true;
    
    Animator anim;

    bool start = false;
    void Awake()
    {
        AdjustPosition();
    }
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        StartCoroutine(InitialFadeStart());
    }

    IEnumerator InitialFadeStart()
    {
        yield return new WaitForSeconds(2.0f);
        start = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(controlGo)
        {
            UpdateBadgePosition();
        }
    }

    void UpdateBadgePosition()
    {
        // The title turns the animation on, but the block below runs right after it in the same
        // frame. If upcoming is also under "ModalUI", "enter" is turned off again.
        if(title.transform.parent.gameObject.name == "ModalUI" && start)
        {
            if(control)
            {
                control = false;
                anim.SetBool("enter", true);
            }
        }
        else if(upcoming.transform.parent.gameObject.name != "ModalUI" && start)
        {
            control = true;
            anim.SetBool("enter", false);
        }


        // Each pass reads the parents of both title and upcoming.
        if(upcoming.transform.parent.gameObject.name == "ModalUI" && start)
        {
            control = true;
            anim.SetBool("enter", false);
        }
        else if(title.transform.parent.gameObject.name != "ModalUI" && start)
        {
            control = true;
            anim.SetBool("enter", false);
        }

    }

    public void setTitleGameObject(GameObject go)
    {
        title = go;
        controlGo = true;

    }
    public void setUpcomingGameObject(GameObject go)
    {
        upcoming = go;
        controlGo = true;
    }

    public void setEndingGalleryGameObject(GameObject go)
    {
        endings = go;
        controlGo = true;
    }

    void AdjustPosition() //adjust cg counter position depending of current resolution (16:9, 16:10, 3:2 and ultrawide (21:9 and 25:9))
    {
        float resolutionDesired = (float)Screen.width / 426f;
        // For example, width 1366 gives 3.2066 with fraction 0.2066, a 0.1 shift. Width 1920 gives
        // 4.507, a 0.2 shift. Width 1280 gives 3.0047, no shift.
        float firstDigit = resolutionDesired - (int)resolutionDesired; //taking first digit of number (e.g. 4.1666 - 4 = 0.16666), so I can obtain the current resolution aspect ratio
        float aspectRatio = (float)Screen.width / (float)Screen.height;

        // A fraction of exactly 0.3, or of 0.1 or less, matches neither branch and leaves the
        // parent in place.
        if(firstDigit > 0.1f && firstDigit < 0.3f)
        {
            transform.parent.position = new Vector3(transform.parent.position.x - 0.1f, transform.parent.position.y, transform.parent.position.z);
        }
        else if(firstDigit > 0.3f)
        {
            transform.parent.position = new Vector3(transform.parent.position.x - 0.2f, transform.parent.position.y, transform.parent.position.z);
        }

    }
}
