using UnityEngine;

using Naninovel;

/// <summary>
/// Turns on the title screen for the current episode, chosen by the values in
/// CurrentTellaRioController.
/// </summary>
public class MegaTitleScreenController : MonoBehaviour
{
    private GameObject go;
    private string cpp;
    private bool demo;
    public GameObject vl, vl_demo, mm66, mm66_demo;
    // Start is called before the first frame update
    void Start()
    {
        // Without that object, cpp stays null and demo stays false, so no title screen is
        // activated.
        if (GameObject.Find("CurrentTellaRio") != null)
        {
            go = GameObject.Find("CurrentTellaRio");
            cpp = go.GetComponent<CurrentTellaRioController>().cpp;
            demo = go.GetComponent<CurrentTellaRioController>().demo;
        }
        
        SetCurrentTellaRioTitleScreen();
    }

    

    private void SetCurrentTellaRioTitleScreen()
    {
        // Only "vl" and "mm66" are handled. Any other value leaves all four screens as they were.
        if (cpp == "vl")
        {
            if(demo == false)
            {
                vl.SetActive(true);
            }
            else
            {
                vl_demo.SetActive(true);
            }
        }
        else if (cpp == "mm66")
        {
            if (demo == false)
            {
                mm66.SetActive(true);
            }
            else
            {
                mm66_demo.SetActive(true);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
