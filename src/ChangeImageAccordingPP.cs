using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Finds CurrentTellaRio once at Start; ChangeImage throws if it was not found.
/// </summary>
public class ChangeImageAccordingPP : MonoBehaviour
{

    public Sprite img_mm66;
    public Sprite img_vl;

    GameObject CurrentPPController;


    void Start()
    {



        if (GameObject.Find("CurrentTellaRio") != null)
        {

            CurrentPPController = GameObject.Find("CurrentTellaRio");

        }

    }


    void Update()
    {


    }



    public void ChangeImage()
    {

        // Neither case assigns an image, so this call changes nothing.
        switch (CurrentPPController.GetComponent<CurrentTellaRioController>().cpp)
        {

            case "mm66":
                break;
            case "vl":
                break;

        }

    }


}
