/*
 * Drives a fishing round through Naninovel custom variables. Each frame it shows or hides its
 * first child from fishingVarneyLakeOn, publishes rippleOn, checks whether the bar count has
 * reached the current catch's goal, and rebuilds catch odds from vl_fishingPlace. Script commands
 * arrive through FishingCommand. The ripple commands run a self-restarting coroutine over the
 * Ripples children. SetCatch rolls a number against the min/max ranges, then seeds the
 * FishingVLController's maxBar, requiredFishingCount and currentCatch. On success it waits 0.2 s,
 * switches fishing off and resets pesca.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Naninovel;
using UnityEngine;
using Random = UnityEngine.Random;

public class FishingVLActivator : MonoBehaviour
{
    public string fishingVarneyLakeOn;
    
    public GameObject Ripples;
    public bool rippleOn;
    public float lowerRandom;
    public float upperRandom;

    /// <summary>
    /// Divides the chosen catch's maxBar to give the starting requiredFishingCount. With 2 and a
    /// goal of 10, the count starts at 5.
    /// </summary>
    public int divisorInicial = 2;
    
    /// <summary>
    /// Each minN/maxN pair is an inclusive range of roll values that selects catch N in SetCatch.
    /// Setting both to -1 disables the slot, since the roll is never negative.
    /// </summary>
    public int min1;
    public int max1;
    
    public int min2;
    public int max2;
    
    public int min3;
    public int max3;

    public int min4;
    public int max4;

    public int min5;
    public int max5;

    public int min6;
    public int max6;
    
    public int min7;
    public int max7;

    /// <summary>
    /// Index 1 to 7 of the rolled catch, matching the minN/maxN slots. 0 means none, so the switch
    /// in CheckScore does nothing.
    /// </summary>
    public int _catch;

    public int pesca;

    public FishingVLController Fishing;

    /// <summary>
    /// Per-catch goals: SetCatch copies one of these into maxBar, and CheckScore reports success
    /// once requiredFishingCount reaches that same value.
    /// </summary>
    public int sabalo_c;
    public int sabaloAlbino_c;
    public int bagre_c;
    public int trucha_c;
    public int anguila_c;
    public int zapato_c;
    public int fedora_c;

    void Start()
    {
        
    }
    
    /// <summary>
    /// Runs every frame, so the variable mirrors and the odds table are refreshed continuously, not
    /// only on command.
    /// </summary>
    void Update()
    {
        ActivateFishingVarneyLake();
        CheckRipple();
        CheckScore();
        CatchOddsPerLocation();
    }

    /// <summary>
    /// Publishes the flag to scripts as the string "True" or "False" every frame, so changes made
    /// by the ripple coroutine show up within a frame.
    /// </summary>
    void CheckRipple()
    {
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;

        if (rippleOn)
        {
            varManager.SetVariableValue("rippleOn", "True");
        }
        else
        {
            varManager.SetVariableValue("rippleOn", "False");
        }
    }
    
    void ActivateFishingVarneyLake()
    {
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;

        // Only the exact string "True" shows child 0. Any other value, including an unset
        // variable, hides it.
        fishingVarneyLakeOn = varManager.GetVariableValue("fishingVarneyLakeOn");

        if (fishingVarneyLakeOn == "True")
        {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    
    /// <summary>
    /// Maps a command name to its method. Names not listed here are ignored without error.
    /// </summary>
    public void FishingCommand(string command)
    {
        switch (command)
        {
            case "GenerateRipple":
                GenerateRipple();
                break;
            case "AnimateRipple":
                AnimateRipple();
                break;
            case "DeactivateRipple":
                DeactivateRipple();
                break;
            case "SetCatch":
                SetCatch();
                break;
            case "ResetPesca":
                ResetPesca();
                break;
            case "CatchOddsPerLocation":
                CatchOddsPerLocation();
                break;
            case "NoFedora":
                NoFedora();
                break;
        }
    }

    void CatchOddsPerLocation()
    {
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;
        
        // Only places "1" and "2" are handled, and any other value leaves every range as it was.
        var place = varManager.GetVariableValue("vl_fishingPlace");
        var zapatoCaught = varManager.GetVariableValue("zapatoCaught");
        var fedoraCaught = varManager.GetVariableValue("fedoraCaught");

        switch (place)
        {
            // Place 1 turns off slots 1 and 2 and gives bagre 0-30 and trucha 31-65. NoFedora then
            // splits 66-100 among slots 5 to 7.
            case "1":
                min1 = -1;
                max1 = -1;
                
                min2 = -1;
                max2 = -1;
                
                min3 = 0;
                max3 = 30;
                
                min4 = 31;
                max4 = 65;
                
                NoFedora();
                break;
            // Place 2 uses two slots, sabalo 0-80 and sabaloAlbino 81-100, and sets every other
            // slot to -1.
            case "2":
                min1 = 0;
                max1 = 80;
                
                min2 = 81;
                max2 = 100;

                min3 = -1;
                max3 = -1;

                min4 = -1;
                max4 = -1;

                min5 = -1;
                max5 = -1;

                min6 = -1;
                max6 = -1;

                min7 = -1;
                max7 = -1;
                break;
        }
    }

    /// <summary>
    /// Splits 66-100 among anguila, zapato and fedora according to which items are already caught.
    /// A caught item's slot is disabled and its share goes to anguila. Values other than exactly
    /// "True" or "False" match no branch, so slots 5 to 7 stay unchanged.
    /// </summary>
    void NoFedora()
    {
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;

        var zapatoCaught = varManager.GetVariableValue("zapatoCaught");
        var fedoraCaught = varManager.GetVariableValue("fedoraCaught");

        if (zapatoCaught == "True" && fedoraCaught == "True")
        {
            min6 = -1;
            max6 = -1;

            min7 = -1;
            max7 = -1;

            min5 = 66;
            max5 = 100;
        }
        else if(zapatoCaught == "False" && fedoraCaught == "True")
        {
            min7 = -1;
            max7 = -1;
            
            min5 = 66;
            max5 = 92;
            
            min6 = 93;
            max6 = 100;
        } 
        else if(zapatoCaught == "True" && fedoraCaught == "False")
        {
            min6 = -1;
            max6 = -1;
            
            min5 = 66;
            max5 = 97;
            
            min7 = 98;
            max7 = 100;
        }
        else if(zapatoCaught == "False" && fedoraCaught == "False")
        {
            // Neither item caught: anguila 66-92, zapato 93-97, fedora 98-100.
            min7 = 98;
            max7 = 100;
            
            min6 = 93;
            max6 = 97;
            
            min5 = 66;
            max5 = 92;
        }
    }
    
    void ResetPesca()
    {
        pesca = 0;
    }

    public void CheckScore()
    {
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;
        
        // A count of zero or below ends the round as a failure. pescaOk becomes False, fishing is
        // switched off, and _catch is cleared so the switch below cannot fire until the next
        // SetCatch.
        if (Fishing.requiredFishingCount <= 0)
        {
            varManager.SetVariableValue("pescaOk", "False");
            varManager.SetVariableValue("fishingVarneyLakeOn", "False");
            
            _catch = 0;
            
            return;
        }
        
        // Success needs requiredFishingCount to climb from its starting value back up to the
        // caught item's goal. For example, trucha_c 12 with divisor 2 starts at 6 and succeeds at
        // 12.
        switch (_catch)
        {
            case 1:
                if (Fishing.requiredFishingCount >= sabalo_c)
                {
                    varManager.SetVariableValue("pescaOk", "True");
                    StartCoroutine(DelayPesca());
                    break;
                }

                break;
            case 2:
                if (Fishing.requiredFishingCount >= sabaloAlbino_c)
                {
                    varManager.SetVariableValue("pescaOk", "True");
                    StartCoroutine(DelayPesca());
                    break;
                }

                break;
            
            case 3:
                if (Fishing.requiredFishingCount >= bagre_c)
                {
                    varManager.SetVariableValue("pescaOk", "True");
                    StartCoroutine(DelayPesca());
                    break;
                }

                break;
            
            case 4:
                if (Fishing.requiredFishingCount >= trucha_c)
                {
                    varManager.SetVariableValue("pescaOk", "True");
                    StartCoroutine(DelayPesca());
                    break;
                }

                break;
            
            case 5:
                if (Fishing.requiredFishingCount >= anguila_c)
                {
                    varManager.SetVariableValue("pescaOk", "True");
                    StartCoroutine(DelayPesca());
                    break;
                }

                break;
            
            case 6:
                if (Fishing.requiredFishingCount >= zapato_c)
                {
                    varManager.SetVariableValue("pescaOk", "True");
                    StartCoroutine(DelayPesca());
                    break;
                }

                break;
            
            case 7:
                if (Fishing.requiredFishingCount >= fedora_c)
                {
                    varManager.SetVariableValue("pescaOk", "True");
                    StartCoroutine(DelayPesca());
                    break;
                }
                
                break;
        }
    }

    /// <summary>
    /// Waits 0.2 s before fishing is switched off and pesca is reset. StopAllCoroutines in
    /// AnimateRipple or DeactivateRipple also cancels this wait.
    /// </summary>
    IEnumerator DelayPesca()
    {
        yield return new WaitForSeconds(0.2f);
        Result();
        ResetPesca();
        yield break;
    }
    
    /// <summary>
    /// Turning fishingVarneyLakeOn off makes the next ActivateFishingVarneyLake hide child 0.
    /// </summary>
    void Result()
    {
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;
        
        varManager.SetVariableValue("fishingVarneyLakeOn", "False");
    }

    void SetCatch()
    {
        var varManager = Engine.GetService<ICustomVariableManager>();
        if (varManager == null) return;
        
        // Integer Random.Range excludes its upper bound, so the roll is 0-99 and a max of 100 acts
        // like 99.
        var randomScore = Random.Range(0, 100);
        
        // Slots are tested in order 1 to 7 and the first matching range wins. If none matches,
        // _catch, pescaCatch and maxBar keep their previous values.
        if (randomScore >= min1 && randomScore <= max1)
        {
            _catch = 1;
            varManager.SetVariableValue("pescaCatch", "sabalo");
            Fishing.maxBar = sabalo_c;
        }
        else if (randomScore >= min2 && randomScore <= max2)
        {
            _catch = 2;
            varManager.SetVariableValue("pescaCatch", "sabaloAlbino");
            Fishing.maxBar = sabaloAlbino_c;
        }
        else if (randomScore >= min3 && randomScore <= max3)
        {
            _catch = 3;
            varManager.SetVariableValue("pescaCatch", "bagre");
            Fishing.maxBar = bagre_c;
        }
        else if (randomScore >= min4 && randomScore <= max4)
        {
            _catch = 4;
            varManager.SetVariableValue("pescaCatch", "trucha");
            Fishing.maxBar = trucha_c;
        }
        else if (randomScore >= min5 && randomScore <= max5)
        {
            _catch = 5;
            varManager.SetVariableValue("pescaCatch", "anguila");
            Fishing.maxBar = anguila_c;
        }
        else if (randomScore >= min6 && randomScore <= max6)
        {
            _catch = 6;
            varManager.SetVariableValue("pescaCatch", "zapato");
            Fishing.maxBar = zapato_c;
        }
        else if (randomScore >= min7 && randomScore <= max7)
        {
            _catch = 7;
            varManager.SetVariableValue("pescaCatch", "fedora");
            Fishing.maxBar = fedora_c;
        }

        // Runs after every roll, matched or not, so the count restarts at maxBar divided by
        // divisorInicial. For example, maxBar 10 gives 5.
        Fishing.requiredFishingCount = Fishing.maxBar / divisorInicial;
        
        // Reads the name back from the variable store rather than from the branch taken, so an
        // unmatched roll passes on the previous name.
        Fishing.currentCatch = varManager.GetVariableValue("pescaCatch");
    }
    
    void GenerateRipple()
    {
        StartCoroutine(RandomRipple());
    }
    
    /// <summary>
    /// Stopping coroutines ends the RandomRipple loop before child 0 is swapped for child 1.
    /// rippleOn is left as it was.
    /// </summary>
    void AnimateRipple()
    {
        StopAllCoroutines();
        
        Ripples.transform.GetChild(0).gameObject.SetActive(false);
        Ripples.transform.GetChild(1).gameObject.SetActive(true);
    }
    
    /// <summary>
    /// Hides every Ripples child and clears rippleOn. Like AnimateRipple, it also stops any pending
    /// DelayPesca.
    /// </summary>
    public void DeactivateRipple()
    {
        StopAllCoroutines();
        
        foreach (Transform child in Ripples.transform)
        {
            child.gameObject.SetActive(false);
        }

        rippleOn = false;
    }
    
    /// <summary>
    /// Waits a random time between lowerRandom and upperRandom, shows child 0 for another random
    /// time, then hides it. It then starts a fresh copy of itself, so ripples repeat until
    /// coroutines are stopped.
    /// </summary>
    IEnumerator RandomRipple()
    {
        var randomTime1 = Random.Range(lowerRandom, upperRandom);
        yield return new WaitForSeconds(randomTime1);
        
        Ripples.transform.GetChild(0).gameObject.SetActive(true);

        rippleOn = true;
        
        var randomTime2 = Random.Range(lowerRandom, upperRandom);
        yield return new WaitForSeconds(randomTime2);
        
        Ripples.transform.GetChild(0).gameObject.SetActive(false);
        
        rippleOn = false;
        
        GenerateRipple();
    }
}
