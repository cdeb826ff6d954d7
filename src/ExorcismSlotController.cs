using UnityEngine;

/// <summary>
/// Reads a board coordinate from names: h from the parent object's name and v from this object's
/// own name.
/// </summary>
public class ExorcismSlotController : MonoBehaviour
{
    public int h;
    public int v;

    // Start is called before the first frame update
    void Start()
    {
        SetCoordinates();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void SetCoordinates()
    {
        string slotName = gameObject.name;
        string rowName = transform.parent.gameObject.name;
        // Names must be plain integers such as "3"; any other name leaves the coordinate at 0
        // without error.
        int.TryParse(rowName, out h);
        int.TryParse(slotName, out v);
    }
}
