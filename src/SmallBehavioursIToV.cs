/*
 * More small scene behaviours. Most poll every frame, either mirroring a SpriteRenderer's enabled
 * state or Naninovel custom variables into animators, sprites and text. The set*Go scripts
 * register their GameObject with controllers found by name at Start. shootingController is a
 * Naninovel script command that reads the current target variable and tilts the matching target
 * object.
 */
using System;
using System.Collections;
using Naninovel;
using TMPro;
using UnityEngine;

/// <summary>
/// A plus or minus icon on a marker. It shows only while the parent marker's sprite is shown.
/// </summary>
public class iconHelpController : MonoBehaviour
{
    public Sprite minus;
    public Sprite plus;
    private GameObject generalMarker;

    private void Start()
    {
        generalMarker = transform.parent.gameObject;
    }

    /// <summary>
    /// Any string other than "plus" or "minus" leaves the sprite and position unchanged. Each icon
    /// gets its own fixed offset relative to the parent.
    /// </summary>
    public void iconHelper(string icon)
    {
        if (icon == "plus")
        {
            GetComponent<SpriteRenderer>().sprite = plus;
            transform.localPosition = new Vector3(0.07f, 0.03f, transform.localPosition.z);
        }
        else if (icon == "minus")
        {
            GetComponent<SpriteRenderer>().sprite = minus;
            transform.localPosition = new Vector3(-0.08f, 0.03f, transform.localPosition.z);
        }
    }

    private void Update()
    {
        ControlRendering();
    }

    private void ControlRendering()
    {
        GetComponent<SpriteRenderer>().enabled = generalMarker.GetComponent<SpriteRenderer>().enabled;
    }
}

public class leeDisappearController : MonoBehaviour
{
    private Animator anim;

    private void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    private void Update()
    {
        CheckAnimation();
    }

    /// <summary>
    /// Uses the same rule as the goat animation: "Null" leaves leeDisappear untouched, "False"
    /// clears it, and any other value sets it.
    /// </summary>
    private void CheckAnimation()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        string leeDisappear = variableManager.GetVariableValue("leeDisappear");
        if (leeDisappear != "Null")
        {
            anim.SetBool("leeDisappear", leeDisappear != "False");
        }
    }
}

/// <summary>
/// Starts the quick-time animation once each time this sprite becomes visible. control acts as an
/// edge latch so the trigger is not repeated while it stays visible.
/// </summary>
public class qte_bk : MonoBehaviour
{
    public bool control;
    private Animator anim;
    private SpriteRenderer spr;

    private void Start()
    {
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        CheckAnim();
        CheckControl();
    }

    private void CheckControl()
    {
        if (!spr.enabled && control)
        {
            control = false;
        }
    }

    private void CheckAnim()
    {
        if (!control && spr.enabled)
        {
            // The office bar is first jumped to its InactiveBar state so every showing starts from
            // the same point.
            if (gameObject.name == "qte_oficina")
            {
                anim.Play("InactiveBar");
            }
            anim.SetTrigger("active");
            control = true;
        }

        // Clearing the latch on hide lets the next showing trigger again.
        if (control && !spr.enabled)
        {
            control = false;
        }
    }
}

public class setEndingGo : MonoBehaviour
{
    private void Start()
    {
        // Needs an object named "Badge" with a BadgeController in the scene when this starts.
        GameObject.Find("Badge").GetComponent<BadgeController>().setEndingGalleryGameObject(gameObject);
    }

    private void Update()
    {
    }
}

public class setTitleGo : MonoBehaviour
{
    private void Start()
    {
        GameObject.Find("Badge").GetComponent<BadgeController>().setTitleGameObject(gameObject);
        // Registers the title object with both the badge and the character reference fader.
        GameObject.Find("CharacterReference").GetComponent<FadeIn_pp_img>().setTitleGameObject(gameObject);
    }

    private void Update()
    {
    }
}

public class setUpcomingGo : MonoBehaviour
{
    private void Start()
    {
        GameObject.Find("Badge").GetComponent<BadgeController>().setUpcomingGameObject(gameObject);
    }

    private void Update()
    {
    }
}

