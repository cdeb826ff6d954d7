/*
 * Fades the Image on this GameObject in or out. After waiting waitToFade seconds, a coroutine
 * changes the alpha by fade per second, once per frame, until it reaches 1 or 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FadePortraits : MonoBehaviour
{
    public float waitToFade;
    public float fade;
    
    public void FadeIn()
    {
        StartCoroutine(FadeInObject());
    }

    public void FadeOut()
    {
        StartCoroutine(FadeOutObject());
    }

    public IEnumerator FadeInObject()
    {
        yield return new WaitForSeconds(waitToFade);
        // Alpha grows by fade per second each frame, and the final step can go past 1. fade must
        // be above zero for this loop to end.
        while (gameObject.GetComponent<Image>().color.a < 1)
        {
            var tmpColor = gameObject.GetComponent<Image>().color;
            var tmpFloat = tmpColor.a + fade * Time.deltaTime;
            
            tmpColor = new Color (tmpColor.r, tmpColor.g, tmpColor.b, tmpFloat);
            gameObject.GetComponent<Image>().color = tmpColor;
            yield return null;
        }
    }
    
    public IEnumerator FadeOutObject()
    {
        yield return new WaitForSeconds(waitToFade);
        // Same steps as FadeInObject in reverse, and the last step can leave alpha just below 0.
        while (gameObject.GetComponent<Image>().color.a > 0)
        {
            var tmpColor = gameObject.GetComponent<Image>().color;
            var tmpFloat = tmpColor.a - fade * Time.deltaTime;
            
            tmpColor = new Color (tmpColor.r, tmpColor.g, tmpColor.b, tmpFloat);
            gameObject.GetComponent<Image>().color = tmpColor;
            yield return null;
        }
    }
}
