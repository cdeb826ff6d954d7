/*
 * Puts a locked or unlocked sprite on this object's Image according to endingLocked, and enables
 * or disables the ending-playback component chosen by the GameObject's name. Both are applied
 * again every frame. imageControl records which state was applied last, and CheckIfEnding reads it
 * to either log a refusal or call Play on the PlayScript component.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;
using Naninovel.UI;

public class ThumbnailEndingUnlocksController : MonoBehaviour
{
    public Sprite locked;
    public Sprite unlocked;

    public Image im; // Que sería en realidad la imagen del thumbnail

    public bool endingLocked;
    public int imageControl = 0; // se pasa a 1 o 2 según como esté

    // Start is called before the first frame update
    void Start()
    {
        // im is overwritten here with this object's own Image, so anything assigned in the
        // Inspector does not survive Start.
        im = GetComponent<Image>();
    }

    void Update()
    {
        ShowLockState();
    }

    void ShowLockState()
    {
        if(endingLocked)
        {
            im.sprite = locked;
            imageControl = 1;

            // desactivar el script del botón
            switch (gameObject.name)
            {
                case "Ending_1":
                    GetComponent<PlayVLEndingOne>().enabled = false;
                    break;
                case "Ending_2":
                    GetComponent<PlayVLEndingTwo>().enabled = false;
                    break;
                case "Ending_3":
                    GetComponent<PlayVLEndingThree>().enabled = false;
                    break;
                case "Ending_4":
                    GetComponent<PlayVLEndingFour>().enabled = false;
                    break;
                // Objects with any other name only get the sprite change; no component is toggled.
                default:
                    break;
            }
        }
        else
        {
            im.sprite = unlocked;
            imageControl = 2;

            // activar el script del botón
            switch (gameObject.name)
            {
                case "Ending_1":
                    GetComponent<PlayVLEndingOne>().enabled = true;
                    break;
                case "Ending_2":
                    GetComponent<PlayVLEndingTwo>().enabled = true;
                    break;
                case "Ending_3":
                    GetComponent<PlayVLEndingThree>().enabled = true;
                    break;
                case "Ending_4":
                    GetComponent<PlayVLEndingFour>().enabled = true;
                    break;
                default:
                    break;
            }
        }
    }

    public void CheckIfEnding()
    {
        // imageControl is 0 until the first Update runs, so a call before then takes the else
        // branch and plays.
        if (imageControl == 1)
        {
            Debug.Log("No podés ver el final");
        }
        else
        {
            Debug.Log("Vas a ver el final");
            GetComponent<PlayScript>().Play();
        }
    }
}
