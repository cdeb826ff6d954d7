/*
 * Each frame copies waitingTime from the FishingVLController on the controller object. DelayUp and
 * DelayDown wait that many seconds, then set that controller's fishingState to 2 or 1
 * respectively.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Naninovel;
using UnityEngine;
using Random = UnityEngine.Random;


public class FishingLimitColliderController : MonoBehaviour
{
    public int boundary;
    public GameObject controller;
    public float waitingTime;

    void Start()
    {
        
    }

    void Update()
    {
        UpdateWaitingTime();
    }
    
    void UpdateWaitingTime()
    {
        // controller must carry a FishingVLController, because GetComponent is called every frame
        // and its result is used directly.
        waitingTime = controller.GetComponent<FishingVLController>().waitingTime;
    }

    IEnumerator DelayUp()
    {
        yield return new WaitForSeconds(waitingTime);
        controller.GetComponent<FishingVLController>().fishingState = 2;
    }

    IEnumerator DelayDown()
    {
        yield return new WaitForSeconds(waitingTime);
        controller.GetComponent<FishingVLController>().fishingState = 1;
    }
}
