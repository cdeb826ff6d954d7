/*
 * Drives one enemy: Move tweens it from its start position orig by extendedMovement toward the
 * centre, Update detects arrival and launches an attack that kills the player through the
 * controller found as KungFuAssets, and a kill flagged by that controller sets dead so CheckIfDead
 * plays the death, counts it and respawns the enemy after a random pause. The control, deadControl
 * and attack fields are latches that keep each reaction from repeating every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class KungFuEnemyController : MonoBehaviour
{
    public float tolerance = 0.01f;

    public bool left;
    public float extendedMovement;
    public Vector3 orig;
    public bool attack;
    public bool attackable;
    public bool control;
    public bool dead;
    public float toleranceToBeAttacked = 0.4f;
    /// <summary>
    /// While true, a dead flag is still to be handled; CheckIfDead clears it so the death runs
    /// once.
    /// </summary>
    public bool deadControl = true;

    public float waitForAttack = 0.4f;

    public float spawnTime;

    Tween tw;

    public GameObject KungFuController;

    // Start is called before the first frame update
    void Start()
    {
        orig = transform.position;

        if(GameObject.Find("KungFuAssets") != null)
        {
            KungFuController = GameObject.Find("KungFuAssets");
        }
    }

    // Update is called once per frame
    void Update()
    {

        CheckWhereToAttack();
        CheckIfDead();
    }

    private void OnEnable()
    {
        
    }

    private void OnDisable()
    {
        ResetEverything();
        
    }

    void CheckWhereToAttack()
    {
        if(control == false)
        {
             // Arrival test: the enemy has moved the full extendedMovement. Example: orig.x 3 and
             // extendedMovement 2.5 reach x 0.5, and 0.5 + 2.5 - 3 is 0, under tolerance.
             if (left == false && Mathf.Abs((transform.position.x + extendedMovement) - orig.x) < tolerance)
            {

            attack = true;
            gameObject.GetComponent<Animator>().SetBool("stop", true);
            attackable = false;
            StartCoroutine(Attack());

                KungFuController.GetComponent<KungFuController>().attackFromLeft = false;

                control = true;
            }


            if (left == true && Mathf.Abs((transform.position.x - extendedMovement) - orig.x) < tolerance)
            {

                attack = true;
                gameObject.GetComponent<Animator>().SetBool("stop", true);
                attackable = false;
                StartCoroutine(Attack());

                KungFuController.GetComponent<KungFuController>().attackFromLeft = true;

                control = true;
            }

        }
       

        // This window check runs every frame after the arrival check, so it can mark the enemy
        // attackable again in the same frame once x is within 0.45 of the centre.
        if(left == false && transform.position.x < 0.45)
        {
            attackable = true;
        }else if(left == true && transform.position.x > -0.45)
        {
            attackable = true;

        }
    }

    public void ResetEverything()
    {
        transform.position = orig;
        GetComponent<SpriteRenderer>().enabled = true;
        gameObject.GetComponent<Animator>().SetBool("dead", false);
        gameObject.GetComponent<Animator>().SetBool("attack", false);
        gameObject.GetComponent<Animator>().SetBool("stop", false);
        transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
        attack = false;
        attackable = false;
        control = false;
        deadControl = true;
        dead = false;
    }

    public void Move()
    {
        // Integer bounds exclude the top, so the walk lasts 3 to 6 whole seconds at constant
        // speed.
        float r = Random.Range(3, 7);

        if (left == false)
        {
            tw = transform.DOMove(new Vector3(transform.position.x - extendedMovement, transform.position.y, transform.position.z), r, false).SetEase(Ease.Linear);
        }
        else
        {
            tw = transform.DOMove(new Vector3(transform.position.x + extendedMovement, transform.position.y, transform.position.z), r, false).SetEase(Ease.Linear);
        }
    }

    

    IEnumerator Attack()
    {
        yield return new WaitForSeconds(waitForAttack);
        
        GetComponent<Animator>().SetBool("attack", true);


            // The controller stops every enemy, including this one, before Reset is started below,
            // so that StopAllCoroutines does not cancel the reset.
            KungFuController.GetComponent<KungFuController>().StopEveryEnemy();
            KungFuController.GetComponent<KungFuController>().Die();

    


        attack = false;
        attackable = false;
        // The arrival latch stays set while the enemy stands at the end of its walk; the reset
        // clears it.
        control = true;
        deadControl = true;
        dead = false;
        StartCoroutine(Reset());
    }

    IEnumerator Reset()
    {
        yield return new WaitForSeconds(1.5f);
        ResetEverything();
    }

    void CheckIfDead()
    {
        if(deadControl == true && dead == true)
        {
            deadControl = false;
            control = true;
            attackable = false;
            attack = false;
            // Only this enemy's walk tween is killed here; StopAllCoroutines also cancels a
            // pending Attack.
            DOTween.Kill(tw);
            gameObject.GetComponent<Animator>().SetBool("dead", true);
            StopAllCoroutines();
            transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
            StartCoroutine(Die());

        }
    }

    public void KillEnemiesFromController()
    {
        if(attack == false)
        {
            gameObject.GetComponent<Animator>().SetBool("stop", true);
        }

        StopAllCoroutines();
        // KillAll stops every DOTween tween, not just this enemy's.
        DOTween.KillAll();
    }


    public void ResetEnemiesFromController()
    {
        StopAllCoroutines();
        DOTween.KillAll();
    }

    IEnumerator Die()
    {

        // The count rises at the start of the death, before the blink, so the controller's kill
        // check can fire while this enemy is still fading.
        KungFuController.GetComponent<KungFuController>().deadEnemies = KungFuController.GetComponent<KungFuController>().deadEnemies + 1;

        yield return new WaitForSeconds(0.3f);

        transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;

        GetComponent<SpriteRenderer>().enabled = false;

        yield return new WaitForSeconds(0.2f);
        GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.2f);
        GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.2f);
        // ResetEverything puts the enemy back at orig and clears control, so the arrival check
        // works again after the respawn Move.
        ResetEverything();

        spawnTime = Random.Range(4f, 8f);

        yield return new WaitForSeconds(spawnTime);

        Move();



    }

    

    
}
