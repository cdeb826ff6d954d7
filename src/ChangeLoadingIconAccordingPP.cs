/*
 * Points this RawImage at the loading texture for the given theme key. Only vl and mm66 are
 * handled, so bk or any other key keeps the current texture.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeLoadingIconAccordingPP : MonoBehaviour
{

    public Texture loading_mm66;
    public Texture loading_vl;

    public void ChangeLoadingAccordingTellaRio(string pp)
    {

        switch (pp)
        {

            case "vl":

                gameObject.GetComponent<RawImage>().texture = loading_vl;

                break;

            case "mm66":

                gameObject.GetComponent<RawImage>().texture = loading_mm66;

                break;




        }

    }

}