/// <summary>
/// Naninovel script command shootBullet. It tilts the gallery target named in the variable
/// wg_currentTarget.
/// </summary>
[Command.CommandAlias("shootBullet")]
public class shootingController : Command
{
    private static readonly string[] targetNames =
    {
        "wg_1", "wg_2", "wg_3", "wg_4", "wg_5", "wg_6",
        "wg_7", "wg_8", "wg_9", "wg_10", "wg_11", "wg_12"
    };

    public override UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        string currentTarget = Engine.GetService<ICustomVariableManager>().GetVariableValue("wg_currentTarget");
        AddImpact(currentTarget);
        return UniTask.CompletedTask;
    }

    public void AddImpact(string impact)
    {
        // Only the twelve names wg_1 to wg_12 pass. Any other value, including an empty one, does
        // nothing.
        if (Array.IndexOf(targetNames, impact) < 0) return;

        GameObject target = GameObject.Find(impact);
        if (target != null)
        {
            target.GetComponent<WinansGunController>().MakeTilt(target);
        }
    }
}

public class shootingStarLeeAnimController : MonoBehaviour
{
    private Animator anim;
    private SpriteRenderer spr;

    private void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        spr = gameObject.GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        CheckAnimation();
    }

    /// <summary>
    /// start is true only while this sprite is shown and the "04Ic" icon is hidden. If that icon is
    /// not found, the bool keeps its last value.
    /// </summary>
    private void CheckAnimation()
    {
        if (spr.enabled)
        {
            GameObject icon = GameObject.Find("04Ic");
            if (icon != null)
            {
                anim.SetBool("start", !icon.GetComponent<SpriteRenderer>().enabled);
            }
        }
        else
        {
            anim.SetBool("start", false);
        }
    }
}

public class showIntroText : MonoBehaviour
{
    private TextMeshProUGUI tmp;
    public Vector3 normal;
    public Vector3 chapter_1;
    private RectTransform rectTransform;
    private bool control = true;

    private void Start()
    {
        tmp = GetComponent<TextMeshProUGUI>();
        rectTransform = GetComponent<RectTransform>();
    }

    private void Update()
    {
        ShowTextIfIntro();
    }

    /// <summary>
    /// Shows the intro caption after a delay that depends on the animation variable: 2.4 s for the
    /// first character set and 3.4 s for the rest. empty_boulder also moves the caption to the
    /// chapter_1 position.
    /// </summary>
    private void ShowTextIfIntro()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        string animation = variableManager.GetVariableValue("animation");
        if (animation == "character_lee" || animation == "character_holt" || animation == "character_victoria" || animation == "character_jimmy")
        {
            // control ensures the delay coroutine starts only once per matching animation, not
            // every frame.
            if (control)
            {
                control = false;
                StartCoroutine(DelayRendering(2.4f));
                rectTransform.anchoredPosition = normal;
            }
        }
        else if (animation == "character_xantos80" || animation == "character_jimmy50" || animation == "character_jimmy80" || animation == "character_christine50" || animation == "character_christine80" || animation == "character_lou80" || animation == "character_boulder")
        {
            if (control)
            {
                control = false;
                StartCoroutine(DelayRendering(3.4f));
                rectTransform.anchoredPosition = normal;
            }
        }
        else if (animation == "empty_boulder")
        {
            if (control)
            {
                control = false;
                StartCoroutine(DelayRendering(3.4f));
                rectTransform.anchoredPosition = chapter_1;
            }
        }
        else
        {
            // Any other animation cancels a pending reveal, hides the text and re-arms the latch.
            StopAllCoroutines();
            control = true;
            tmp.enabled = false;
        }
    }

    private IEnumerator DelayRendering(float delay)
    {
        yield return new WaitForSeconds(delay);
        tmp.enabled = true;
    }
}

/// <summary>
/// Castle animation driver. Update fires resetAnim on every frame while castleAnimated is "True".
/// SetAnim fires animFull only for "vl_castillo_03r" and is not called from this class.
/// </summary>
public class vl_Castle_anim : MonoBehaviour
{
    private Animator anim;

    private void Start()
    {
        anim = GetComponent<Animator>();
    }

    private void Update()
    {
        SetAnim2();
    }

    public void SetAnim()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        if (variableManager.GetVariableValue("animation") == "vl_castillo_03r")
            anim.SetTrigger("animFull");
    }

    public void SetAnim2()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        if (variableManager.GetVariableValue("castleAnimated") == "True")
            anim.SetTrigger("resetAnim");
    }
}
