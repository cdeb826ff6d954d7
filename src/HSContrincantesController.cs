/*
 * Turns on the sprites of this object's first five children by name, with each name fixed to one
 * child index in order. Showing is cumulative: naming a second child does not hide the first. Only
 * "null" hides all five.
 */
using UnityEngine;

public class HSContrincantesController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void HSContrincante(string command)
    {
        // Matching is exact and case-sensitive, so "sue" or an unlisted name changes nothing; a
        // null reference also matches no case.
        switch (command)
        {
            case "Sue":
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                break;
            case "Gary":
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                break;
            case "Rob":
                transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                break;
            case "Scott":
                transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                break;
            case "Terry":
                transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                break;
            // This is the text "null", not a null reference.
            case "null":
                transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                transform.GetChild(3).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                transform.GetChild(4).gameObject.GetComponent<SpriteRenderer>().enabled = false;
                break;

        }
    }
}
