/*
 * Controls one arrow target of the minigame: a hitable flag read by TouretteMinigameController,
 * the sprite's visibility, and the Animator's "active" bool. Start caches the Animator and
 * SpriteRenderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TouretteArrowController : MonoBehaviour
{
    public bool hitable;
    public Animator anim;
    public SpriteRenderer spr;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void EnableHitArea()
    {
        spr.enabled = true;
        // Stopping coroutines cancels any running pulse, and the sprite is set visible so it is
        // not left hidden mid-blink.
        StopAllCoroutines();
        hitable = true;
    }

    public void DisableHitArea()
    {
        spr.enabled = true;
        StopAllCoroutines();
        hitable = false;
    }

    public void GoToIdle()
    {
        spr.enabled = true;
        StopAllCoroutines();
        anim.SetBool("active", false);
    }

    public void PulseTarget()
    {
        StartCoroutine(PulseTargetCoroutine());
    }

    /// <summary>
    /// Blinks the sprite twice over 0.4 seconds and ends visible.
    /// </summary>
    IEnumerator PulseTargetCoroutine()
    {
        yield return new WaitForSeconds(0.1f);
        spr.enabled = false;
        yield return new WaitForSeconds(0.1f);
        spr.enabled = true;
        yield return new WaitForSeconds(0.1f);
        spr.enabled = false;
        yield return new WaitForSeconds(0.1f);
        spr.enabled = true;
    }
}
