using Naninovel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the trophy image unless the parent thumbnail reports imageControl equal to 1; the parent
/// must carry ThumbnailEndingUnlocksController.
/// </summary>
public class EndingGalleryTrophy : MonoBehaviour
{
    Image trophy;

    // Start is called before the first frame update
    void Start()
    {
        trophy = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        CheckIfTrophyUnlocked();
    }

    private void CheckIfTrophyUnlocked()
    {
        if(transform.parent.gameObject.GetComponent<ThumbnailEndingUnlocksController>().imageControl == 1) { trophy.enabled = false; }
        else { trophy.enabled = true; }
        
        
        

        
    }
}
