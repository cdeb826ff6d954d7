/*
 * Fades a UI Image's alpha in or out at fadeIntensity per second, one step per frame in a
 * coroutine. On start it waits waitToFade seconds and then fades out. DoFade lets other code
 * switch direction, cancelling any fade in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour {

    public float fadeIntensity;
    public float waitToFade;

    // Use this for initialization
     void Start ()
    {
        DoFade(0);
    }

    /// <summary>
    /// 0 fades out; any other value fades in.
    /// </summary>
    public void DoFade(int f)
    {
        // A new fade replaces the one still waiting or running.
        StopAllCoroutines();
        if (f == 0)
        {
            StartCoroutine(FadeOutObject());
        }
        else
        {
            StartCoroutine(FadeInObject());
        }
    }

    public IEnumerator FadeInObject()
    {
        // Example: fadeIntensity 2 takes about 0.5 s to go from 0 to 1. The last step is not
        // clamped, and a fadeIntensity of 0 or less never ends the loop.
        while (this.gameObject.GetComponent<Image>().color.a < 1)
        {
            Color objectColor = this.gameObject.GetComponent<Image>().color;
            float fadeAmount = objectColor.a + (fadeIntensity * Time.deltaTime);

            objectColor = new Color(objectColor.r, objectColor.g, objectColor.b, fadeAmount);
                        this.gameObject.GetComponent<Image>().color = objectColor;
            yield return null;
        }
    }

    public IEnumerator FadeOutObject()
    {
        yield return new WaitForSeconds(waitToFade);
        
        while (this.gameObject.GetComponent<Image>().color.a > 0)
        {
            Color objectColor = this.gameObject.GetComponent<Image>().color;
            float fadeAmount = objectColor.a - (fadeIntensity * Time.deltaTime);

            objectColor = new Color(objectColor.r, objectColor.g, objectColor.b, fadeAmount);
            this.gameObject.GetComponent<Image>().color = objectColor;

            yield return null;
        }
    }
}
