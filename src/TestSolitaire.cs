/*
 * When this object's collider is clicked, it moves right by 0 to 2.5 units and up by 0 to 1.5
 * units, keeping its z.
 */
using UnityEngine;

public class TestSolitaire : MonoBehaviour
{

    
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }


    private void OnMouseDown()
    {
       gameObject.transform.position = new Vector3(transform.position.x + Random.Range(0, 2.5f), transform.position.y + Random.Range(0, 1.5f), transform.position.z);
    }
}
