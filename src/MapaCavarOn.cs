using UnityEngine;

using Naninovel;

/// <summary>
/// Shows its first child while the script variable mapaCavarOn equals the string "True". The check
/// is case-sensitive.
/// </summary>
public class MapaCavarOn : MonoBehaviour
{
    public string mapaCavarOn;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This polls every frame, so the overlay follows the variable without any callback.
        ActivateMapaCavar();

    }

    private void ActivateMapaCavar()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;
        mapaCavarOn = variableManager.GetVariableValue("mapaCavarOn");


        // Any value other than "True", including an empty or unset one, hides the map.
        if (mapaCavarOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
}
