using UnityEngine;

/// <summary>
/// Reports to the darts controller which board area the crosshair has entered.
/// </summary>
public class CrossHairController : MonoBehaviour
{
    public string colliderName;
    public GameObject DartController;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only colliders tagged "bk_dart" count. Leaving an area does not clear the last collider
        // recorded.
        if (other.gameObject.CompareTag("bk_dart")) {
            colliderName = other.gameObject.name;
            DartController.GetComponent<bkDartsController>().CurrentCollider = other.gameObject;
        }
    }
}
