/*
 * Each frame shows this Image only when the RawImage on its grandparent's first child displays a
 * texture whose name differs from all three locked achievement names.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Naninovel;

public class CheckUnlockingStatus : MonoBehaviour
{

    GameObject go;

    string locked = "lockedAchievement";
    string locked2 = "lockedAchievement2";
    string locked3 = "lockedAchievement3";

    void Start()
    {

        // Fixed hierarchy: the RawImage is at parent.parent child 0 and is resolved once, at
        // Start.
        go = transform.parent.parent.GetChild(0).gameObject;

    }


    void Update()
    {


        CheckTrophyUnlockingStatus();

    }



    void CheckTrophyUnlockingStatus()
    {


        if (go.GetComponent<RawImage>().texture.name == locked || go.GetComponent<RawImage>().texture.name == locked2 || go.GetComponent<RawImage>().texture.name == locked3)
        {

            GetComponent<Image>().enabled = false;

        }
        else
        {

            GetComponent<Image>().enabled = true;

        }


    }


}
