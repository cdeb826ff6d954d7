/*
 * Runs a lane-dodging mini-game on a 3x3 grid of slots numbered 1 to 9, with slot 1 at top left:
 * adding or subtracting 1 moves one column and adding or subtracting 3 moves one row. String
 * commands arriving through CamionCommand start coroutines that change boulderSlot at once and
 * boulderSlotDummy only after a short sprite animation. Update snaps the Boulder to the dummy slot
 * and publishes the allowed moves as Naninovel custom variables. Three car coroutines each flash a
 * warning, then run a car down one column, testing boulderSlotDummy at every row and setting
 * BoulderAccident on a hit. CruzarAuto stops the looping, and OnDisable restores the starting
 * state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Naninovel;

/// <summary>
/// Every scene object and timing value below is a public field assigned outside this class; none is
/// looked up in code.
/// </summary>
public class CamionController : MonoBehaviour
{
    //Box
        
        public GameObject Boulder;
        /// <summary>
        /// Blinked twice by AcelerarAuto.
        /// </summary>
        public GameObject Polvo;
        /// <summary>
        /// Flashed during the collision sequence and left inactive when it ends.
        /// </summary>
        public GameObject Impacto;

        /// <summary>
        /// Blinked before a car enters column 1 (slots 1, 4, 7); Warning_2 and Warning_3 do the
        /// same for columns 2 and 3.
        /// </summary>
        public GameObject Warning_1;
        public GameObject Warning_2;
        public GameObject Warning_3;
        /// <summary>
        /// Cleared by any collision; while false, Update stops snapping the Boulder and reports the
        /// moves as unavailable. Only StartHijack and OnDisable set it back to true.
        /// </summary>
        public bool canMove = true;
        /// <summary>
        /// Positions of the nine grid cells, row by row: 1 to 3 is the row where cars enter, 7 to 9
        /// is the last row, and the Boulder starts on 8.
        /// </summary>
        public GameObject Slot_1;
        public GameObject Slot_2;
        public GameObject Slot_3;
        public GameObject Slot_4;
        public GameObject Slot_5;
        public GameObject Slot_6;
        public GameObject Slot_7;
        public GameObject Slot_8;
        public GameObject Slot_9;

        /// <summary>
        /// Oncoming car objects, one per column, moved from slot to slot as their coroutine
        /// advances.
        /// </summary>
        public GameObject AutoDeFrente_1;
        public GameObject AutoDeFrente_2;
        public GameObject AutoDeFrente_3;


        /// <summary>
        /// Logical slot, changed at the start of every move; UpdatePossibleMoves reads it, so the
        /// options offered already reflect a move that is still animating.
        /// </summary>
        public int boulderSlot;
        /// <summary>
        /// Slot actually shown and tested for collisions; it trails boulderSlot by the move
        /// animation (0.3 to 0.6 seconds). After CruzarAuto both hold 99, which no switch case or
        /// collision test matches.
        /// </summary>
        public int boulderSlotDummy;



        //cars
        public float carSpeed;
        /// <summary>
        /// Random.Range bounds, in seconds, for the pause before each car's warning; the float
        /// overload can return either bound.
        /// </summary>
        public float waitTime_a_Warning_1;
        public float waitTime_b_Warning_1;
        public float waitTime_a_Warning_2;
        public float waitTime_b_Warning_2;
        public float waitTime_a_Warning_3;
        public float waitTime_b_Warning_3;

        /// <summary>
        /// The Luz sprites blink during the first 0.4 s of a turn, the Gira sprites show while the
        /// slot change commits, freno shows while braking, and normal restores the default look.
        /// </summary>
        public Sprite izquierdaLuz;
        public Sprite derechaLuz;
        public Sprite izquierdaGira;
        public Sprite derechaGira;
        public Sprite normal;
        public Sprite freno;
        
        /// <summary>
        /// Each car coroutine restarts itself only while this is true; CruzarAuto clears it, so any
        /// car already running finishes its pass and then stops.
        /// </summary>
        public bool andaLaRuta = true;

        /// <summary>
        /// Hold the slot each car has reached; written only by the car coroutines.
        /// </summary>
        public int car1Slot;
        public int car2Slot;
        public int car3Slot;

        /// <summary>
        /// Lets the first Auto_3 run skip its random wait, so column 3 gets a car right after its
        /// 2.8 s warning; OnDisable clears it again.
        /// </summary>
        public bool nonFirstCarOfAll;

        /// <summary>
        /// Shown in place of the hidden Boulder once CruzarAuto runs, after blinking.
        /// </summary>
        public GameObject AutoCruzado;
        /// <summary>
        /// Its Animator is stopped when the crossing completes and re-enabled in OnDisable.
        /// </summary>
        public GameObject Ruta;

       
    void Start()
    {

    }

    /// <summary>
    /// Puts everything back to the starting state: the Boulder visible on slot 8 with the normal
    /// sprite, cars hidden at the origin, effects and warnings off, and looping re-armed. When the
    /// GameObject itself is deactivated, Unity also halts this object's running coroutines.
    /// </summary>
    void OnDisable()
	{
        Boulder.SetActive(true);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        Boulder.GetComponent<SpriteRenderer>().enabled = true; 
        AutoDeFrente_1.transform.position = new Vector3(0,0,0);
        AutoDeFrente_2.transform.position = new Vector3(0,0,0);
        AutoDeFrente_3.transform.position = new Vector3(0,0,0);
        AutoDeFrente_1.SetActive(false);
        AutoDeFrente_2.SetActive(false);
        AutoDeFrente_3.SetActive(false);
        canMove = true;
        // Both slots are reset here; StartHijack resets only boulderSlot, so the slot displayed at
        // the start of the next run comes from this line.
        boulderSlot = 8;
        boulderSlotDummy = 8;
        Polvo.SetActive(false);
        Impacto.SetActive(false);
        Warning_1.SetActive(false);
        Warning_2.SetActive(false);
        Warning_3.SetActive(false);
        andaLaRuta = true;
        AutoCruzado.SetActive(false);
        Ruta.GetComponent<Animator>().enabled = true;
        nonFirstCarOfAll = false;
    }
    
    /// <summary>
    /// Entry point for string commands; an unknown string matches no case and does nothing. The
    /// move commands don't read the canBoulder* flags, so the Boulder stays on the grid only if the
    /// caller honors them.
    /// </summary>
    public void CamionCommand(string command)
    {
        switch (command)
        {
            case "startHijack":
                StartHijack();
                break;
            case "moverIzquierda":
               MoverIzquierda();
                break;
            case "moverDerecha":
                MoverDerecha();
                break;
            case "acelerar":
                Acelerar();
                break;
            case "frenar":
                Frenar();
                break;
            case "cruzarAuto":
                // This case starts its coroutine directly; the other cases go through small
                // wrappers that do the same.
                StartCoroutine(CruzarAuto());
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // While moving, the Boulder is snapped and all five flags are rewritten every frame; after
        // a collision, CantMove overwrites four of them with false every frame.
        if(canMove == true)
		{
            UpdateBoulder();
            UpdatePossibleMoves();
        }
        else
        {
            CantMove();
        }
    }

    /// <summary>
    /// Tells the script side that a collision happened; returns silently if Naninovel's variable
    /// service isn't available.
    /// </summary>
    private void SetDeath()
    {
       var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return; 
        variableManager.SetVariableValue("BoulderAccident", "true");
    }
    
    /// <summary>
    /// Clears the four move flags each frame while canMove is false; canBoulderCross keeps its last
    /// published value.
    /// </summary>
    void CantMove()
    {
       var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return; 
        variableManager.SetVariableValue("canBoulderTurnRight", "false");
        variableManager.SetVariableValue("canBoulderTurnLeft", "false");
        variableManager.SetVariableValue("canBoulderSpeed", "false");
        variableManager.SetVariableValue("canBoulderBrake", "false");
    }

    /// <summary>
    /// Derives the allowed moves from boulderSlot's row and column and writes them as the strings
    /// "true" or "false". Example: on slot 5 all four moves are true and cross is false; on slot 3,
    /// right and forward are false, left and brake are true, and cross is true.
    /// </summary>
    void UpdatePossibleMoves()
    {
         var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return; 
        //GIRO DERECHA
        if(boulderSlot == 3 || boulderSlot == 6 || boulderSlot == 9)
        {
            // Slots 3, 6 and 9 form the right column; adding 1 from there would wrap into the next
            // row.
            variableManager.SetVariableValue("canBoulderTurnRight", "false");
        }
        else
        {
            variableManager.SetVariableValue("canBoulderTurnRight", "true");
        }
        //---------

        //GIRO IZQUIERDA
        if(boulderSlot == 1 || boulderSlot == 4 || boulderSlot == 7)
        {
            variableManager.SetVariableValue("canBoulderTurnLeft", "false");
        }
        else
        {
            variableManager.SetVariableValue("canBoulderTurnLeft", "true");
        }
        //---------

        //DELANTE
        if(boulderSlot == 1 || boulderSlot == 2 || boulderSlot == 3)
        {
            // Slots 1 to 3 are the top row; accelerating subtracts 3, which would leave the grid.
            variableManager.SetVariableValue("canBoulderSpeed", "false");
        }
        else
        {
            variableManager.SetVariableValue("canBoulderSpeed", "true");
        }
        //---------

         //FRENO
        if(boulderSlot == 7 || boulderSlot == 8 || boulderSlot == 9)
        {
            // Braking adds 3, so from slots 7 to 9 it would pass 9.
            variableManager.SetVariableValue("canBoulderBrake", "false");
        }
        else
        {
            variableManager.SetVariableValue("canBoulderBrake", "true");
        }
        //---------

         //CRUZAR
        if(boulderSlot == 3)
        {
            // Crossing is offered only from slot 3, the top-right cell.
            variableManager.SetVariableValue("canBoulderCross", "true");
        }
        else
        {
            variableManager.SetVariableValue("canBoulderCross", "false");
        }
        //---------
    }

    /// <summary>
    /// Teleports rather than interpolates, every frame. A value outside 1 to 9, such as 99 after
    /// crossing, matches no case and leaves the Boulder where it is.
    /// </summary>
    void UpdateBoulder()
    {
        switch (boulderSlotDummy)
        {
            case 1:
            Boulder.transform.position = Slot_1.transform.position;
            break;
            case 2:
            Boulder.transform.position = Slot_2.transform.position;
            break;
            case 3:
            Boulder.transform.position = Slot_3.transform.position;
            break;
            case 4:
            Boulder.transform.position = Slot_4.transform.position;
            break;
            case 5:
            Boulder.transform.position = Slot_5.transform.position;
            break;
            case 6:
            Boulder.transform.position = Slot_6.transform.position;
            break;
            case 7:
            Boulder.transform.position = Slot_7.transform.position;
            break;
            case 8:
            Boulder.transform.position = Slot_8.transform.position;
            break;
            case 9:
            Boulder.transform.position = Slot_9.transform.position;
            break;

        }
    }

    /// <summary>
    /// Starts one looping coroutine per column, all running at once; columns 1 and 2 first wait a
    /// random time, while column 3 skips that wait on its first run.
    /// </summary>
    void StartHijack()
    {
        boulderSlot = 8;
        canMove = true;
        Polvo.SetActive(false);
        Impacto.SetActive(false);
        Warning_1.SetActive(false);
        Warning_2.SetActive(false);
        Warning_3.SetActive(false);
        AutoDeFrente_1.SetActive(false);
        AutoDeFrente_2.SetActive(false);
        AutoDeFrente_3.SetActive(false);
//Auto 1
        StartCoroutine(Auto_1());
//Auto 2
        StartCoroutine(Auto_2());
//Auto 3
        StartCoroutine(Auto_3());


    }

    void MoverIzquierda()
    {
        StartCoroutine(GirarIzquierda());
    }
    void MoverDerecha()
    {
        StartCoroutine(GirarDerecha());
    }

    void Acelerar()
    {
        StartCoroutine(AcelerarAuto());
    }
    void Frenar()
    {
        StartCoroutine(FrenarAuto());
    }

    /// <summary>
    /// Timeline: boulderSlot drops by 1 at once, the indicator blinks for 0.4 s, the turn sprite
    /// shows, and at 0.6 s boulderSlotDummy catches up, so the Boulder jumps and collision tests
    /// start using the new cell; the sprite returns to normal at 0.8 s. Example: from 8,
    /// boulderSlot becomes 7 immediately and the Boulder reaches Slot_7 at 0.6 s.
    /// </summary>
    IEnumerator GirarIzquierda()
	{
        boulderSlot -= 1;
        Boulder.GetComponent<SpriteRenderer>().sprite = izquierdaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = izquierdaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = izquierdaGira;
        yield return new WaitForSeconds(0.2f);
        boulderSlotDummy = boulderSlot;
        yield return new WaitForSeconds(0.2f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
    
    }

    /// <summary>
    /// Mirror of GirarIzquierda, adding 1 and using the right-hand sprites, with the same 0.6 s
    /// delay before the visible slot changes.
    /// </summary>
    IEnumerator GirarDerecha()
	{
        boulderSlot += 1;
        Boulder.GetComponent<SpriteRenderer>().sprite = derechaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = derechaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = derechaGira;
        yield return new WaitForSeconds(0.2f);
        boulderSlotDummy = boulderSlot;
        yield return new WaitForSeconds(0.2f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
    
    }

    /// <summary>
    /// Moves one row toward the cars' entry row: boulderSlot drops by 3 at once, the dust blinks
    /// twice, and the visible slot updates at 0.4 s. Example: 8 becomes 5.
    /// </summary>
    IEnumerator AcelerarAuto()
	{
        boulderSlot -= 3;
        Polvo.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Polvo.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        Polvo.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Polvo.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        boulderSlotDummy = boulderSlot;
    }

    /// <summary>
    /// Moves one row away from the entry row: 3 is added at once, the brake sprite shows for 0.3 s,
    /// then the visible slot updates, and the normal sprite returns at 0.4 s.
    /// </summary>
    IEnumerator FrenarAuto()
	{
        boulderSlot += 3;
        Boulder.GetComponent<SpriteRenderer>().sprite = freno;
        yield return new WaitForSeconds(0.3f);
        boulderSlotDummy = boulderSlot;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
    
    }




    /// <summary>
    /// Cycle for column 1: a random wait, a 2.8 s warning blink, then the car enters slots 1, 4 and
    /// 7 in turn, staying carSpeed seconds in each. Collision is tested against boulderSlotDummy
    /// only at the moment the car enters a cell, so a Boulder that moves into a cell the car
    /// already holds is not tested. Example with carSpeed 1: tests happen at the end of the
    /// warning, 1 s later and 2 s later, and the car is hidden at 3 s.
    /// </summary>
    IEnumerator Auto_1()
    {
        float waitTime = Random.Range(waitTime_a_Warning_1, waitTime_b_Warning_1);
        yield return new WaitForSeconds(waitTime);
        Warning_1.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_1.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_1.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_1.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_1.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_1.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_1.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Warning_1.SetActive(false);
		car1Slot = 1;
         // On a hit: hide the car, flash the impact and blink the Boulder over 0.4 s, set
         // BoulderAccident, and end this coroutine for good, so column 1 sends no more cars.
         // canMove is cleared before the flash so input stops at once.
         if(boulderSlotDummy == 1)
         {
            AutoDeFrente_1.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            yield break;
         }
         else
         {
            // No hit: the car appears at the top of its column.
            AutoDeFrente_1.transform.position = Slot_1.transform.position;
            AutoDeFrente_1.SetActive(true);
            car1Slot = 4;
         }
         // carSpeed is the time the car spends in each row before the next test.
         yield return new WaitForSeconds(carSpeed);
         if(boulderSlotDummy == 4)
         {
            AutoDeFrente_1.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            yield break;
         }
         else
         {
            AutoDeFrente_1.transform.position = Slot_4.transform.position;
			car1Slot = 4;
         }
         yield return new WaitForSeconds(carSpeed);
         if(boulderSlotDummy == 7)
         {
            AutoDeFrente_1.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
             SetDeath();
            yield break;
         }
         else
         {
            AutoDeFrente_1.transform.position = Slot_7.transform.position;
			car1Slot = 7;
         }
         
         // After the last row the car is hidden. The restart runs a fresh coroutine, and this one
         // then ends, so repeated passes don't nest.
         yield return new WaitForSeconds(carSpeed);
         AutoDeFrente_1.SetActive(false);
         if(andaLaRuta == true)
         {
            StartCoroutine(Auto_1());
         }
    }

    /// <summary>
    /// Same cycle as Auto_1 on column 2 (slots 2, 5, 8) with its own timing fields; slot 8 is the
    /// starting cell, so a Boulder that never moves is hit on this car's third step.
    /// </summary>
    IEnumerator Auto_2()
    {
        float waitTime = Random.Range(waitTime_a_Warning_2, waitTime_b_Warning_2);
        yield return new WaitForSeconds(waitTime);
        Warning_2.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_2.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_2.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_2.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_2.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_2.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_2.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Warning_2.SetActive(false);
		car2Slot = 2;
         if(boulderSlotDummy == 2)
         {
            AutoDeFrente_2.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            yield break;
         }
         else
         {
            AutoDeFrente_2.transform.position = Slot_2.transform.position;
            AutoDeFrente_2.SetActive(true);
         }
         yield return new WaitForSeconds(carSpeed);
         if(boulderSlotDummy == 5)
         {
            AutoDeFrente_2.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            yield break;
         }
         else
         {
            AutoDeFrente_2.transform.position = Slot_5.transform.position;
			car2Slot = 5;
         }
         yield return new WaitForSeconds(carSpeed);
         if(boulderSlotDummy == 8)
         {
            AutoDeFrente_2.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            
            yield break;
         }
         else
         {
            AutoDeFrente_2.transform.position = Slot_8.transform.position;
			car2Slot = 8;
         }
         
         yield return new WaitForSeconds(carSpeed);
         AutoDeFrente_2.SetActive(false);
         if(andaLaRuta == true)
         {
            StartCoroutine(Auto_2());
         }
    }

     /// <summary>
     /// Same cycle on column 3 (slots 3, 6, 9); this is the only column that skips the random wait,
     /// and only on its first run after a reset.
     /// </summary>
     IEnumerator Auto_3()
    {
		if(nonFirstCarOfAll)
		{
			float waitTime = Random.Range(waitTime_a_Warning_3, waitTime_b_Warning_3);
			yield return new WaitForSeconds(waitTime);
		}
		
		// Set after the check, so every later run waits; it stays true across restarts until
		// OnDisable.
		nonFirstCarOfAll = true;
		
        Warning_3.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_3.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_3.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_3.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_3.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        Warning_3.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        Warning_3.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        Warning_3.SetActive(false);
		car3Slot = 3;
         // Slot 3 is also the only cell that allows crossing, so waiting there to cross meets this
         // car's first test.
         if(boulderSlotDummy == 3)
         {
            AutoDeFrente_3.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            yield break;
         }
         else
         {
            AutoDeFrente_3.transform.position = Slot_3.transform.position;
            AutoDeFrente_3.SetActive(true);
         }
         yield return new WaitForSeconds(carSpeed);
         if(boulderSlotDummy == 6)
         {
            AutoDeFrente_3.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            yield break;
         }
         else
         {
            AutoDeFrente_3.transform.position = Slot_6.transform.position;
			car3Slot = 6;
         }
         yield return new WaitForSeconds(carSpeed);
         if(boulderSlotDummy == 9)
         {
            AutoDeFrente_3.SetActive(false);
            Impacto.SetActive(true);
            canMove = false;
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = true;
            Impacto.SetActive(true);            
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            Boulder.GetComponent<SpriteRenderer>().enabled = false;
            Impacto.SetActive(false);
            SetDeath();
            yield break;
         }
         else
         {
            AutoDeFrente_3.transform.position = Slot_9.transform.position;
			car3Slot = 9;
		 }
         
         yield return new WaitForSeconds(carSpeed);
         AutoDeFrente_3.SetActive(false);
         if(andaLaRuta == true)
         {
            StartCoroutine(Auto_3());
         }
    }

    /// <summary>
    /// Ends the run: clears andaLaRuta so each car finishes its current pass without restarting,
    /// and parks both slots at 99 so no car test or UpdateBoulder case matches. After a right-turn
    /// blink the Boulder is deactivated, AutoCruzado blinks and stays shown, and the Ruta animator
    /// stops. This method doesn't check canMove or the current slot itself.
    /// </summary>
    IEnumerator CruzarAuto()
    {
        andaLaRuta = false;
        boulderSlot = 99;
        boulderSlotDummy = 99;
        Boulder.GetComponent<SpriteRenderer>().sprite = derechaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = derechaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = derechaGira;
        yield return new WaitForSeconds(0.2f);
        Boulder.SetActive(false);
        AutoCruzado.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        AutoCruzado.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        AutoCruzado.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        AutoCruzado.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        AutoCruzado.SetActive(true);
        // Freezes Ruta in its current animation pose; OnDisable enables the Animator again.
        Ruta.GetComponent<Animator>().enabled = false;

    


    }
}
