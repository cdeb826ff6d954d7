/*
 * Runs a kung fu minigame: the player sprite Boulder faces right or left and punches or kicks,
 * while enemies, children of two list holders, walk in from each side on timers. Story commands
 * arrive as strings through KungFuCommand; enemy scripts read attackable, flag kills through their
 * own fields, and call Die and write attackFromLeft and deadEnemies here. Results go back to the
 * story as boulderKungFued after the player's death and kfdeaths after more than three kills.
 * Disabling the object resets the player, counters and living enemies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KungFuController : MonoBehaviour
{
    public GameObject Boulder;
    public GameObject BoulderEscape;
    public GameObject Lou;

    public GameObject Enemy1;


    /// <summary>
    /// True after an odd number of kicks: Boulder is turned 180 degrees around Y and faces left.
    /// </summary>
    public bool boulderLeft = false;

    Quaternion newRotation;

    /// <summary>
    /// Set once by Die; while true, punch and kick commands are ignored.
    /// </summary>
    public bool dead = false;

    /// <summary>
    /// Written by the attacking enemy just before it strikes, and read by DieBoulder to pick the
    /// hit sprite.
    /// </summary>
    public bool attackFromLeft;

    public List<GameObject> EnemiesRight = new List<GameObject>();
    public List<GameObject> EnemiesLeft = new List<GameObject>();

    public GameObject LeftEnemiesToList;
    public GameObject RightEnemiesToList;

    /// <summary>
    /// Incremented by each enemy's dying coroutine and cleared by ResetEverything.
    /// </summary>
    public int deadEnemies;

    /// <summary>
    /// Latch so the escape variable is set only once per round.
    /// </summary>
    public bool controlNumberOfDeaths;

    public Sprite boulderCarga;
    public Sprite boulderCamina;

    // Start is called before the first frame update
    void Start()
    {

        PopulateEnemyLists();


    }

    // Update is called once per frame
    void Update()
    {
       CheckDeaths();
        
    }

    void CheckDeaths()
    {
        // More than three means the fourth kill; the latch stops SetEscape from running again
        // every frame until the next reset.
        if(deadEnemies > 3 && controlNumberOfDeaths == false)
        {
            controlNumberOfDeaths = true;
            SetEscape();
        }
    }

    void ResetAllEnemies()
    {
        foreach (Transform child in LeftEnemiesToList.transform)
        {
            // Only living enemies have their coroutines and tweens stopped; this does not move
            // them back to their start.
            if(child.gameObject.GetComponent<KungFuEnemyController>().dead == false)
            {
                child.gameObject.GetComponent<KungFuEnemyController>().ResetEnemiesFromController(); 
            }

        }

        foreach (Transform child in RightEnemiesToList.transform)
        {
            if (child.gameObject.GetComponent<KungFuEnemyController>().dead == false)
            {
                child.gameObject.GetComponent<KungFuEnemyController>().ResetEnemiesFromController();
            }
        }
    }

    public void StopEveryEnemy()
    {
        // Every enemy, dead or alive, has its coroutines stopped, which also ends any dying
        // enemy's respawn wait.
        foreach (Transform child in LeftEnemiesToList.transform)
        {
            child.gameObject.GetComponent<KungFuEnemyController>().KillEnemiesFromController();
        }

        foreach (Transform child in RightEnemiesToList.transform)
        {
            child.gameObject.GetComponent<KungFuEnemyController>().KillEnemiesFromController();
        }
    }

    void SetDeath()
    {
        // Without a variable manager nothing is written and the story is not notified of the
        // death.
        var variableManager = Naninovel.Engine.GetService<Naninovel.ICustomVariableManager>();
        if (variableManager == null) return;
        variableManager.SetVariableValue("boulderKungFued", "true");

    }

    void SetEscape()
    {
        var variableManager = Naninovel.Engine.GetService<Naninovel.ICustomVariableManager>();
        if (variableManager == null) return;
        variableManager.SetVariableValue("kfdeaths", "true");

    }

    /// <summary>
    /// Captures the holders' children in hierarchy order; StartKungFu uses this order to give the
    /// first three of each side their delays.
    /// </summary>
    void PopulateEnemyLists()
    {
        foreach (Transform child in LeftEnemiesToList.transform)
        {
            EnemiesLeft.Add(child.gameObject);
        }
        foreach (Transform child in RightEnemiesToList.transform)
        {
            EnemiesRight.Add(child.gameObject);
        }
    }

    public void KungFuCommand(string command)
    {
        // Unknown command strings are ignored; escapar runs even after the player has died.
        switch(command)
        {
            case "startKungFu":
                StartKungFu();   
                break;

            case "pina":
                if(dead == false)
                {
                    PegarPina();
                }
                break;

            case "patada":
                if (dead == false)
                {
                    PegarPatada();
                }
                break;

            case "escapar":
               
                    
                   StartCoroutine(Escapar());
                
                

                break;

        }
    }

    private void OnDisable()
    {
        ResetEverything();
    }

    /// <summary>
    /// Restores the starting pose: player visible and facing right, hit sprites hidden, escape
    /// sprite cleared, counters and latches zeroed.
    /// </summary>
    void ResetEverything()
    {
        Boulder.GetComponent<SpriteRenderer>().enabled = true;
        Lou.SetActive(true);
        deadEnemies = 0;
        controlNumberOfDeaths = false;
        ResetAllEnemies();
        boulderLeft = false;
        dead = false;
        Boulder.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        Boulder.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
        Boulder.GetComponent<SpriteRenderer>().enabled = true;
        newRotation = Quaternion.Euler(0, 0, 0);
        Boulder.transform.rotation = newRotation;
        BoulderEscape.GetComponent<SpriteRenderer>().sprite = null;
    }

    void StartKungFu()
    {
        ResetEverything();
        // Random.Range with integer bounds excludes the upper bound, so each delay is a whole
        // number of seconds and they build on each other. Example: 1 gives delay1 = 1, 3 gives
        // delay2 = 3 + 1 = 4, and 4 gives delay3 = 4 + 1 + 4 = 9.
        float randomDelay1 = Random.Range(1, 3);

        float randomDelay2 = Random.Range(3, 5) + randomDelay1;

        float randomDelay3 = Random.Range(4, 6) + randomDelay1 + randomDelay2;

        int countRight = 0;
        int countLeft = 0;

        // Only the first three enemies of a side get a timer; the same index on both sides starts
        // at the same moment.
        foreach (GameObject child in EnemiesRight)
        {
            countRight++;

            switch(countRight)
            {
                case 1:
                    StartCoroutine(MoveEnemies(child, randomDelay1));
                    break;
                case 2:
                    StartCoroutine(MoveEnemies(child, randomDelay2));
                    break;
                case 3:
                    StartCoroutine(MoveEnemies(child, randomDelay3));
                    break;
            }
            
        }

        foreach (GameObject child in EnemiesLeft)
        {
            countLeft++;

            switch (countLeft)
            {
                case 1:
                    StartCoroutine(MoveEnemies(child, randomDelay1));
                    break;
                case 2:
                    StartCoroutine(MoveEnemies(child, randomDelay2));
                    break;
                case 3:
                    StartCoroutine(MoveEnemies(child, randomDelay3));
                    break;
            }

        }

       
    }

    IEnumerator MoveEnemies(GameObject go, float r)
    {
        yield return new WaitForSeconds(r);
        go.GetComponent<KungFuEnemyController>().Move();
    }

    void PegarPina()
    {

        Boulder.GetComponent<Animator>().SetTrigger("pina");
        // A punch hits forward: right-side enemies while Boulder faces right, left-side enemies
        // while it faces left. A hit only sets flags; the enemy's own Update sees dead and plays
        // its death.
        foreach (GameObject child in EnemiesRight)
        {
            if (child.GetComponent<KungFuEnemyController>().attackable == true && boulderLeft == false) 
            {
                
                child.GetComponent<KungFuEnemyController>().dead = true;
                child.GetComponent<KungFuEnemyController>().control = true;
            }
            else
            {
                Debug.Log("piña al aire");
            }
        }

        foreach (GameObject child in EnemiesLeft)
        {
            if (child.GetComponent<KungFuEnemyController>().attackable == true && boulderLeft == true)
            {
               
                child.GetComponent<KungFuEnemyController>().dead = true;
                child.GetComponent<KungFuEnemyController>().control = true;
            }
            else
            {
                Debug.Log("piña al aire");
            }
        }
    }

    void PegarPatada()
    {
        Boulder.GetComponent<Animator>().SetTrigger("patada");
        // The turn waits 0.4 seconds, so the side checks below still use the facing from before
        // the kick.
        StartCoroutine(InvertBoulder());

        // A kick hits backward: right-side enemies while Boulder faces left, left-side enemies
        // while it faces right.
        foreach (GameObject child in EnemiesRight)
        {
            if (child.GetComponent<KungFuEnemyController>().attackable == true && boulderLeft == true)
            {
               
                child.GetComponent<KungFuEnemyController>().dead = true;
                child.GetComponent<KungFuEnemyController>().control = true;
            }
            else
            {
                Debug.Log("patada al aire");
            }
        }

        foreach (GameObject child in EnemiesLeft)
        {
            if (child.GetComponent<KungFuEnemyController>().attackable == true && boulderLeft == false)
            {
                
                child.GetComponent<KungFuEnemyController>().dead = true;
                child.GetComponent<KungFuEnemyController>().control = true;
                
            }
            else
            {
                Debug.Log("patada al aire");
            }
        }

    }

    IEnumerator InvertBoulder()
    {
        yield return new WaitForSeconds(0.4f);

        if (boulderLeft == false)
        {
            newRotation = Quaternion.Euler(0, 180, 0);
            boulderLeft = true;
        }
        else if (boulderLeft == true)
        {
            newRotation = Quaternion.Euler(0, 0, 0);
            boulderLeft = false;
        }

        Boulder.transform.rotation = newRotation;

    }

    public void Die()
    {
        
        // Enemies are stopped on every call, but the death sequence runs only once until
        // ResetEverything clears dead.
        StopEveryEnemy();

        if (dead == false)
        {
            dead = true;

            StartCoroutine(DieBoulder());
        }
    }

    IEnumerator DieBoulder()
    {
        yield return new WaitForSeconds(0.1f);

        // Child 0 shows when the attacker is behind Boulder, for example an attack from the left
        // while facing right; child 1 when the attacker is in front.
        if(attackFromLeft == true)
        {
            if (boulderLeft == false)
            {
                Boulder.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;

            }
            else
            {
                Boulder.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
            }
        }
        else
        {
            if (boulderLeft == false)
            {
                Boulder.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;

            }
            else
            {
                Boulder.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
            }
        }
       


        // Blinks Boulder off and on, then hides the hit sprite; about 0.8 seconds pass in all
        // before the death is reported.
        yield return new WaitForSeconds(0.2f);
        Boulder.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        Boulder.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        Boulder.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        Boulder.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;

        yield return new WaitForSeconds(0.1f);
        SetDeath();
    }

    IEnumerator Escapar()
    {
        // Stops enemies, hides the player and Lou, and shows the escape sprite in two frames 0.3
        // seconds apart; ResetEverything is what restores them.
        StopEveryEnemy();
        Boulder.GetComponent<SpriteRenderer>().enabled = false;
        Lou.SetActive(false);
        BoulderEscape.GetComponent<SpriteRenderer>().sprite = boulderCarga;
        yield return new WaitForSeconds(0.3f);
        BoulderEscape.GetComponent<SpriteRenderer>().sprite = boulderCamina;
        yield return new WaitForSeconds(0.3f);
    }

 
}
