/*
 * Shows one character's trust level as seven sprite slots, and blinks the slot that changed when a
 * Naninovel script asks for it. Each frame Update reads the Naninovel custom variable
 * runTrustAnim. It then finds the questioned character through the bk_suspicionController object
 * and reads that character's trust variable. While runTrustAnim is "False", the slots simply
 * follow the trust value, and the per-character baselines are refreshed. When it is "True" and no
 * animation is running, a trust change against the baseline starts a coroutine that blinks the
 * gained or lost slot. That coroutine then stores the new baseline, redraws the slots and writes
 * "False" back. The active character name is also written back to the variable bk_char_active
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Naninovel;

public class SlotTrustController : MonoBehaviour
{
    /// <summary>
    /// Each slot object must carry a SpriteRenderer, because every drawing step calls
    /// GetComponent&lt;SpriteRenderer&gt;() on it. Slots fill in order from 1 to 7 as trust rises.
    /// </summary>
    public GameObject slot_1;
    public GameObject slot_2;
    public GameObject slot_3;
    public GameObject slot_4;
    public GameObject slot_5;
    public GameObject slot_6;
    public GameObject slot_7;
    /// <summary>
    /// Set only when an object with this name is found in the scene. It is reassigned on every
    /// frame where the lookup succeeds.
    /// </summary>
    public GameObject bk_suspicionController;
    /// <summary>
    /// Holds capitalised names such as "Toni", which SetCorrectSlots and AdjustTrustIfSkipping
    /// match exactly. The coroutines receive lower-case keys instead.
    /// </summary>
    public string currentCharacter;

    /// <summary>
    /// Slots are drawn in pairs that share a sprite: 1 and 2 use slot1_2, 3 and 4 use slot3_4, 5
    /// and 6 use slot5_6, and slot 7 has its own sprite.
    /// </summary>
    public Sprite slot1_2;
    public Sprite slot3_4;
    public Sprite slot5_6;
    public Sprite slot7;

    /// <summary>
    /// Last trust value parsed for whichever character is current. SetSlotImages reads it, and so
    /// do both coroutines, at the start and again when they finish.
    /// </summary>
    public int currentTrust;

    /// <summary>
    /// Per-character trust as last shown on the slots. A difference between this and the live
    /// variable is what starts an animation.
    /// </summary>
    public int oldTrust_vincent;
    public int oldTrust_luca;
    public int oldTrust_keith;
    public int oldTrust_monique;
    public int oldTrust_kevin;
    public int oldTrust_toni;
    
    /// <summary>
    /// Seconds between blink steps. interinEnterAnim below is the pause before the blinking starts.
    /// </summary>
    public float interinAnim = 0.2f;
    public float interinEnterAnim = 1f;

    /// <summary>
    /// Copied from the custom variable of the same name each time SetInitialValues runs.
    /// </summary>
    public string bk_suspicionOn;

    /// <summary>
    /// Text copy of runTrustAnim, compared against "True" and "False" as strings. Any other text
    /// neither refreshes the baselines nor allows an animation.
    /// </summary>
    public string runAnim = "False";

    /// <summary>
    /// True while a blink coroutine owns the slots. While it is set, SetCorrectSlots starts no
    /// second coroutine, and AdjustTrustIfSkipping neither moves baselines nor redraws.
    /// </summary>
    public bool animControl = false;

    // Start is called before the first frame update
    void Start()
    {
        // Resolves the character before the first Update, so the first trust lookup has a name to
        // match.
        SetCurrentCharacter();
    }

    // Update is called once per frame
    void Update()
    {
        // The gate is read first, so every later step in this frame sees the value the script set
        // most recently.
        TrustAnimation();
        // Baselines are refreshed only while no animation is requested. They freeze once
        // runTrustAnim turns "True", so a trust change made in that state survives until
        // SetCorrectSlots compares it. For example, if the script sets runTrustAnim "True" and
        // raises toni_t from 3 to 4 before this frame, oldTrust_toni stays 3 and the rise is
        // animated.
        if (runAnim == "False")
        {           
            SetInitialValues();
        }
        // The character lookup runs first, so on a frame where the questioned character changes,
        // the trust is read and compared for the new character.
        SetCurrentCharacter();
        // StartCoroutine runs the coroutine synchronously up to its first yield. animControl is
        // therefore already true when AdjustTrustIfSkipping runs on the next line, so the new
        // animation is not overwritten in the same frame.
        SetCorrectSlots();
        AdjustTrustIfSkipping();
        SetCurrentCharForControl();
    }

    /// <summary>
    /// Publishes the current character name to the Naninovel variable bk_char_active every frame.
    /// The null-conditional call skips this when the variable service is unavailable.
    /// </summary>
    private void SetCurrentCharForControl()
    {
        var vars = Engine.GetService<ICustomVariableManager>();
        vars?.SetVariableValue("bk_char_active", currentCharacter);
    }

    /// <summary>
    /// Clears the animation lock, draws the steady state for currentTrust and writes runTrustAnim
    /// back to "False". Without this, the object could be enabled again with animControl still
    /// true, which would block animations and AdjustTrustIfSkipping indefinitely.
    /// </summary>
    private void OnDisable()
    {
        animControl = false;
        SetSlotImages();
        ResetAnimationVariable();
    }

    /// <summary>
    /// Copies runTrustAnim into runAnim. It leaves runAnim untouched when the variable service is
    /// missing.
    /// </summary>
    public void TrustAnimation()
    {
        var vars = Engine.GetService<ICustomVariableManager>();
        if (vars is null) { return; }
        runAnim = vars.GetVariableValue("runTrustAnim");
    }

    /// <summary>
    /// Snapshots all six characters' trust variables as baselines, not only the current one, so any
    /// character can be animated later against the value it had before the request.
    /// </summary>
    void SetInitialValues()
    {
        var vars = Engine.GetService<ICustomVariableManager>();
        if (vars is null) { return; }

        bk_suspicionOn = vars.GetVariableValue("bk_suspicionOn");

        // int.Parse throws on text that is not an integer, which ends this Update call early. Each
        // of these variables must therefore hold a plain number.
        oldTrust_vincent = int.Parse(vars.GetVariableValue("vincent_t"));
        oldTrust_kevin = int.Parse(vars.GetVariableValue("kevin_t"));
        oldTrust_keith = int.Parse(vars.GetVariableValue("keith_t"));
        oldTrust_luca = int.Parse(vars.GetVariableValue("luca_t"));
        oldTrust_monique = int.Parse(vars.GetVariableValue("monique_t"));
        oldTrust_toni = int.Parse(vars.GetVariableValue("toni_t"));
    }

    /// <summary>
    /// Looks up the scene object by name and copies its current field. If the object is absent,
    /// currentCharacter keeps its previous value rather than being cleared.
    /// </summary>
    private void SetCurrentCharacter()
    {
        if (GameObject.Find("bk_suspicionController") != null)
        {
            bk_suspicionController = GameObject.Find("bk_suspicionController");
            currentCharacter = bk_suspicionController.GetComponent<bk_suspicionController>().current;
        }
    }
    
    /// <summary>
    /// Reads the current character's trust into currentTrust. If an animation is requested and none
    /// is running, it picks the direction from the comparison with that character's baseline. A
    /// name outside the six cases leaves currentTrust unchanged.
    /// </summary>
    private void SetCorrectSlots()
 {
    var vars = Engine.GetService<ICustomVariableManager>();
    if (vars is null) { return; }

    switch (currentCharacter)
    {
        case "Toni":
            // This read runs every frame, even while an animation is playing, so currentTrust can
            // change under a running coroutine. Its final bookkeeping uses the value the field
            // holds at that time.
            currentTrust = int.Parse(vars.GetVariableValue("toni_t"));
            
            // The same pattern repeats for each character. An equal value starts nothing, and
            // AdjustTrustIfSkipping later in the frame syncs the baseline to it. runTrustAnim
            // stays "True" until some animation finishes.
            if (runAnim == "True" && animControl == false)
            {
                // A lower value blinks the lost slot. For example, Toni dropping from 5 to 3 calls
                // SetAnimationLess, which shows slots 1 to 3 and blinks slot 4 until it ends
                // empty.
                if (currentTrust < oldTrust_toni)
                {
                    StartCoroutine(
                        SetAnimationLess("toni")
                        );
                }
                else if (currentTrust > oldTrust_toni)
                {
                    StartCoroutine(
                        SetAnimationMore("toni")
                        );
                }
            }
            break;
        
        case "Vincent":
            currentTrust = int.Parse(vars.GetVariableValue("vincent_t"));
            
            if (runAnim == "True" && animControl == false)
            {
                if (currentTrust < oldTrust_vincent)
                {
                    StartCoroutine(
                        SetAnimationLess("vincent")
                        );
                }
                else if (currentTrust > oldTrust_vincent)
                {
                    StartCoroutine(
                        SetAnimationMore("vincent")
                        );
                }
            }
            break;

        case "Keith":
            currentTrust = int.Parse(vars.GetVariableValue("keith_t"));

            if (runAnim == "True" && animControl == false)
            {
                if (currentTrust < oldTrust_keith)
                {
                    StartCoroutine(
                        SetAnimationLess("keith")
                        );
                }
                else if (currentTrust > oldTrust_keith)
                {
                    StartCoroutine(
                        SetAnimationMore("keith")
                        );
                }
            }
            
            break;

        case "Monique":
            currentTrust = int.Parse(vars.GetVariableValue("monique_t"));

            if (runAnim == "True" && animControl == false)
            {
                if (currentTrust < oldTrust_monique)
                {
                    StartCoroutine(
                        SetAnimationLess("monique")
                        );
                }
                else if (currentTrust > oldTrust_monique)
                {
                    StartCoroutine(
                        SetAnimationMore("monique")
                        );
                }
            }
            break;

        case "Kevin":
            currentTrust = int.Parse(vars.GetVariableValue("kevin_t"));

            if (runAnim == "True" && animControl == false)
            {
                if (currentTrust < oldTrust_kevin)
                {
                    StartCoroutine(
                        SetAnimationLess("kevin")
                        );
                }
                else if (currentTrust > oldTrust_kevin)
                {
                    StartCoroutine(
                        SetAnimationMore("kevin")
                        );
                }
            }
            break;

        case "Luca":
            currentTrust = int.Parse(vars.GetVariableValue("luca_t"));

            if (runAnim == "True" && animControl == false)
            {
                if (currentTrust < oldTrust_luca)
                {
                    StartCoroutine(
                        SetAnimationLess("luca")
                        );
                }
                else if (currentTrust > oldTrust_luca)
                {
                    StartCoroutine(
                        SetAnimationMore("luca")
                        );
                }
            }
            break;
        }
    }

    /// <summary>
    /// Blinks the slot just above the new, lower trust value twice and leaves it empty. This takes
    /// interinEnterAnim + 3 × interinAnim, which is 1.6 s with the default values. Only that one
    /// slot blinks, even when trust fell by more than one. Values outside 0 to 6 skip straight to
    /// the bookkeeping.
    /// </summary>
    private IEnumerator SetAnimationLess(string currentChar)
    {
    // Set before the first yield, so callers later in the same frame already see the lock.
    animControl = true;
    switch (currentTrust)
    {
        // Trust 0 clears every slot, then blinks slot 1 alone.
        case 0:
            slot_1.GetComponent<SpriteRenderer>().sprite = null;
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            // The pause lets the already-redrawn lower state settle before the lost slot starts
            // blinking.
            yield return new WaitForSeconds(interinEnterAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            yield return new WaitForSeconds(interinAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            yield return new WaitForSeconds(interinAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = null;
            break;

        case 1:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            yield return new WaitForSeconds(interinAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            yield return new WaitForSeconds(interinAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            break;

        case 2:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            break;

        case 3:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            break;

        case 4:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            break;

        case 5:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            break;

        case 6:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_7.GetComponent<SpriteRenderer>().sprite = slot7;
            yield return new WaitForSeconds(interinAnim);
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_7.GetComponent<SpriteRenderer>().sprite = slot7;
            yield return new WaitForSeconds(interinAnim);
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            break;
    }

    // Stores the finishing value as the baseline for the character that started the run, using the
    // lower-case key it was given. Once the baseline matches, the same change does not animate
    // again.
    switch (currentChar)
    {
        case "vincent":
            oldTrust_vincent = currentTrust;
            break;
        case "toni":
            oldTrust_toni = currentTrust;
            break;
        case "monique":
            oldTrust_monique = currentTrust;
            break;
        case "keith":
            oldTrust_keith = currentTrust;
            break;
        case "luca":
            oldTrust_luca = currentTrust;
            break;
        case "kevin":
            oldTrust_kevin = currentTrust;
            break;
    }

    // Releases the lock, draws the exact state for the current value and hands the gate back to
    // "False". From the next frame on, SetInitialValues resumes refreshing the baselines.
    animControl = false;
    SetSlotImages();
    ResetAnimationVariable();
 }

/// <summary>
/// While no coroutine owns the slots, this makes the current character's baseline equal the live
/// trust and redraws. As a result, changes made with runTrustAnim at "False" appear immediately and
/// are never animated later.
/// </summary>
private void AdjustTrustIfSkipping()
{
    // Skipping both steps during an animation keeps the blink frames from being overwritten, and
    // keeps the baseline at its old value until the coroutine finishes.
    if (animControl == false)
    {
        switch (currentCharacter)
        {
            case "Vincent":
                oldTrust_vincent = currentTrust;
                break;
            case "Toni":
                oldTrust_toni = currentTrust;
                break;
            case "Monique":
                oldTrust_monique = currentTrust;
                break;
            case "Keith":
                oldTrust_keith = currentTrust;
                break;
            case "Luca":
                oldTrust_luca = currentTrust;
                break;
            case "Kevin":
                oldTrust_kevin = currentTrust;
                break;
        }

        // Runs every frame outside animations, so the slots always match currentTrust even after
        // the questioned character changes.
        SetSlotImages();
    }
}

/// <summary>
/// Blinks the slot equal to the new, higher trust value three times and leaves it shown. This takes
/// interinEnterAnim + 4 × interinAnim, which is 1.8 s with the default values. Only the top slot
/// blinks, even when trust rose by more than one. A new value of 1, or any value outside 2 to 7,
/// has no case and goes straight to the bookkeeping and redraw.
/// </summary>
private IEnumerator SetAnimationMore(string currentChar)
{
    animControl = true;

    switch (currentTrust)
    {
        // For trust 2, slot 1 stays shown and slot 2 blinks. For example, a rise from 1 to 2 hides
        // slot 2, then toggles it on, off, on, off and on.
        case 2:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            yield return new WaitForSeconds(interinAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            yield return new WaitForSeconds(interinAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            break;

        case 3:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            break;

        case 4:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            yield return new WaitForSeconds(interinAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            break;

        case 5:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            break;

        case 6:
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            yield return new WaitForSeconds(interinAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            break;

        // Trust 7 flashes all seven slots together instead of a single one, ending with all of
        // them shown.
        case 7:
            slot_1.GetComponent<SpriteRenderer>().sprite = null;
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinEnterAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_7.GetComponent<SpriteRenderer>().sprite = slot7;
            yield return new WaitForSeconds(interinAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = null;
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_7.GetComponent<SpriteRenderer>().sprite = slot7;
            yield return new WaitForSeconds(interinAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = null;
            slot_2.GetComponent<SpriteRenderer>().sprite = null;
            slot_3.GetComponent<SpriteRenderer>().sprite = null;
            slot_4.GetComponent<SpriteRenderer>().sprite = null;
            slot_5.GetComponent<SpriteRenderer>().sprite = null;
            slot_6.GetComponent<SpriteRenderer>().sprite = null;
            slot_7.GetComponent<SpriteRenderer>().sprite = null;
            yield return new WaitForSeconds(interinAnim);
            slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
            slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
            slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
            slot_7.GetComponent<SpriteRenderer>().sprite = slot7;
            break;
    }

    // As in SetAnimationLess, this records the finishing currentTrust as the starting character's
    // baseline before the lock is released.
    switch (currentChar)
    {
        case "vincent":
            oldTrust_vincent = currentTrust;
            break;
        case "toni":
            oldTrust_toni = currentTrust;
            break;
        case "monique":
            oldTrust_monique = currentTrust;
            break;
        case "keith":
            oldTrust_keith = currentTrust;
            break;
        case "luca":
            oldTrust_luca = currentTrust;
            break;
        case "kevin":
            oldTrust_kevin = currentTrust;
            break;
    }

    // The lock is cleared before the redraw and the gate reset, so AdjustTrustIfSkipping resumes
    // syncing from the next frame.
    animControl = false;
    SetSlotImages();
    ResetAnimationVariable();
}

    /// <summary>
    /// Writes "False" to runTrustAnim, so the next Update goes back to refreshing baselines and no
    /// new animation starts until a script sets it to "True" again.
    /// </summary>
    private void ResetAnimationVariable()
    {
        var vars = Engine.GetService<ICustomVariableManager>();
        if (vars is null) { return; }

        vars.SetVariableValue("runTrustAnim", "False");
    }

    /// <summary>
    /// Draws the steady state for currentTrust: slots 1 to n are shown and the rest are empty. For
    /// example, 5 shows slots 1 to 5 and clears 6 and 7. Values outside 0 to 7 match no case and
    /// leave the sprites as they are.
    /// </summary>
    void SetSlotImages()
    {
        switch (currentTrust)
        {
            // Zero clears every slot.
            case 0:
                slot_1.GetComponent<SpriteRenderer>().sprite = null;
                slot_2.GetComponent<SpriteRenderer>().sprite = null;
                slot_3.GetComponent<SpriteRenderer>().sprite = null;
                slot_4.GetComponent<SpriteRenderer>().sprite = null;
                slot_5.GetComponent<SpriteRenderer>().sprite = null;
                slot_6.GetComponent<SpriteRenderer>().sprite = null;
                slot_7.GetComponent<SpriteRenderer>().sprite = null;
                break;

            case 1:
                slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_2.GetComponent<SpriteRenderer>().sprite = null;
                slot_3.GetComponent<SpriteRenderer>().sprite = null;
                slot_4.GetComponent<SpriteRenderer>().sprite = null;
                slot_5.GetComponent<SpriteRenderer>().sprite = null;
                slot_6.GetComponent<SpriteRenderer>().sprite = null;
                slot_7.GetComponent<SpriteRenderer>().sprite = null;
                break;

            case 2:
                slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_3.GetComponent<SpriteRenderer>().sprite = null;
                slot_4.GetComponent<SpriteRenderer>().sprite = null;
                slot_5.GetComponent<SpriteRenderer>().sprite = null;
                slot_6.GetComponent<SpriteRenderer>().sprite = null;
                slot_7.GetComponent<SpriteRenderer>().sprite = null;
                break;

            case 3:
                slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_4.GetComponent<SpriteRenderer>().sprite = null;
                slot_5.GetComponent<SpriteRenderer>().sprite = null;
                slot_6.GetComponent<SpriteRenderer>().sprite = null;
                slot_7.GetComponent<SpriteRenderer>().sprite = null;
                break;

            case 4:
                slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_5.GetComponent<SpriteRenderer>().sprite = null;
                slot_6.GetComponent<SpriteRenderer>().sprite = null;
                slot_7.GetComponent<SpriteRenderer>().sprite = null;
                break;

            case 5:
                slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
                slot_6.GetComponent<SpriteRenderer>().sprite = null;
                slot_7.GetComponent<SpriteRenderer>().sprite = null;
                break;

            case 6:
                slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
                slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
                slot_7.GetComponent<SpriteRenderer>().sprite = null;
                break;

            // Seven shows every slot, with slot 7 using its own sprite.
            case 7:
                slot_1.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_2.GetComponent<SpriteRenderer>().sprite = slot1_2;
                slot_3.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_4.GetComponent<SpriteRenderer>().sprite = slot3_4;
                slot_5.GetComponent<SpriteRenderer>().sprite = slot5_6;
                slot_6.GetComponent<SpriteRenderer>().sprite = slot5_6;
                slot_7.GetComponent<SpriteRenderer>().sprite = slot7;
                break;
        }
    }

}
