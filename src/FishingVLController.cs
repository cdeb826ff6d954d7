/*
 * Runs a timing minigame in which a handle bounces between two limits, and each stop command
 * places or strikes a target in one of nine fixed slots. OnEnable reads the fishing place from a
 * Naninovel variable, clears old targets, fills TargetSlots and rolls the next and required target
 * types. Update moves and bounces the handle, and StopBar freezes it. After a delay,
 * ActivateBarAfterInput reverses the handle and calls CheckTargets, which maps the handle height
 * to a slot. An empty slot gets a new target, while an occupied one is struck and adds to or
 * subtracts from requiredFishingCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Naninovel;

public class FishingVLController : MonoBehaviour
{
    public GameObject FishingHandle;
    public GameObject DougPortrait;
    public GameObject Target;
    public GameObject TargetUp;
    public GameObject TargetDown;
    public GameObject Bar;
    public GameObject Targets;
    public bool fishing;
    public int completedLoops;
    private List<GameObject> TargetsGo = new List<GameObject>();
    private List<GameObject> TargetsGo2 = new List<GameObject>();
    public List<GameObject> TargetsHit = new List<GameObject>();
    /// <summary>
    /// Filled once with fishingBar's nine slot objects in OnEnable; GetSlotFalseAfterHit and
    /// ResetTargetSlots search it to clear their occupied flags.
    /// </summary>
    private List<GameObject> TargetSlots = new List<GameObject>();
    /// <summary>
    /// Direction to go back to after a stop: StopBar and YoyoHandle store it, and ActivateBar
    /// restores it.
    /// </summary>
    public int lastFishingState = 1;
    public string currentLocation = "null";
    public string currentCatch = "null";
    public int fishingState;    //1 UP;  2 DOWN;  0 STOP
    public float speed;
    public float waitingTime;
    public float waitingTimeAfterInput;
    Coroutine compulsaHelp, anzueloHelp;
    public float targetHeight;
    public float targetOffset;
    public int outerLayer;
    public float upperLimit;
    public float lowerLimit;
    public GameObject Ripples;
    private GameObject PescaController;
    public FishingBarController fishingBar;
    public int nextTarget;
    public int requiredTarget;
    /// <summary>
    /// Score raised by whenHitting on a matching strike and lowered by whenMissing on a wrong
    /// strike or an expired target; nothing here bounds it.
    /// </summary>
    public int requiredFishingCount;
    public int whenMissing;
    public int whenHitting;
    public int maxBar;
    public GameObject TargetNextUI;
    public GameObject TargetRequiredUIOk;
    public Sprite Loc1;
    public Sprite Loc2;
    public GameObject Compulsa;
    public GameObject Anzuelo;
    void OnEnable()
    {
        // Looks the activator up by name on every enable; if none is found, PescaController keeps
        // whatever it held before.
        if (GameObject.Find("FishingVL") != null) {
            PescaController = GameObject.Find("FishingVL");
        }
        ICustomVariableManager variableManager = Engine.GetService<ICustomVariableManager>();
        // Without the variable service the method returns before any reset, so fishing and
        // fishingState keep their previous values.
        if (variableManager == null) { return; }
        currentLocation = variableManager.GetVariableValue("vl_fishingPlace");
        // Any other value leaves the bar sprite unchanged; only "2" also turns on target ageing in
        // YoyoHandle.
        switch (currentLocation) {
            case "1":
                Bar.GetComponent<SpriteRenderer>().sprite = Loc1;
                break;
            case "2":
                Bar.GetComponent<SpriteRenderer>().sprite = Loc2;
                break;
        }
        RestartEveryTarget();
        fishing = true;
        fishingState = 1;
        PescaController.GetComponent<FishingVLActivator>().pesca = 0;
        // The Count guard fills the list only on the first enable, so re-enabling does not add the
        // nine slots a second time.
        if (TargetSlots.Count < 1) {
            TargetSlots.Add(fishingBar.slot1);
            TargetSlots.Add(fishingBar.slot2);
            TargetSlots.Add(fishingBar.slot3);
            TargetSlots.Add(fishingBar.slot4);
            TargetSlots.Add(fishingBar.slot5);
            TargetSlots.Add(fishingBar.slot6);
            TargetSlots.Add(fishingBar.slot7);
            TargetSlots.Add(fishingBar.slot8);
            TargetSlots.Add(fishingBar.slot9);
        }
        TargetRequiredUIOk.GetComponent<Image>().enabled = false;
        // Both types are rolled before the first stop, so InstTarget and the strike check have a
        // value from the start.
        NewNextTarget();
        NewNeededTarget();
    }
    /// <summary>
    /// ResetTargetSlots runs first, while the old targets are still children of Targets, because it
    /// only clears the occupied flags when Targets has children.
    /// </summary>
    void RestartEveryTarget() {
        TargetsGo.Clear();
        TargetsGo2.Clear();
        TargetsHit.Clear();
        ResetTargetSlots();
        foreach (Transform child in Targets.transform) {
            Destroy(child.gameObject);
        }
    }
    /// <summary>
    /// Unknown commands are ignored; a help blink started twice overwrites its stored handle, so
    /// RemoveHelp stops only the latest one.
    /// </summary>
    public void FishingCommand(string command) {
        switch (command) {
            case "StopBar":
                StopBar();
                break;
            case "ActivateBar":
                ActivateBar();
                break;
            case "CompulsaHelp":
                compulsaHelp = StartCoroutine(CompulsaHelp());
                break;
            case "AnzueloHelp":
                anzueloHelp = StartCoroutine(AnzueloHelp());
                break;
            case "RemoveHelp":
                // Only the help blinks are stopped; a pending reactivation, flicker or delayed
                // target destroy on this component carries on.
                if (compulsaHelp != null) StopCoroutine(compulsaHelp);
                if (anzueloHelp != null) StopCoroutine(anzueloHelp);
                RemoveHelp();
                break;
        }
    }
    /// <summary>
    /// Blinks once over 0.2 s and ends visible; RemoveHelp is what hides it again.
    /// </summary>
    IEnumerator CompulsaHelp() {
        Compulsa.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        Compulsa.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        Compulsa.GetComponent<SpriteRenderer>().enabled = true;
    }
    IEnumerator AnzueloHelp() {
        Anzuelo.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        Anzuelo.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        Anzuelo.GetComponent<SpriteRenderer>().enabled = true;
    }
    void RemoveHelp() {
        Anzuelo.GetComponent<SpriteRenderer>().enabled = false;
        Compulsa.GetComponent<SpriteRenderer>().enabled = false;
    }
    void StopBar() {
        // A stop is accepted only while the handle moves and its local y lies strictly between
        // -0.15 and 0.99. Presses while it is stopped are ignored, so a second reactivation cannot
        // start during the wait.
        if (fishingState != 0 && (FishingHandle.transform.localPosition.y < 0.99f && FishingHandle.transform.localPosition.y > -0.09f-0.06f)) {
            lastFishingState = fishingState;
            fishingState = 0;
            StartCoroutine(ReactivateBarAfterInput());
        }
    }
    /// <summary>
    /// outerLayer returns to 0 only when no spawned targets remain.
    /// </summary>
    void ResetOuterLayer() {
        if (Targets.transform.childCount == 0) {
            outerLayer = 0;
        }
    }
    /// <summary>
    /// Snapshots the current targets and empties TargetsHit, then resolves the stop position
    /// through AddNextTarget.
    /// </summary>
    void CheckTargets() {
        TargetsGo.Clear();
        TargetsHit.Clear();
        foreach (Transform child in Targets.transform) {
            TargetsGo.Add(child.gameObject);
        }
        AddNextTarget();
    }
    /// <summary>
    /// Ages each valid target one step per bounce: state 1 becomes 2, 2 becomes 3, and a state-3
    /// target is marked invalid and handed to DestroyRedTarget. The valid flag keeps a dying target
    /// from being scheduled again on the next bounce.
    /// </summary>
    void ModifyTargets() {
        TargetsGo2.Clear();
        foreach (Transform child in Targets.transform) {
            TargetsGo2.Add(child.gameObject);
        }
        foreach (GameObject target in TargetsGo2) {
            if (target.GetComponent<AdjustColliderToDrawMode>().valid) {
                switch (target.GetComponent<AdjustColliderToDrawMode>().state) {
                    case 1:
                        target.GetComponent<AdjustColliderToDrawMode>().state = 2;
                        break;
                    case 2:
                        target.GetComponent<AdjustColliderToDrawMode>().state = 3;
                        break;
                    case 3:
                        target.GetComponent<AdjustColliderToDrawMode>().valid = false;
                        StartCoroutine(DestroyRedTarget(target));
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Blinks the target, charges whenMissing and frees its slot before destroying it; the slot is
    /// cleared while go is still a child of Targets, which the guard in GetSlotFalseAfterHit needs.
    /// </summary>
    IEnumerator DestroyRedTarget(GameObject go) {
        go.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        go.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        go.GetComponent<SpriteRenderer>().enabled = false;
        requiredFishingCount -= whenMissing;
            GetSlotFalseAfterHit(go.GetComponent<CheckFishingTarget>().targetNumber);
        Destroy(go);
    }
    void ActivateBar() {
        // Resumes the saved direction, whereas ActivateBarAfterInput reverses it.
        fishingState = lastFishingState;
    }
    void ActivateBarAfterInput() {
        // After a stop the handle reverses: if it was going up it goes down unless its local y is
        // at or above upperLimit, and if it was going down it goes up unless it is at or below
        // lowerLimit. When the check fails, fishingState stays 0 and the handle stays still.
        switch (lastFishingState) {
            case 1:
                if (FishingHandle.transform.localPosition.y < upperLimit) {
                    fishingState = 2;  //Down
                }
                break;
            case 2:
                if (FishingHandle.transform.localPosition.y > lowerLimit) {
                    fishingState = 1;   //Up
                }
                break;
        }
        // Targets are placed from the height where the handle stopped, which it still holds
        // because it has not moved during the wait.
        CheckTargets();
    }
    void Update()
    {
        HandleMovement();
        YoyoHandle();
    }
    /// <summary>
    /// Moves speed units per second, independent of frame rate; state 0 leaves the handle in place.
    /// </summary>
    void HandleMovement() {
        switch (fishingState) {
            case 1:
                FishingHandle.transform.Translate(Vector3.up * speed * Time.deltaTime);
                break;
            case 2:
                FishingHandle.transform.Translate(Vector3.down * speed * Time.deltaTime);
                break;

        }
    }
    IEnumerator ReactivateBar() {
        yield return new WaitForSeconds(waitingTime);
        ActivateBar();
    }
    /// <summary>
    /// HandleFx runs alongside this wait and hides the handle from 0.2 s to 0.3 s, so with
    /// waitingTimeAfterInput under 0.3 s the blink ends after the bar restarts.
    /// </summary>
    IEnumerator ReactivateBarAfterInput() {
        StartCoroutine(HandleFx());
        yield return new WaitForSeconds(waitingTimeAfterInput);
        ActivateBarAfterInput();
    }
    IEnumerator HandleFx() {
        yield return new WaitForSeconds(0.2f);
        FishingHandle.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        FishingHandle.GetComponent<SpriteRenderer>().enabled = true;
    }
    void YoyoHandle() {
        // Bounces compare world-space y with the limits. Each reversal stores the direction just
        // left and counts one loop, so a full up-and-down trip adds 2. At place "2" every bounce
        // ages the targets.
        if (fishingState == 1 && FishingHandle.transform.position.y > upperLimit) {
            lastFishingState = 1;
            fishingState = 2;
            completedLoops++;
            if(currentLocation == "2") {
                ModifyTargets();
            }
        }
        else if(fishingState == 2 && FishingHandle.transform.position.y < lowerLimit) {
            lastFishingState = 2;
            fishingState = 1;
            completedLoops++;
            if (currentLocation == "2") {
                ModifyTargets();
            }
        }
    }
    /// <summary>
    /// Maps world y to a slot in 0.08-wide bands from the top: y &gt;= 0.64 is slot 1, [0.56, 0.64)
    /// is slot 2, and so on down to [0.16, 0.24) for slot 7. Slot 8 is (0.08, 0.16) and slot 9 is
    /// [-0.2, 0.08]; for example y = 0.50 lands in slot 3. Below -0.2 nothing happens. A free slot
    /// gets a new target and is marked occupied, while an occupied slot has its target struck.
    /// </summary>
    void AddNextTarget() {
        GameObject hit=null;
        if (FishingHandle.transform.position.y >= 0.64f) {
            if(fishingBar.slot1.GetComponent<CheckFishingTarget>().occupied == false) {
            InstTarget(1);
                fishingBar.slot1.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(1);
                ModifyTargetAfterHit(hit);
            }
        }
        else if(FishingHandle.transform.position.y < 0.64f && FishingHandle.transform.position.y >= 0.56f) {
            if (fishingBar.slot2.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(2);
                fishingBar.slot2.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(2);
                ModifyTargetAfterHit(hit);
            }
        }
        else if(FishingHandle.transform.position.y < 0.56f && FishingHandle.transform.position.y >= 0.48f) {
            if (fishingBar.slot3.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(3);
                fishingBar.slot3.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(3);
                ModifyTargetAfterHit(hit);
            }
        }
        else if(FishingHandle.transform.position.y < 0.48f && FishingHandle.transform.position.y >= 0.4f) {
            if (fishingBar.slot4.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(4);
                fishingBar.slot4.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(4);
                ModifyTargetAfterHit(hit);
            }
        }
        else if(FishingHandle.transform.position.y < 0.4f && FishingHandle.transform.position.y >= 0.32f) {
            if (fishingBar.slot5.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(5);
                fishingBar.slot5.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(5);
                ModifyTargetAfterHit(hit);
            }
        }
        else if(FishingHandle.transform.position.y < 0.32f && FishingHandle.transform.position.y >= 0.24f) {
            if (fishingBar.slot6.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(6);
                fishingBar.slot6.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(6);
                ModifyTargetAfterHit(hit);
            }
        }
        else if(FishingHandle.transform.position.y < 0.24f && FishingHandle.transform.position.y >= 0.16f) {
            if (fishingBar.slot7.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(7);
                fishingBar.slot7.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(7);
                ModifyTargetAfterHit(hit);
            }
        }
        else if (FishingHandle.transform.position.y < 0.16f && FishingHandle.transform.position.y > 0.08f) {
            if (fishingBar.slot8.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(8);
                fishingBar.slot8.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(8);
                ModifyTargetAfterHit(hit);
            }
        }
        else if (FishingHandle.transform.position.y <= 0.08f && FishingHandle.transform.position.y >= -0.2f) {
            if (fishingBar.slot9.GetComponent<CheckFishingTarget>().occupied == false) {
                InstTarget(9);
                fishingBar.slot9.GetComponent<CheckFishingTarget>().occupied = true;
            }else {
                hit = GetTargetToModify(9);
                ModifyTargetAfterHit(hit);
            }
        }
    }
    void ModifyTargetAfterHit(GameObject Hit) {
        // If the state matches requiredTarget, the strike adds whenHitting, flashes the OK marker
        // and destroys the target. Otherwise it subtracts whenMissing and ages the target one
        // state. A state-3 miss goes to DestroyRedTarget, which subtracts whenMissing again: with
        // whenMissing 1, a count of 5 drops to 3.
        switch (Hit.GetComponent<AdjustColliderToDrawMode>().state) {
            case 1:
                if (requiredTarget == 1) {
                    requiredFishingCount += whenHitting;
                    StartCoroutine(FlickerMarkerOk());
                    StartCoroutine(FlickerHit(Hit));
                }else {

                    requiredFishingCount -= whenMissing;
                    Hit.GetComponent<AdjustColliderToDrawMode>().state = 2;
                    StartCoroutine(FlickerMistake(Hit));
                }
                break;
            case 2:
                if (requiredTarget == 2)
                {
                    requiredFishingCount += whenHitting;
                    StartCoroutine(FlickerMarkerOk());
                    StartCoroutine(FlickerHit(Hit));
                }
                else
                {

                    requiredFishingCount -= whenMissing;
                    Hit.GetComponent<AdjustColliderToDrawMode>().state = 3;
                    StartCoroutine(FlickerMistake(Hit));
                }
                break;
            case 3:
                if (requiredTarget == 3)
                {
                    requiredFishingCount += whenHitting;
                    StartCoroutine(FlickerMarkerOk());
                    StartCoroutine(FlickerHit(Hit));
                }
                else
                {

                    requiredFishingCount -= whenMissing;
                    StartCoroutine(DestroyRedTarget(Hit));
                }
                break;
        }
    }
    /// <summary>
    /// Blinks the target once after a 0.1 s pause and leaves it in place and visible.
    /// </summary>
    IEnumerator FlickerMistake(GameObject go) {
        yield return new WaitForSeconds(0.1f);
        go.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        go.GetComponent<SpriteRenderer>().enabled = true;
    }
    /// <summary>
    /// Blinks the OK marker twice, then rolls a new required type; until then the old
    /// requiredTarget still applies.
    /// </summary>
    IEnumerator FlickerMarkerOk() {
        TargetRequiredUIOk.GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        TargetRequiredUIOk.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        TargetRequiredUIOk.GetComponent<Image>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        TargetRequiredUIOk.GetComponent<Image>().enabled = false;
        NewNeededTarget();
    }
    /// <summary>
    /// Frees the slot before Destroy, in the same order as DestroyRedTarget and for the same
    /// reason.
    /// </summary>
    IEnumerator FlickerHit(GameObject go) {
        go.GetComponent<SpriteRenderer>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        go.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.1f);
        go.GetComponent<SpriteRenderer>().enabled = false;
        GetSlotFalseAfterHit(go.GetComponent<CheckFishingTarget>().targetNumber);
        Destroy(go);
    }
    /// <summary>
    /// Matches slot objects by targetNumber; the whole search is skipped when Targets has no
    /// children.
    /// </summary>
    void GetSlotFalseAfterHit(int slot) {
        if (Targets.transform.childCount > 0) {
            foreach (GameObject go in TargetSlots) {
                if(slot == go.GetComponent<CheckFishingTarget>().targetNumber) {
                    go.GetComponent<CheckFishingTarget>().occupied = false;
                }
            }
        }
    }
    void ResetTargetSlots() {
        if (Targets.transform.childCount > 0) {
            foreach (GameObject go in TargetSlots) {
                    go.GetComponent<CheckFishingTarget>().occupied = false;
                
            }
        }
    }
    /// <summary>
    /// Returns the first spawned target whose targetNumber matches, or null when none matches or
    /// none exist.
    /// </summary>
    GameObject GetTargetToModify(int slot) {
        if (Targets.transform.childCount > 0) {
            foreach (Transform child in Targets.transform) {
                if (slot == child.gameObject.GetComponent<CheckFishingTarget>().targetNumber) {
                    return child.gameObject;
                }
            }
            return null;
        }
        return null;  
    }
    void InstTarget(int slotNumber) {
        GameObject go=null;
        switch (slotNumber){
            case 1:
                go = fishingBar.slot1;
                break;
            case 2:
                go = fishingBar.slot2;
                break;
            case 3:
                go = fishingBar.slot3;
                break;
            case 4:
                go = fishingBar.slot4;
                break;
            case 5:
                go = fishingBar.slot5;
                break;
            case 6:
                go = fishingBar.slot6;
                break;
            case 7:
                go = fishingBar.slot7;
                break;
            case 8:
                go = fishingBar.slot8;
                break;
            case 9:
                go = fishingBar.slot9;
                break;

        }
        // The copy sits at the slot's x and y with z 0, parented under Targets so that the child
        // scans and RestartEveryTarget find it.
        GameObject target = Instantiate(Target, new Vector3(go.transform.position.x, go.transform.position.y, 0f), Quaternion.identity,Targets.transform);
        target.GetComponent<CheckFishingTarget>().targetNumber = go.GetComponent<CheckFishingTarget>().targetNumber;
        target.GetComponent<AdjustColliderToDrawMode>().state = nextTarget;
       // nextTarget is rerolled 0.2 s later, so stops within that window spawn the same type.
       StartCoroutine(FlickerNextTarget());
    }
    IEnumerator FlickerNextTarget() {
        yield return new WaitForSeconds(0.1f);
        TargetNextUI.GetComponent<Image>().enabled = false;
        yield return new WaitForSeconds(0.1f);
        NewNextTarget();
        TargetNextUI.GetComponent<Image>().enabled = true;
    }
    void NewNextTarget() {
        // Random.Range with ints excludes its upper bound, so r runs from 1 to 100. Values 1–50
        // give type 1 (50%), 51–75 give type 2 (25%) and 76–100 give type 3 (25%).
        int r = Random.Range(1, 101);
        if (r <= 50) {
            nextTarget = 1;
        }else if(r>50 && r <= 75) {
            nextTarget = 2;
        }else if (r > 75 && r <= 100) {
            nextTarget = 3;
        }
    }
    void NewNeededTarget() {
        // Uses the same 50/25/25 split as NewNextTarget, drawn independently of it.
        int r = Random.Range(1, 101);
        if (r <= 50) {
            requiredTarget = 1;
        }
        else if (r > 50 && r <= 75) {
            requiredTarget = 2;
        }
        else if (r > 75 && r <= 100) {
            requiredTarget = 3;
        }
    }
}
