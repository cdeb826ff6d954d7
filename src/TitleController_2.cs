/*
 * Shows a given sprite on the scene object named UISpriteController_2, fading it in after a
 * one-second wait, and hides it again. Both public methods find that object by name on each call
 * and do nothing when it is missing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TitleController_2 : MonoBehaviour
{
    SpriteRenderer spr;

    public void ActivateTitleImage(Sprite sprite)
    {
        GameObject titleImage = GameObject.Find("UISpriteController_2");

        if(titleImage != null)
        {
            spr = titleImage.GetComponent<SpriteRenderer>();
            spr.sprite = sprite;
            spr.enabled = true;
            StartCoroutine(FadeInImage(spr, 1, 1));
        }
        
    }

    public void DeactivateTitleImage()
    {
        GameObject titleImage = GameObject.Find("UISpriteController_2");
        if (titleImage != null)
        {
            spr = titleImage.GetComponent<SpriteRenderer>();
            // A fade still waiting or running is stopped, and alpha is zeroed so the next
            // activation fades in from transparent.
            StopAllCoroutines();
            spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 0f);
            spr.enabled = false;
        }

    }
    IEnumerator FadeInImage(SpriteRenderer sprite, float aValue, float aTime)
    {
        yield return new WaitForSeconds(1f);
        float alpha = sprite.color.a;

        // loop over 1 second
        float t = 0;
        while (t < 1f)
        {
            // Alpha moves from its starting value toward aValue as t rises by deltaTime/aTime each
            // frame, so with aTime 1 the fade takes about a second. RGB is forced to white.
            Color newColor = new Color(1f, 1f, 1f, Mathf.Lerp(alpha, aValue, t));
            sprite.color = newColor;

            yield return null;
            t += Time.deltaTime / aTime;
        }
        sprite.color = new Color(1f, 1f, 1f, aValue);
    }
}
