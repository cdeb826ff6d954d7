/*
 * Each frame slides Nugget along x in proportion to the fishing controller's requiredFishingCount,
 * starting from its x at Start. For example, maxBar 31, a count of 10 and a start of 0 give 0 +
 * (31/31)*10 = 10. The result is clamped between -15 and 16.
 */
using UnityEngine;
using DG.Tweening;
using Naninovel;

public class CompulsaController : MonoBehaviour
{

    public FishingVLController Fishing;
    public GameObject Nugget;

    public float xMove;
    public float xOriginal;


    void Start()
    {

        xOriginal = Nugget.transform.localPosition.x;

        

    }


    void Update()
    {

        UpdateCompulsaUI();


    }



    void UpdateCompulsaUI()
    {

        xMove = xOriginal + ((31f / Fishing.maxBar) * Fishing.requiredFishingCount);


        if (xMove > 16)
        {

            xMove = 16;

        }
        else if (xMove < -15)
        {

            xMove = -15;

        }




        Nugget.transform.localPosition = new Vector3(xMove, Nugget.transform.localPosition.y, Nugget.transform.localPosition.z);




    }





}
