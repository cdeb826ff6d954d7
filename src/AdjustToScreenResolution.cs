using UnityEngine;

public class AdjustToScreenResolution : MonoBehaviour
{
    RectTransform rect;

    public float lastResolution;
    public float currentResolution;
    
    // Start is called before the first frame update
    void Start()
    {
        rect = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        CalculateResolution();
    }


    void CalculateResolution()
    {
        // Integer division, so the scale only takes whole steps: a 1920-wide screen gives 4, not
        // 4.5, and widths under 426 give 0.
        currentResolution = Screen.width / 426; //actual width / game resolution width

        // Scale is rewritten only when the step changes, not every frame.
        if (lastResolution != currentResolution)
        {
            lastResolution = currentResolution;
            ChangeScale();
        }
    }

    void ChangeScale()
    {
        rect.localScale = new Vector3(currentResolution, currentResolution, currentResolution);
    }
}
