/*
 * Runs a directional-arrow minigame whose steps are triggered by name through TouretteCommand.
 * ActivateTarget picks a random direction and sets that arrow's Animator "active" bool.
 * InterruptTarget scores the attempt against the Naninovel variable currentTourette and the
 * arrow's hitable flag, writes touretteHit, and clears all arrows. barScore rises or falls by
 * hitValue per attempt, CheckEndState turns it into xantosEndState, and ResetBar and Start restore
 * initialBarScore.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Naninovel;

public class TouretteMinigameController : MonoBehaviour
{
    public GameObject Arriba;
    public GameObject Derecha;
    public GameObject Izquierda;
    public GameObject Abajo;
    /// <summary>
    /// Overwritten by StartTourette with a random delay between lowerLimit and upperLimit.
    /// </summary>
    public float waitTime = 1f;
    public float upperLimit = 4f;
    public float lowerLimit = 2f;

    public bool touretteHit;
    /// <summary>
    /// Stays 0 until the first ActivateTarget; 1 pairs Arriba with "up", 2 Derecha with "right", 3
    /// Izquierda with "left", and 4 Abajo with "down".
    /// </summary>
    public int currentTarget;

    /// <summary>
    /// Not clamped: it can go below 0 or above 17, the thresholds CheckEndState tests.
    /// </summary>
    public int barScore;
    public int initialBarScore;
    public int hitValue;

    // Start is called before the first frame update
    void Start()
    {
        barScore = initialBarScore;
        Debug.Log("reset bar");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Command names must match exactly; any other string is ignored. StartTourette runs as a
    /// coroutine on this object, so deactivating this GameObject stops the wait.
    /// </summary>
    public void TouretteCommand(string command)
    {
        switch (command)
        {
            case "InterruptTarget":
                InterruptTarget();
                break;
            case "ActivateTarget":
                ActivateTarget();
                break;
            case "StartTourette":
                StartCoroutine(StartTourette());
                break;
            case "CheckEndState":
                CheckEndState();
                break;
            case "ResetBar":
                ResetBar();
                break;
        }
    }
    void ResetBar()
    {
        barScore = initialBarScore;
    }

    void CheckEndState()
    {
        var customVar = Engine.GetService<ICustomVariableManager>();
        if (customVar == null)
        {
            return;
        }
        // Example: with hitValue 3, a score of 2 drops to -1 after one miss and sets "2", while 14
        // rises to 17 after one hit and sets "1". Scores from 1 to 16 leave xantosEndState as it
        // was.
        if(barScore <= 0)
        {
            customVar.SetVariableValue("xantosEndState", "2");

        } else if(barScore >= 17)
        {
            customVar.SetVariableValue("xantosEndState", "1");

        }
    }

    IEnumerator StartTourette()
    {
        // The float overload of Random.Range is used, so the delay can be any value from
        // lowerLimit to upperLimit, such as 2.7 seconds with the defaults.
        waitTime = Random.Range(lowerLimit, upperLimit);
        yield return new WaitForSeconds(waitTime);
    }

    public void InterruptTarget()
    {
        var customVar = Engine.GetService<ICustomVariableManager>();
        if (customVar == null)
        {
            return;
        }
        // A hit needs both the arrow's hitable flag and a matching currentTourette value; every
        // other outcome, including a mismatch, costs hitValue. A currentTarget of 0 or outside
        // 1..4 matches no case, so neither the score nor touretteHit changes.
        switch (currentTarget)
        {
            case 1: //UP
                if (Arriba.GetComponent<TouretteArrowController>().hitable) //if can hit
                {
                    if(customVar.GetVariableValue("currentTourette") == "up")//if the character matches command
                    {
                        customVar.SetVariableValue("touretteHit", "True");
                        barScore+=hitValue;
                    } else  //if the character does not match
                    {
                        customVar.SetVariableValue("touretteHit", "False");
                        barScore-=hitValue;
                    }
                } else //if cannot hit
                {
                    customVar.SetVariableValue("touretteHit", "False");
                    barScore-=hitValue;
                }
                break;
            case 2:
                if (Derecha.GetComponent<TouretteArrowController>().hitable)
                {
                    if (customVar.GetVariableValue("currentTourette") == "right")
                    {
                        customVar.SetVariableValue("touretteHit", "True");
                        barScore+=hitValue;
                    }
                    else
                    {
                        customVar.SetVariableValue("touretteHit", "False");
                        barScore-=hitValue;
                    }
                } else
                {
                    customVar.SetVariableValue("touretteHit", "False");
                    barScore-=hitValue;
                }
                break;
            case 3:
                if (Izquierda.GetComponent<TouretteArrowController>().hitable)
                {
                    if (customVar.GetVariableValue("currentTourette") == "left")
                    {
                        customVar.SetVariableValue("touretteHit", "True");
                        barScore+=hitValue;
                    }
                    else
                    {
                        customVar.SetVariableValue("touretteHit", "False");
                        barScore-=hitValue;
                    }
                } else
                {
                    customVar.SetVariableValue("touretteHit", "False");
                    barScore-=hitValue;
                }
                break;
            case 4:
                if (Abajo.GetComponent<TouretteArrowController>().hitable)
                {
                    if (customVar.GetVariableValue("currentTourette") == "down")
                    {
                        customVar.SetVariableValue("touretteHit", "True");
                        barScore+=hitValue;
                    }
                    else
                    {   
                        customVar.SetVariableValue("touretteHit", "False");
                        barScore-=hitValue;
                    }
                }
                else
                {
                    customVar.SetVariableValue("touretteHit", "False");
                    barScore-=hitValue;
                }
                break;
        }

        //remove from autodisable all arrows until reactivation
        Arriba.GetComponent<Animator>().SetBool("active", false);
        Derecha.GetComponent<Animator>().SetBool("active", false);
        Izquierda.GetComponent<Animator>().SetBool("active", false);
        Abajo.GetComponent<Animator>().SetBool("active", false);
    }

    public void ActivateTarget()
    {
        // Picks the target first, so the switch below lights the same arrow that InterruptTarget
        // will later score.
        GetRandomTarget();
        //activate arrow according to random target
        switch (currentTarget)
        {
            case 1:
                Arriba.GetComponent<Animator>().SetBool("active", true);
                break;
            case 2:
                Derecha.GetComponent<Animator>().SetBool("active", true);
                break;
            case 3:
                Izquierda.GetComponent<Animator>().SetBool("active", true);
                break;
            case 4:
                Abajo.GetComponent<Animator>().SetBool("active", true);
                break;
        }
    }

    void GetRandomTarget()
    {
        // The int overload excludes the upper bound, so the result is 1, 2, 3 or 4.
        currentTarget = Random.Range(1, 5);
    }
}
