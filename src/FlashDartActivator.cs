/*
 * Blinks this object's sprite on request: FlashActivator and FlashActivatorBullsEye each start
 * their own coroutine, so overlapping calls interleave their toggles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlashDartActivator : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void FlashActivator() {
        StartCoroutine(Flash());
    }
    public void FlashActivatorBullsEye() {
        StartCoroutine(FlashBullsEye());
    }

    /// <summary>
    /// Two visible pulses of 0.1 s, ending hidden after about 0.4 s.
    /// </summary>
    IEnumerator Flash() {
        GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
    }
    /// <summary>
    /// Three faster pulses of 0.05 s, ending hidden with no trailing wait.
    /// </summary>
    IEnumerator FlashBullsEye() {
        GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.05f);
        GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.05f);
        GetComponent<SpriteRenderer>().enabled = false;

    }
}
