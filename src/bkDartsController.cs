/*
 * Runs a darts mini-game driven by Naninovel commands and custom variables. bkDartsCommand routes
 * command names to private actions. Each frame, Update moves the crosshair toward random points in
 * circleCollider while bk_handAim is true, and counts toward random hair tells while
 * bk_randomHairTell is "True". ThrowDart fixes the landing point, shows the used dart after a
 * short delay and writes its score to bk_currentDartScore. Hand state is shared through
 * bkHandDartController.handStatus, which these methods set to 2, 3 or 4.
 */
using System.Collections;
using UnityEngine;
using Naninovel;
using Naninovel.Variables;





public class bkDartsController : MonoBehaviour
{

    

    public GameObject Hand;
    public GameObject CrossHair;
    public GameObject UsedDart;
    public GameObject Diana;

    /// <summary>
    /// Its radius and world position bound the random crosshair targets.
    /// </summary>
    public CircleCollider2D circleCollider;
    private float areaRadius;
    private Vector3 targetPosition;
    private float circleRadius;

    public Collider currentCollider;
    public string aiming;
    public int currentScore;

    public GameObject CurrentCollider;
    /// <summary>
    /// Must hold an object with a bk_areaScore component by the time ThrowDart runs, because the
    /// score is read from it.
    /// </summary>
    public GameObject CurrentColliderUsedDart;


    public float speed = 1f;

    public bool crossHairControl = true;

  


    /// <summary>
    /// Subtracted from x when a throw lands inside the bull's-eye box of AdjustInCaseOfBullsEye.
    /// </summary>
    public float adjustBulls;
    public Vector3 dartThrown;


    
    public float minSeconds = 4f;
    public float maxSeconds = 20f;
    /// <summary>
    /// A random delay drawn by RandomTell; CheckTimer starts a tell once timer reaches it.
    /// </summary>
    public float nextActivationTime;
    public float waitingTellTime;


    public float timer = 0f;
    /// <summary>
    /// CheckTimer counts only while this is true. It is set false when a tell fires and true again
    /// by Reset, RandomTell and TellChange.
    /// </summary>
    public bool timerControl = false;


    public GameObject FlashAnim;


    public Collider2D[] dianaColliders;

    private SpriteRenderer spriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        
        // This first target is relative to the world origin; later ones from GetRandomPosition are
        // offset by the collider's position.
        circleRadius = circleCollider.radius;
        Vector2 randomPosition = Random.insideUnitCircle * circleRadius;
        targetPosition = new Vector3(randomPosition.x, randomPosition.y, 0);

