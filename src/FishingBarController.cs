/*
 * Holds nine GameObject references set in the Inspector. Start and Update are empty, so the
 * component does nothing on its own.
 */
using UnityEngine;

public class FishingBarController : MonoBehaviour
{
    public GameObject slot1;
    public GameObject slot2;
    public GameObject slot3;
    public GameObject slot4;
    public GameObject slot5;
    public GameObject slot6;
    public GameObject slot7;
    public GameObject slot8;
    public GameObject slot9;
    
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
