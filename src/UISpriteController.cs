using UnityEngine;

public class UISpriteController : MonoBehaviour
{
    private void Awake()
    {
        // Keeps the title art alive across scene loads so TitleController can find it by name in
        // any scene.
        DontDestroyOnLoad(gameObject);
    }



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
