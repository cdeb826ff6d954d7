/*
 * Moves and rotates a marker from the flags of the fosforoController on its parent, which both
 * public methods read afresh on each call. Neither method keeps state, so they can be called in
 * any order. If the parent lacks that component, GetComponent gives null and reading a flag
 * throws.
 */
using UnityEngine;

public class FosforosMarkerController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void UIPositioning()
    {
        // Only a horizontal parent changes the position; any other parent leaves the marker where
        // it is.
        if (transform.parent.gameObject.GetComponent<fosforoController>().horizontal)
        {
            if (transform.parent.gameObject.GetComponent<fosforoController>().left)
            {
                Debug.Log(transform.parent.gameObject.name);
                // Keeps local x and z and sets only y, so a left parent puts the marker at -0.05
                // and any other horizontal parent at 0.05.
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, -0.05f, this.transform.localPosition.z);


            }
            else
            {
                this.transform.localPosition = new Vector3(this.transform.localPosition.x, 0.05f, this.transform.localPosition.z);


            }
        }
    }

    public void RearrangeOrientation()
    {
        // Vertical is checked first, so if both vertical and horizontal are set, the horizontal
        // branch is never reached; if neither is set, the rotation is left unchanged.
        if (transform.parent.GetComponent<fosforoController>().vertical)
        {
            // An up parent that is not active still falls through to the zero rotation below.
            if (transform.parent.GetComponent<fosforoController>().up && transform.parent.GetComponent<fosforoController>().active)
            {
                Vector3 uiRot = new Vector3(0.0f, 0.0f, 180.0f);
                // eulerAngles sets the world rotation, so the parent's own rotation does not add
                // to it.
                this.transform.eulerAngles = uiRot;
            }
            else
            {
                Vector3 uiRot = new Vector3(0.0f, 0.0f, -0.0f);
                this.transform.eulerAngles = uiRot;
            }
        }
        else if (transform.parent.GetComponent<fosforoController>().horizontal)
        {
            if (transform.parent.GetComponent<fosforoController>().left && transform.parent.GetComponent<fosforoController>().active)
            {
                Vector3 uiRot = new Vector3(0.0f, 0.0f, 180.0f);
                this.transform.eulerAngles = uiRot;
            }
            else
            {
                Vector3 uiRot = new Vector3(0.0f, 0.0f, -0.0f);
                this.transform.eulerAngles = uiRot;
            }
        }


    }
}
