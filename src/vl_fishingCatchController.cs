/*
 * Each frame, parses the vl_fishingCatches variable and shows this object's Image only when that
 * count has reached catchNumber.
 */
using UnityEngine;
using UnityEngine.UI;
using Naninovel;

public class vl_fishingCatchController : MonoBehaviour
{
    public int catchNumber;
    public int currentCatches;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        ShowUI();
    }

    void ShowUI()
    {
        ICustomVariableManager manager = Engine.GetService<ICustomVariableManager>();
        if (manager == null) return;

        // If parsing fails, currentCatches becomes 0. For example, with catchNumber 3, the value
        // "2" hides the image and "3" shows it.
        int.TryParse(manager.GetVariableValue("vl_fishingCatches"),out currentCatches);

        if (catchNumber <= currentCatches)
        {
            GetComponent<Image>().enabled = true;
        }
        else
        {
            GetComponent<Image>().enabled = false;
        }
    }
}
