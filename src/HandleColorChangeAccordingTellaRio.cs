using UnityEngine;
using UnityEngine.UI;

using Naninovel;

/// <summary>
/// Tints this Image with one of three colors chosen by the "G_tellaRio" story variable.
/// </summary>
public class HandleColorChangeAccordingTellaRio : MonoBehaviour
{
    public Color vl;
    public Color mm66;
    public Color bk;

    private string tellaRio;
   

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void ChangeColorHandleAccordingTellaRio(string pp)
    {
        // Any value other than "vl", "mm66" or "bk" leaves the current color unchanged.
        if(pp == "vl")
        {
            gameObject.GetComponent<Image>().color = vl;
        }
        else if (pp == "mm66")
        {
            gameObject.GetComponent<Image>().color = mm66;
        }
        else if (pp == "bk")
        {
            gameObject.GetComponent<Image>().color = bk;
        }
    }

    /// <summary>
    /// Runs on every enable so the color follows the variable each time the UI is shown.
    /// </summary>
    private void OnEnable()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>(); if (variableManager == null) return;
        tellaRio = variableManager.GetVariableValue("G_tellaRio");
        ChangeColorHandleAccordingTellaRio(tellaRio);
    }



}
