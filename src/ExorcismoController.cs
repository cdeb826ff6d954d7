/*
 * Runs a lane-dodging minigame on a grid of seven columns and eight rows, driven by string
 * commands and reporting outcomes through Naninovel custom variables. ExorcismoCommand starts the
 * endless hazard loop or the countdown, or moves the five-car formation one lane left or right.
 * Each frame, Update lays out the slot grid from the h and v fields, republishes which turns are
 * allowed and ticks the countdown. Cars and gates step down one row every vel seconds and call
 * CheckDeath against the Cruz cars, whose h and v live on each CarExorcismController. A collision
 * sets CrossAccident, and a countdown that reaches zero sets ExorcismWin two seconds later; both
 * stop all coroutines, and disabling the object resets everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Naninovel;

public class ExorcismoController : MonoBehaviour
{

    // Cartes
    public GameObject Boulder;
    /// <summary>
    /// Followers of the lead car: every lane change moves Izquierda one lane left of the lead,
    /// Centro and Atras into the lead's lane, and Derecha one lane right.
    /// </summary>
    public GameObject BoulderIzquierda;
    public GameObject BoulderCentro;
    public GameObject BoulderDerecha;
    public GameObject BoulderAtras;
    /// <summary>
    /// Its Animator gets the win trigger when the countdown reaches zero.
    /// </summary>
    public GameObject Tornado;

    /// <summary>
    /// Filled at runtime from the first child's rows. PositionSlots relies on the order of this
    /// list to place each slot.
    /// </summary>
    public List<GameObject> Slots = new List<GameObject>();
    /// <summary>
    /// Cars the hazards can hit. CheckDeath compares each entry's h and v with a hazard's, so every
    /// entry needs a CarExorcismController, and both CheckDeath and ResetEverything use its second
    /// child as the crash marker.
    /// </summary>
    public List<GameObject> Cruz = new List<GameObject>();
    /// <summary>
    /// Indexed by child: 0 and 6 warn of the left and right gates, and 1 to 5 belong to the cars
    /// named Auto2 to Auto6, so it needs at least seven children.
    /// </summary>
    public GameObject Warnings;
    public GameObject RejaIzquierda;
    public GameObject RejaDerecha;

    /// <summary>
    /// StartExorcism picks among its first five children, so it needs at least five.
    /// </summary>
    public GameObject Autos;

    public GameObject FlechaIzquierda;
    public GameObject FlechaDerecha;


    // Controladores
    public int boulderh;
    public int boulderv;
    /// <summary>
    /// Seconds a car or gate stays on each row. A pass makes eight waits from row 1 to leaving, so
    /// vel 0.5 keeps a hazard on screen for 4 seconds.
    /// </summary>
    public float vel;
    /// <summary>
    /// Seconds left on the countdown. ActivarTimer sets it back to 30, and SetTimer never lets it
    /// drop below 0.
    /// </summary>
    public float timer = 30;

    // Boulder Controler
    public Sprite izquierdaLuz;
    public Sprite derechaLuz;
    public Sprite izquierdaGira;
    public Sprite derechaGira;
    public Sprite normal;
    public Sprite freno;
    public Sprite izquierdaBahnsen;
    public Sprite derechaBahnsen;
    public Sprite normalBahnsen;

    /// <summary>
    /// Lit and unlit arrow sprites that FlechasTitilar alternates, and that ResetEverything sets
    /// back to unlit.
    /// </summary>
    public Sprite izqOn;
    public Sprite izqOff;
    public Sprite derOn;
    public Sprite derOff;

    /// <summary>
    /// Must carry a TextMeshProUGUI; SetTimer and ResetEverything write mm:ss into it.
    /// </summary>
    public GameObject Timer;

    // Start is called before the first frame update
    void Start()
    {
        // Fills Slots before the first Update positions them.
        PopulateSlotList();
    }


    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so changes to h1 to h7 and v1 to v8 move the grid on the next frame.
        PositionSlots();
        UpdatePossibleMoves();
        SetTimer();
    }

    // Timer
    void SetTimer()
    {
        if (timerActive == true) {
            timer -= Time.deltaTime;
            // Clamping keeps a long last frame from showing a negative time.
            timer = Mathf.Max(0, timer);
            // Example: timer 29.7 gives minutes 0 and seconds 29, shown as 00:29. Because of the
            // flooring, the display drops a second as soon as any fraction of it is spent.
            int minutes = Mathf.FloorToInt(timer / 60);
            int seconds = Mathf.FloorToInt(timer % 60);

            string formattedTime = string.Format("{0:00}:{1:00}", minutes, seconds);
            Timer.GetComponent<TextMeshProUGUI>().text = formattedTime;

            // Once timer reaches 0 the countdown stops, and the win is only declared when Win
            // runs after the 2 second animation delay.
            if (timer <= 0) {
                timerActive = false;
                StartCoroutine(SetWin());
            }
        }
    }

    /// <summary>
    /// Maps a command name to an action; any other string is ignored.
    /// </summary>
    public void ExorcismoCommand(string command)
    {
        switch (command)
        {
            case "startExorcism":
                StartExorcism();
                break;
            case "moverIzquierda":
                MoverIzquierda();
                break;
            case "moverDerecha":
                MoverDerecha();
                break;
            case "activeTimer":
                ActivarTimer();
                break;
        }
    }


    /// <summary>
    /// Gates SetTimer; it is cleared when the countdown ends, on a crash and on reset.
    /// </summary>
    bool timerActive = false;
    void ActivarTimer()
    {
        timerActive = true;
        // Each activeTimer command restarts the countdown from 30 seconds, even mid-run.
        timer = 30f;
    }

    /// <summary>
    /// Publishes the turn flags every frame from boulderh: at 6 right turns are off, and at 2 left
    /// turns are off. Starting from lane 4, two turns either way reach these ends. Without the
    /// variable manager, the flags keep their last values.
    /// </summary>
    void UpdatePossibleMoves()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager is not null)
        {
            if (boulderh == 6)
            {
                customVariableManager.SetVariableValue("canCrossTurnRight", "false");
            }
            else
            {
                customVariableManager.SetVariableValue("canCrossTurnRight", "true");
            }

            if (boulderh == 2)
            {
                customVariableManager.SetVariableValue("canCrossTurnLeft", "false");
            }
            else
            {
                customVariableManager.SetVariableValue("canCrossTurnLeft", "true");
            }
        }
    }

    void MoverIzquierda()
    {
        StartCoroutine(GirarIzquierda());
    }

    void MoverDerecha()
    {
        StartCoroutine(GirarDerecha());
    }

    /// <summary>
    /// Lane change to the left. boulderh is taken from the lead's current h minus one at once, so
    /// the flags update before the move shows. The lead blinks its indicator twice over 0.4 s,
    /// switches to the turn sprite and takes the new h, and 0.1 s later the four followers shift
    /// together. Example: a lead at h 4 gives boulderh 3, and followers at 2, 3, 4 and 3.
    /// </summary>
    IEnumerator GirarIzquierda()
    {
        // The arrow blinks in parallel with the lead's indicator below.
        StartCoroutine(FlechasTitilar(FlechaIzquierda));
        boulderh = Boulder.GetComponent<CarExorcismController>().h - 1;
        Boulder.GetComponent<SpriteRenderer>().sprite = izquierdaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);

        Boulder.GetComponent<SpriteRenderer>().sprite = izquierdaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);

        Boulder.GetComponent<SpriteRenderer>().sprite = izquierdaGira;
        Boulder.GetComponent<CarExorcismController>().h = boulderh;

        yield return new WaitForSeconds(0.1f);

        StartCoroutine(IzquierdaGiraIzquierda());
        StartCoroutine(CentroGiraIzquierda());
        StartCoroutine(DerechaGiraIzquierda());
        StartCoroutine(AtrasGiraIzquierda());

        yield return new WaitForSeconds(0.1f);

        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
    }

    /// <summary>
    /// Left-turn followers take their new h at once and show the left-turn sprite for 0.1 s.
    /// </summary>
    IEnumerator IzquierdaGiraIzquierda()
    {
        // Keeps this car one lane left of the lead.
        BoulderIzquierda.GetComponent<CarExorcismController>().h = boulderh - 1;
        BoulderIzquierda.GetComponent<SpriteRenderer>().sprite = izquierdaBahnsen;
        yield return new WaitForSeconds(0.1f);
        BoulderIzquierda.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    IEnumerator CentroGiraIzquierda()
    {
        BoulderCentro.GetComponent<CarExorcismController>().h = boulderh;
        BoulderCentro.GetComponent<SpriteRenderer>().sprite = izquierdaBahnsen;
        yield return new WaitForSeconds(0.1f);
        BoulderCentro.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    IEnumerator DerechaGiraIzquierda()
    {
        BoulderDerecha.GetComponent<CarExorcismController>().h = boulderh + 1;
        BoulderDerecha.GetComponent<SpriteRenderer>().sprite = izquierdaBahnsen;
        yield return new WaitForSeconds(0.1f);
        BoulderDerecha.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    IEnumerator AtrasGiraIzquierda()
    {
        BoulderAtras.GetComponent<CarExorcismController>().h = boulderh;
        BoulderAtras.GetComponent<SpriteRenderer>().sprite = izquierdaBahnsen;
        yield return new WaitForSeconds(0.1f);
        BoulderAtras.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    /// <summary>
    /// Mirror of GirarIzquierda with later timing: the lead's h changes 0.1 s after the turn sprite
    /// appears, and the followers start only once the lead is back to normal. Example: a lead at h
    /// 5 gives boulderh 6, which turns the right flag off at once.
    /// </summary>
    IEnumerator GirarDerecha()
    {
        StartCoroutine(FlechasTitilar(FlechaDerecha));
        boulderh = Boulder.GetComponent<CarExorcismController>().h + 1;
        Boulder.GetComponent<SpriteRenderer>().sprite = derechaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);

        Boulder.GetComponent<SpriteRenderer>().sprite = derechaLuz;
        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;
        yield return new WaitForSeconds(0.1f);

        Boulder.GetComponent<SpriteRenderer>().sprite = derechaGira;

        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<CarExorcismController>().h = boulderh;

        yield return new WaitForSeconds(0.1f);
        Boulder.GetComponent<SpriteRenderer>().sprite = normal;

        StartCoroutine(IzquierdaGiraDerecha());
        StartCoroutine(CentroGiraDerecha());
        StartCoroutine(DerechaGiraDerecha());
        StartCoroutine(AtrasGiraDerecha());
    }

    /// <summary>
    /// Right-turn followers show the turn sprite first and change h halfway through their 0.2 s
    /// animation.
    /// </summary>
    IEnumerator IzquierdaGiraDerecha()
    {
        BoulderIzquierda.GetComponent<SpriteRenderer>().sprite = derechaBahnsen;
        yield return new WaitForSeconds(0.1f);
        BoulderIzquierda.GetComponent<CarExorcismController>().h = boulderh - 1;
        yield return new WaitForSeconds(0.1f);
        BoulderIzquierda.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    IEnumerator CentroGiraDerecha()
    {
        BoulderCentro.GetComponent<SpriteRenderer>().sprite = derechaBahnsen;
        yield return new WaitForSeconds(0.1f);
        BoulderCentro.GetComponent<CarExorcismController>().h = boulderh;
        yield return new WaitForSeconds(0.1f);
        BoulderCentro.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    IEnumerator DerechaGiraDerecha()
    {
        BoulderDerecha.GetComponent<SpriteRenderer>().sprite = derechaBahnsen;
        yield return new WaitForSeconds(0.1f);
        BoulderDerecha.GetComponent<CarExorcismController>().h = boulderh + 1;
        yield return new WaitForSeconds(0.1f);
        BoulderDerecha.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    /// <summary>
    /// Uses 0.2 s steps, so this car takes its lane 0.1 s later and its normal sprite 0.2 s later
    /// than the other followers.
    /// </summary>
    IEnumerator AtrasGiraDerecha()
    {
        BoulderAtras.GetComponent<SpriteRenderer>().sprite = derechaBahnsen;
        yield return new WaitForSeconds(0.2f);
        BoulderAtras.GetComponent<CarExorcismController>().h = boulderh;
        yield return new WaitForSeconds(0.2f);
        BoulderAtras.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
    }

    /// <summary>
    /// Appends each child of the first child's children in hierarchy order, so Slots comes out
    /// group by group, as PositionSlots expects. It only appends and never clears.
    /// </summary>
    void PopulateSlotList()
    {
        foreach (Transform child in transform.GetChild(0))
        {
            foreach (Transform rowChild in child)
            {
                Slots.Add(rowChild.gameObject);
            }
        }
    }

    void DebugSprite()
    {
        foreach (GameObject slot in Slots)
        {
            slot.GetComponent<SpriteRenderer>().sprite = normal;
        }
    }

    /// <summary>
    /// Disabling puts the minigame back to its start state.
    /// </summary>
    void OnDisable()
    {
        ResetEverything();
    }

    /// <summary>
    /// Refills Slots, which ResetEverything cleared on disable.
    /// </summary>
    void OnEnable()
    {
        PopulateSlotList();
    }

    /// <summary>
    /// Hides every car, warning, gate and crash marker, restores sprites and puts the formation
    /// back: lead at h 4 v 3, left and right followers at v 5 beside it, Centro at v 6 and Atras at
    /// v 8. The text shows 00:30, while the timer field is set back to 30 only by the next
    /// activeTimer.
    /// </summary>
    void ResetEverything()
    {
        Slots.Clear();

        foreach (Transform child in Autos.transform)
        {
            child.gameObject.SetActive(false);
        }

        foreach (Transform child in Warnings.transform)
        {
            child.gameObject.SetActive(false);
        }

        foreach(GameObject child in Cruz)
        {
            child.transform.GetChild(1).gameObject.SetActive(false);

            // Only the object named Boulder uses the lead's sprite; the other Cruz entries take
            // the follower sprite.
            if (child.name == "Boulder")
            {
                child.GetComponent<SpriteRenderer>().sprite = normal;
            }
            else
            {
                child.GetComponent<SpriteRenderer>().sprite = normalBahnsen;
            }
        }

        RejaIzquierda.SetActive(false);
        RejaDerecha.SetActive(false);

        // Matching boulderh to the lead's lane 4 keeps both turn flags true at the start.
        boulderh = 4;
        Boulder.GetComponent<CarExorcismController>().h = 4;
        Boulder.GetComponent<CarExorcismController>().v = 3;

        BoulderIzquierda.GetComponent<CarExorcismController>().h = 3;
        BoulderIzquierda.GetComponent<CarExorcismController>().v = 5;

        BoulderCentro.GetComponent<CarExorcismController>().h = 4;
        BoulderCentro.GetComponent<CarExorcismController>().v = 6;

        BoulderDerecha.GetComponent<CarExorcismController>().h = 5;
        BoulderDerecha.GetComponent<CarExorcismController>().v = 5;

        BoulderAtras.GetComponent<CarExorcismController>().h = 4;
        BoulderAtras.GetComponent<CarExorcismController>().v = 8;

        FlechaIzquierda.GetComponent<SpriteRenderer>().sprite = izqOff;
        FlechaDerecha.GetComponent<SpriteRenderer>().sprite = derOff;

        timerActive = false;

        string formattedTime = string.Format("{0:00}:{1:00}", 0, 30);
        Timer.GetComponent<TextMeshProUGUI>().text = formattedTime;
    }

    /// <summary>
    /// Grid coordinates for PositionSlots: h1 to h7 are the column x positions and v1 to v8 the row
    /// y positions.
    /// </summary>
    public float h1;
    public float h2;
    public float h3;
    public float h4;
    public float h5;
    public float h6;
    public float h7;

    public float v1;
    public float v2;
    public float v3;
    public float v4;
    public float v5;
    public float v6;
    public float v7;
    public float v8;

    /// <summary>
    /// Places each slot from its 1-based list position n: y is v((n-1) mod 8 + 1) and x is h((n-1)
    /// div 8 + 1). Example: the 19th slot gets v3 and h3, and the 12th gets v4 and h2. Slots after
    /// the 56th keep their position, and z is never changed.
    /// </summary>
    void PositionSlots()
    {
        int arrayIndex = 1;
        foreach (GameObject slot in Slots)
        {
            if (arrayIndex == 1 || arrayIndex == 9 || arrayIndex == 17 || arrayIndex == 25 || arrayIndex == 33 || arrayIndex == 41 || arrayIndex == 49)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v1, slot.transform.position.z);
            }
            else if (arrayIndex == 2 || arrayIndex == 10 || arrayIndex == 18 || arrayIndex == 26 || arrayIndex == 34 || arrayIndex == 42 || arrayIndex == 50)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v2, slot.transform.position.z);
            }
            else if (arrayIndex == 3 || arrayIndex == 11 || arrayIndex == 19 || arrayIndex == 27 || arrayIndex == 35 || arrayIndex == 43 || arrayIndex == 51)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v3, slot.transform.position.z);
            }
            else if (arrayIndex == 4 || arrayIndex == 12 || arrayIndex == 20 || arrayIndex == 28 || arrayIndex == 36 || arrayIndex == 44 || arrayIndex == 52)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v4, slot.transform.position.z);
            }
            else if (arrayIndex == 5 || arrayIndex == 13 || arrayIndex == 21 || arrayIndex == 29 || arrayIndex == 37 || arrayIndex == 45 || arrayIndex == 53)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v5, slot.transform.position.z);
            }
            else if (arrayIndex == 6 || arrayIndex == 14 || arrayIndex == 22 || arrayIndex == 30 || arrayIndex == 38 || arrayIndex == 46 || arrayIndex == 54)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v6, slot.transform.position.z);
            }
            else if (arrayIndex == 7 || arrayIndex == 15 || arrayIndex == 23 || arrayIndex == 31 || arrayIndex == 39 || arrayIndex == 47 || arrayIndex == 55)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v7, slot.transform.position.z);
            }
            else if (arrayIndex == 8 || arrayIndex == 16 || arrayIndex == 24 || arrayIndex == 32 || arrayIndex == 40 || arrayIndex == 48 || arrayIndex == 56)
            {
                slot.transform.position = new Vector3(slot.transform.position.x, v8, slot.transform.position.z);
            }

            if (arrayIndex <= 8)
            {
                slot.transform.position = new Vector3(h1, slot.transform.position.y, slot.transform.position.z);
            }
            else if (arrayIndex >= 9 && arrayIndex <= 16)
            {
                slot.transform.position = new Vector3(h2, slot.transform.position.y, slot.transform.position.z);
            }
            else if (arrayIndex >= 17 && arrayIndex <= 24)
            {
                slot.transform.position = new Vector3(h3, slot.transform.position.y, slot.transform.position.z);
            }
            else if (arrayIndex >= 25 && arrayIndex <= 32)
            {
                slot.transform.position = new Vector3(h4, slot.transform.position.y, slot.transform.position.z);
            }
            else if (arrayIndex >= 33 && arrayIndex <= 40)
            {
                slot.transform.position = new Vector3(h5, slot.transform.position.y, slot.transform.position.z);
            }
            else if (arrayIndex >= 41 && arrayIndex <= 48)
            {
                slot.transform.position = new Vector3(h6, slot.transform.position.y, slot.transform.position.z);
            }
            else if (arrayIndex >= 49 && arrayIndex <= 56)
            {
                slot.transform.position = new Vector3(h7, slot.transform.position.y, slot.transform.position.z);
            }

            arrayIndex++;
        }
    }

    // Carrera
    void StartExorcism()
    {
        // Picks one of Autos' first five children with equal chance and runs one pass with it.
        GameObject auto = null;
        // With int arguments, Random.Range excludes the upper bound, so this yields 1 to 5.
        int randomInRange = UnityEngine.Random.Range(1, 6);
        switch (randomInRange)
        {
            case 1: auto = Autos.transform.GetChild(0).gameObject; break;
            case 2: auto = Autos.transform.GetChild(1).gameObject; break;
            case 3: auto = Autos.transform.GetChild(2).gameObject; break;
            case 4: auto = Autos.transform.GetChild(3).gameObject; break;
            case 5: auto = Autos.transform.GetChild(4).gameObject; break;
        }

        StartCoroutine(GenerateCars(auto));
    }

    /// <summary>
    /// One hazard pass that chains the next. The car's name picks its warning and lane, a 1 or 2
    /// second pause comes before the warning blinks, and the car steps from row 1 to row 8 every
    /// vel seconds before hiding. The loop runs until a StopAllCoroutines call.
    /// </summary>
    IEnumerator GenerateCars(GameObject Car)
    {
        GameObject currentWarning = null;
        int adjust = 0;
        // Example: a car named Auto4 uses warning child 3 and adjust 2, so it drives down lane 4.
        switch (Car.name)
        {
            case "Auto2": currentWarning = Warnings.transform.GetChild(1).gameObject; adjust = 0; break;
            case "Auto3": currentWarning = Warnings.transform.GetChild(2).gameObject; adjust = 1; break;
            case "Auto4": currentWarning = Warnings.transform.GetChild(3).gameObject; adjust = 2; break;
            case "Auto5": currentWarning = Warnings.transform.GetChild(4).gameObject; adjust = 3; break;
            case "Auto6": currentWarning = Warnings.transform.GetChild(5).gameObject; adjust = 4; break;
        }

        // Both arguments are ints, so this is 1 or 2, widened to float seconds.
        float randomInRange = UnityEngine.Random.Range(1, 3);
        yield return new WaitForSeconds(randomInRange);


        // Warning pattern: three 0.3 s flashes, then a steady 1 s one, 2.8 s in all.
        currentWarning.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        currentWarning.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        currentWarning.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        currentWarning.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        currentWarning.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        currentWarning.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        currentWarning.SetActive(true);
        yield return new WaitForSeconds(1f);
        currentWarning.SetActive(false);

        Car.SetActive(true);
        // Lanes 2 to 6, the same range the turn flags allow for the lead.
        Car.GetComponent<CarExorcismController>().h = 2 + adjust;
        Car.GetComponent<CarExorcismController>().v = 1;

        yield return new WaitForSeconds(vel);
        // CheckDeath runs synchronously up to its first yield, so it tests the row the car is on
        // before v advances. The last check, at row 8, comes just before the car is hidden.
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 2;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 3;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 4;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 5;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 6;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 7;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 8;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(Car));
        Car.GetComponent<CarExorcismController>().v = 0;
        Car.gameObject.SetActive(false);

        // Half the passes also send a gate, which then runs alongside the next car.
        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            StartCoroutine(GenerateReja());
        }

        // Starts the next pass at once.
        StartExorcism();
    }

    /// <summary>
    /// Gate pass: a coin flip picks the left gate with warning child 0 or the right gate with child
    /// 6, then runs the same warning pattern and row stepping as a car. Only v is set here, so each
    /// gate keeps the h it already has for collision checks.
    /// </summary>
    IEnumerator GenerateReja()
    {
        GameObject go;
        GameObject currentWarning;
        if (UnityEngine.Random.Range(1, 3) == 1)
        {
            go = RejaIzquierda;
            currentWarning = Warnings.transform.GetChild(0).gameObject;
        }
        else
        {
            go = RejaDerecha;
            currentWarning = Warnings.transform.GetChild(6).gameObject;
        }

        currentWarning.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        currentWarning.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        currentWarning.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        currentWarning.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        currentWarning.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        currentWarning.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        currentWarning.SetActive(true);
        yield return new WaitForSeconds(1f);
        currentWarning.SetActive(false);

        go.SetActive(true);
        go.GetComponent<CarExorcismController>().v = 1;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 2;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 3;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 4;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 5;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 6;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 7;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 8;

        yield return new WaitForSeconds(vel);
        StartCoroutine(CheckDeath(go));
        go.GetComponent<CarExorcismController>().v = 0;
        go.gameObject.SetActive(false);
    }

    /// <summary>
    /// Crash test for one hazard position: any Cruz car with the same h and v is hit. The hazard is
    /// hidden, the car's second child is shown and the car blinks off and on twice in 0.2 s. Then
    /// SetDeath and StopAllCoroutines end every running pass and animation, this one included.
    /// </summary>
    IEnumerator CheckDeath(GameObject auto)
    {

        foreach (GameObject go in Cruz)
        {
            if (auto.GetComponent<CarExorcismController>().v == go.GetComponent<CarExorcismController>().v &&
                 auto.GetComponent<CarExorcismController>().h == go.GetComponent<CarExorcismController>().h)
            {

                auto.SetActive(false);
                go.transform.GetChild(1).gameObject.SetActive(true);
                yield return new WaitForSeconds(0.05f);
                go.SetActive(false);
                yield return new WaitForSeconds(0.05f);
                go.SetActive(true);
                yield return new WaitForSeconds(0.05f);
                go.SetActive(false);
                yield return new WaitForSeconds(0.05f);
                go.SetActive(true);

                SetDeath();
                StopAllCoroutines();
            }
        }
    }

    void SetDeath()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        // Without the variable manager nothing happens here, but CheckDeath still stops its
        // coroutines.
        if (customVariableManager is null) return;

        // The countdown stops too, so no win follows the crash.
        timerActive = false;
        StopAllCoroutines();
        customVariableManager.SetVariableValue("CrossAccident", "true");
    }

    /// <summary>
    /// A crash during the 2 second wait stops this coroutine, so Win never runs.
    /// </summary>
    IEnumerator SetWin()
    {
        Tornado.GetComponent<Animator>().SetTrigger("win");
        yield return new WaitForSeconds(2);
        Win();
    }

    void Win()
    {
        var customVariableManager = Engine.GetService<ICustomVariableManager>();
        if (customVariableManager is null) return;

        // Stopping all coroutines ends the hazard loop, so no crash can follow the win.
        StopAllCoroutines();
        customVariableManager.SetVariableValue("ExorcismWin", "true");
    }

    /// <summary>
    /// Blinks the arrow on and off twice over 0.6 s. The name FlechaIzquierda picks the left
    /// sprites, and any other name the right ones.
    /// </summary>
    IEnumerator FlechasTitilar(GameObject go)
    {
        if (go.name == "FlechaIzquierda")
        {
            go.GetComponent<SpriteRenderer>().sprite = izqOn;
            yield return new WaitForSeconds(0.2f);
            go.GetComponent<SpriteRenderer>().sprite = izqOff;
            yield return new WaitForSeconds(0.2f);

            go.GetComponent<SpriteRenderer>().sprite = izqOn;
            yield return new WaitForSeconds(0.2f);
            go.GetComponent<SpriteRenderer>().sprite = izqOff;
        }
        else
        {
            go.GetComponent<SpriteRenderer>().sprite = derOn;
            yield return new WaitForSeconds(0.2f);
            go.GetComponent<SpriteRenderer>().sprite = derOff;
            yield return new WaitForSeconds(0.2f);

            go.GetComponent<SpriteRenderer>().sprite = derOn;
            yield return new WaitForSeconds(0.2f);
            go.GetComponent<SpriteRenderer>().sprite = derOff;
        }
    }
}
