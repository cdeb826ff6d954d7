/*
 * Tracks in isInside whether a 2D trigger collider overlaps this object. occupied and targetNumber
 * are public fields this class never reads.
 */
using UnityEngine;
using DG.Tweening;
using Naninovel;

public class CheckFishingTarget : MonoBehaviour
{
    public bool isInside;

    public bool occupied;
    public int targetNumber;



    void Start()
    {


    }



    void Update()
    {


    }


    private void OnTriggerEnter2D(Collider2D col)
    {


        isInside = true;

    }

    private void OnTriggerExit2D(Collider2D col)
    {

        // Cleared on any exit, even if another collider still overlaps.
        isInside = false;

    }



}
