/*
 * Every frame sets this Image's sprite from the story key G_tellaRio: bk uses the bk sprite, while
 * mm66 and vl use the normal one.
 */
using Naninovel;
using UnityEngine.UI;
using UnityEngine;

public class ShoulderIconAccordingPP : MonoBehaviour
{
    private Image img;
    public Sprite normal;
    public Sprite bk;
    private string tellaRio;

    // Start is called before the first frame update
    void Start()
    {
        // Cached once and used by Update, so an Image component must be on this object.
        img = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        CorrectShoulderIconAccordingPP();
    }

    void CorrectShoulderIconAccordingPP()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager == null) { return; }

        tellaRio = customVariableManager.GetVariableValue("G_tellaRio");

        // Any other key, including null, leaves the current sprite.
        switch(tellaRio)
        {
            case "mm66" : img.sprite = normal; break;
            case "vl" : img.sprite = normal; break;
            case "bk" : img.sprite = bk ; break;
        }
    }
}