        spriteRenderer = UsedDart.GetComponent<SpriteRenderer>();

    }


    // Update is called once per frame
    void Update()
    {
        
        MoveCrossHair();
        CheckTimer();
        
    }

    public void bkDartsCommand(string command)
    {
        // Names must match exactly; an unknown name is ignored.
        switch (command)
        {
            case "DartsHair":
                DartsHair();
                break;
            case "ThrowDart":
                ThrowDart();
                break;
            case "StartCrossHair":
                StartCrossHair();
                break;
            case "Reset":
                Reset();
                break;
            case "RandomTell":
                RandomTell();
                break;      
             case "CheckTell":
                CheckTell();
                break;      
            default:
               break;
        }
    }


    private void CheckTell()
    {

                
        ICustomVariableManager cvm = Engine.GetService<ICustomVariableManager>();

        if (cvm == null) return;
        
        // Stops any running tell first, so TellChange cannot return the hand to 2 after this
        // check; a pending DartThrownDelayed is stopped too.
        StopAllCoroutines();

        // Status 3 means a tell is showing, so the tell is caught. The dart goes to (0, 0.6),
        // which is inside the bull's-eye box, and appears after the delay.
        if(Hand.GetComponent<bkHandDartController>().handStatus == 3 )
        {
            cvm.SetVariableValue("bk_HairTell", "True");

            UsedDart.transform.position= new Vector3(0f, 0.6f, 0f);
            FlashAnim.GetComponent<FlashDartActivator>().FlashActivatorBullsEye();

            StartCoroutine(DartThrownDelayed());   

        }else {

            cvm.SetVariableValue("bk_HairTell", "False");
            Hand.GetComponent<bkHandDartController>().handStatus = 4;

        }
        
    }
    private void DartsHair()
    {
        Hand.GetComponent<bkHandDartController>().handStatus = 3; 
    }

    /// <summary>
    /// Hides the crosshair and dart, returns the hand to status 2, and restarts the tell timer from
    /// zero with the previous nextActivationTime.
    /// </summary>
    private void Reset()
    {
        CrossHair.GetComponent<SpriteRenderer>().enabled = false;
        UsedDart.GetComponent<SpriteRenderer>().enabled = false;
        Hand.GetComponent<bkHandDartController>().handStatus = 2;
        timer = 0f;
        timerControl = true;
    }

    private void StartCrossHair()
    {
        GetRandomPosition();
    }


    public void MoveCrossHair()
    {

        ICustomVariableManager cvm = Engine.GetService<ICustomVariableManager>();
        if (cvm == null) return;

        aiming = cvm.GetVariableValue("bk_handAim");

        // The variable is compared as text, so only "true" and "True" count as aiming.
        if(aiming == "true" || aiming == "True"){

             if(!CrossHair.GetComponent<SpriteRenderer>().enabled){
                CrossHair.GetComponent<SpriteRenderer>().enabled = true;
             }                

            // Within 0.1 units of the target a new one is drawn, so the crosshair keeps wandering;
            // at speed 1 and 60 fps it moves about 0.017 units per frame.
            if (Vector3.Distance(CrossHair.transform.position, targetPosition) < 0.1f)
            {
                GetRandomPosition();
            }

            // Moves at most speed units per second in world space, where GetRandomPosition puts
            // the target around the collider's world position.
            CrossHair.transform.position = Vector3.MoveTowards(CrossHair.transform.position, targetPosition, speed * Time.deltaTime);
       
        }



        


    }


    private void RandomTell()
    {

        timer = 0f;
        timerControl = true;
        // Float Random.Range: with the defaults 4 and 20, the next tell fires 4 to 20 seconds
        // after counting starts.
        nextActivationTime = Random.Range(minSeconds,maxSeconds);
    }


    /// <summary>
    /// Shows a tell for waitingTellTime seconds, then returns the hand to 2 and calls RandomTell,
    /// which restarts the timer with a fresh delay.
    /// </summary>
    private IEnumerator TellChange()
    {

        Hand.GetComponent<bkHandDartController>().handStatus = 3; 

        yield return new WaitForSeconds(waitingTellTime);
                
        Hand.GetComponent<bkHandDartController>().handStatus = 2;

        timer = 0f;
        timerControl = true;

        RandomTell();
    }

    private void CheckTimer()
    {
        
        ICustomVariableManager cvm = Engine.GetService<ICustomVariableManager>();

        if (cvm == null) return;    

        string randomHairTell = cvm.GetVariableValue("bk_randomHairTell");

        if (timerControl && randomHairTell == "True")
        {
            timer += Time.deltaTime;

            if (timer >= nextActivationTime)
            {
                // Cleared before the coroutine starts, so later frames don't start another tell
                // while this one runs.
                timerControl = false;

                StartCoroutine(TellChange());

            }



        }   
    }

    /// <summary>
    /// A radius of 0.5 and a unit point (0.6, -0.2) give an offset of (0.3, -0.1) from the
    /// collider's position.
    /// </summary>
    public void GetRandomPosition()
    {
        Vector2 randomPosition = Random.insideUnitCircle * circleRadius;
        Vector3 offset = circleCollider.transform.position;
        targetPosition = offset + new Vector3(randomPosition.x, randomPosition.y, 0);

    }

   




    public void ThrowDart()
    {
        
        dartThrown = CrossHair.transform.position;

        FlashAnim.GetComponent<FlashDartActivator>().FlashActivator();

        // The landing point is captured first so any bull's-eye shift applies to it, and it is
        // then written back to the crosshair.
        AdjustInCaseOfBullsEye(dartThrown);
        CrossHair.transform.position = dartThrown;
        
        CrossHair.GetComponent<SpriteRenderer>().enabled = false;


        StartCoroutine(DartThrownDelayed());



        //UPDATE  CURRENT SCORE VARIABLE
        
        ICustomVariableManager cvm = Engine.GetService<ICustomVariableManager>();
        // Without the variable service the throw is still shown, but no score or aim variable is
        // written.
        if (cvm == null) return;

        

        currentScore = CurrentColliderUsedDart.GetComponent<bk_areaScore>().score;

        // Setting bk_handAim to False stops MoveCrossHair from moving the crosshair on later
        // frames.
        cvm.SetVariableValue("bk_handAim", "False");
        cvm.SetVariableValue("bk_currentDartScore", currentScore.ToString());

        Debug.Log(currentScore);

        




    }

    /// <summary>
    /// Hand status 4 is set at once, and the used dart appears 0.08 seconds later.
    /// </summary>
    private IEnumerator DartThrownDelayed(){

        Hand.GetComponent<bkHandDartController>().handStatus = 4; 
        
        yield return new WaitForSeconds(0.08f);

        UsedDart.GetComponent<SpriteRenderer>().enabled = true;
    }


    /// <summary>
    /// The box is x strictly between -0.05 and 0.05 and y strictly between 0.56 and 0.65; with
    /// adjustBulls 0.02, (0.02, 0.6) becomes (0, 0.6). The parameter shadows the field, so the
    /// result is stored through this.
    /// </summary>
    public void AdjustInCaseOfBullsEye(Vector3 dartThrown){

        if(dartThrown.x > -0.05f && dartThrown.x < 0.05f && dartThrown.y < 0.65f && dartThrown.y > 0.56f){

            Vector3 newPosition = new Vector3(dartThrown.x - adjustBulls, dartThrown.y, dartThrown.z);
            this.dartThrown = newPosition;
            Debug.Log("ADJUSTED");
        }



    }






   


}
