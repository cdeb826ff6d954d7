/*
 * Fades a SpriteRenderer in. FadeIn starts a coroutine that waits waitToFade seconds, then adds
 * fade times the frame time to alpha each frame until alpha reaches 1.
 */
using UnityEngine;
using Naninovel;
using System.Collections;
using UnityEngine.Events;

public class FadeIn_pp : MonoBehaviour
{
    public float waitToFade;
    public float fade;

    public void FadeIn(){

        StartCoroutine(FadeInObject());
    }

    public IEnumerator FadeInObject(){

        
            yield return new WaitForSeconds(waitToFade);
        
            // The last step can take newalpha past 1, for example 0.98 plus 0.05 gives 1.03.
            while (gameObject.GetComponent<SpriteRenderer>().color.a < 1)
            {
                var sr = gameObject.GetComponent<SpriteRenderer>().color;
                float newalpha = sr.a + fade * Time.deltaTime;
                sr = new Color(sr.r, sr.g, sr.b, newalpha);

                gameObject.GetComponent<SpriteRenderer>().color = sr;           
                yield return null;
            }
    
    }

}
