/*
 * Small scene behaviours for minigames and menus, mostly polled from Update. Many read Naninovel
 * custom variables through ICustomVariableManager and turn their string values into sprites,
 * animator parameters, tweens or visibility. bk_suspicionController goes the other way: it writes
 * bk_suspicionOn each frame from the dialogue speaker label. Some scripts read state from other
 * controllers in the scene (SolitaireController, FosforosInitialSetting,
 * TitleScreenNavigationController), and the rest react to pointer, gamepad or enable events.
 */
using System.Collections;
using DG.Tweening;
using Naninovel;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Swaps the hand sprite each frame from handStatus: 1 is the bare hand, 2 adds the dart, 3 adds
/// dart and hair, and 4 clears the sprite. Any other value leaves the last sprite in place.
/// </summary>
public class bkHandDartController : MonoBehaviour
{
    public Sprite Hand;
    public Sprite HandAndDart;
    public Sprite HandAndDartAndHair;
    public SpriteRenderer spr;
    public int handStatus = 1;

    private void Start()
    {
        // Replaces whatever SpriteRenderer was assigned in the inspector with the one on this
        // object.
        spr = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        WhichHandToRender();
    }

    private void WhichHandToRender()
    {
        switch (handStatus)
        {
            case 1:
                spr.sprite = Hand;
                break;
            case 2:
                spr.sprite = HandAndDart;
                break;
            case 3:
                spr.sprite = HandAndDartAndHair;
                break;
            case 4:
                spr.sprite = null;
                break;
        }
    }
}

/// <summary>
/// While the Naninovel variable bk_handAim is "true" or "True", tweens the hand to a random
/// horizontal offset of its start position once per moveInterval.
/// </summary>
public class bkHandMovement : MonoBehaviour
{
    public string aiming;
    public float moveDistance = 1f;
    public float moveDuration = 1f;
    public float moveInterval = 1f;
    private Vector3 startPos;
    private Vector3 origPos;

    /// <summary>
    /// InvokeRepeating reads moveInterval only here, so later changes to the field do not change
    /// the polling rate.
    /// </summary>
    private void Start()
    {
        startPos = transform.position;
        // startPos is never updated, so each tween target is measured from the spawn point and
        // offsets do not add up. With moveDistance 1, x stays within start ± 1.
        origPos = startPos;
        InvokeRepeating("MoveRandomX", 0f, moveInterval);
    }

    private void MoveRandomX()
    {
        // If the service is not available, the hand neither moves nor resets on this tick.
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        aiming = variableManager.GetVariableValue("bk_handAim");
        if (aiming == "true" || aiming == "True")
        {
            float offsetX = UnityEngine.Random.Range(-moveDistance, moveDistance);
            Vector3 targetPos = startPos + new Vector3(offsetX, 0f, 0f);
            transform.DOMove(targetPos, moveDuration, false);
            return;
        }

        // When aiming is off, the hand snaps back to its spawn point and any running DOTween tween
        // on this transform is paused.
        transform.position = origPos;
        transform.DOPause();
    }
}

public class bk_areaScore : MonoBehaviour
{
    public int score;

    private void Start()
    {
    }

    private void Update()
    {
    }
}

/// <summary>
/// Copies the Naninovel variable bk_beers into the TextMeshPro label on the same object every
/// frame.
/// </summary>
public class bk_beer_updater : MonoBehaviour
{
    public string beers;
    private TextMeshProUGUI Text;

    private void Start()
    {
        Text = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        UpdateBeerControl();
    }

    private void UpdateBeerControl()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        beers = variableManager.GetVariableValue("bk_beers");
        Text.text = beers;
    }
}

/// <summary>
/// Shows or hides the first child every frame, following the Naninovel variable bk_secreterOn.
/// </summary>
public class bk_secreterOn : MonoBehaviour
{
    public string secreterOn;

    private void Start()
    {
    }

    private void Update()
    {
        ActivateSecreter();
    }

    private void ActivateSecreter()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        secreterOn = variableManager.GetVariableValue("bk_secreterOn");
        // Only the exact string "True" activates the child. "true" or any other value hides it.
        transform.GetChild(0).gameObject.SetActive(secreterOn == "True");
    }
}

/// <summary>
/// Each frame, decides whether a suspect is speaking in the modal dialogue and publishes the result
/// as bk_suspicionOn.
/// </summary>
public class bk_suspicionController : MonoBehaviour
{
    public TextMeshProUGUI text;
    public bool control;
    public Image image;
    public string current;

    private void Start()
    {
    }

    private void Update()
    {
        GetText();
    }

    private void GetText()
    {
        string speaker = text.text;
        // Accepts each of the six suspect names in upper-case English or in Japanese, so the check
        // works in both languages.
        bool isSuspect = speaker == "VINCENT" || speaker == "KEITH" || speaker == "MONIQUE" || speaker == "KEVIN" || speaker == "LUCA" || speaker == "TONI"
            || speaker == "ヴィンセント" || speaker == "キース" || speaker == "モニーク" || speaker == "ケビン" || speaker == "ルカ" || speaker == "トニー";

        // All four conditions must hold: the speaker is a suspect, the label's parent is active,
        // the portrait image has a sprite, and the image's sixth ancestor is named "ModalUI".
        // Changing the UI hierarchy depth breaks the last check.
        if (isSuspect
            && text.transform.parent.gameObject.activeSelf
            && image.sprite != null
            && image.transform.parent.parent.parent.parent.parent.parent.gameObject.name == "ModalUI")
        {
            control = true;
            // Both language forms of a name map to one English key. For example, "ルカ" and "LUCA"
            // both give "Luca".
            switch (speaker)
            {
                case "TONI":
                case "トニー":
                    current = "Toni";
                    break;
                case "VINCENT":
                case "ヴィンセント":
                    current = "Vincent";
                    break;
                case "KEITH":
                case "キース":
                    current = "Keith";
                    break;
                case "MONIQUE":
                case "モニーク":
                    current = "Monique";
                    break;
                case "KEVIN":
                case "ケビン":
                    current = "Kevin";
                    break;
                case "LUCA":
                case "ルカ":
                    current = "Luca";
                    break;
            }
        }
        else
        {
            // current is not cleared here, so it keeps the last suspect's name after the speaker
            // changes.
            control = false;
        }

        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        // The variable is written every frame, even when the value has not changed.
        variableManager.SetVariableValue("bk_suspicionOn", control ? "True" : "False");
    }
}

/// <summary>
/// Shows pressed state by tinting the button's first-child label with textSelected while the
/// pointer is held and textNormal after release.
/// </summary>
public class buttonUIpp : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler
{
    public bool buttonPressed;
    private Button button;
    public Color textNormal;
    public Color textSelected;

    private void Awake()
    {
        button = GetComponent<Button>();
    }

    public void UpdateButtonUI()
    {
        // On the continue button, the colour update is skipped when
        // TitleScreenNavigationController.withoutLoad is set, so that label's colour is left to
        // other code.
        if (gameObject.name == "ContinueButton" && GetComponent<TitleScreenNavigationController>().withoutLoad)
            return;

        var label = transform.GetChild(0).GetComponent<TextMeshProUGUI>();
        label.color = buttonPressed ? textSelected : textNormal;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        buttonPressed = true;
        UpdateButtonUI();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        buttonPressed = false;
        UpdateButtonUI();
    }
}

/// <summary>
/// Shows how many of 28 cards remain in the solitaire game, recomputed every frame from
/// SolitaireController.cardsDiscarded.
/// </summary>
public class cardsRemainingSolitaire : MonoBehaviour
{
    public GameObject Controller;
    private string text;

    private void Awake()
    {
        // Runs in Awake so the label is shifted once, before the first frame.
        AdjustPosition();
    }

    private void Start()
    {
    }

    private void Update()
    {
        CalculateRemainingCards();
        SetText();
    }

    private void CalculateRemainingCards()
    {
        // For example, 5 discarded cards show "23".
        text = (28 - Controller.GetComponent<SolitaireController>().cardsDiscarded).ToString();
    }

    private void SetText()
    {
        GetComponent<TextMeshProUGUI>().text = text;
    }

    /// <summary>
    /// Nudges the label right based on the fractional part of Screen.width / 426. At width 1780 the
    /// scale is about 4.178, a fraction of 0.178, so it moves 50 units. At 1920 the fraction is
    /// about 0.507, so it moves 100. At 1280 it is about 0.005, so it stays put.
    /// </summary>
    private void AdjustPosition()
    {
        float scale = Screen.width / 426f;
        float fraction = scale - (int)scale;
        RectTransform rect = GetComponent<RectTransform>();

        // A fraction of exactly 0.21 falls into neither branch and leaves the position unchanged.
        if (fraction > 0.15f && fraction < 0.21f)
        {
            rect.localPosition = new Vector3(rect.localPosition.x + 50f, rect.localPosition.y);
        }
        else if (fraction > 0.21f)
        {
            rect.localPosition = new Vector3(rect.localPosition.x + 100f, rect.localPosition.y);
        }
    }
}

public class coordinateValues : MonoBehaviour
{
    public int punto = 1;

    private void Start()
    {
    }

    private void Update()
    {
    }
}

/// <summary>
/// Keeps the impact sprite visible only while the parent dart sprite is rendered.
/// </summary>
public class dartImpactController : MonoBehaviour
{
    private SpriteRenderer Dardo;
    private SpriteRenderer Impacto;

    private void Start()
    {
        Dardo = transform.parent.GetComponent<SpriteRenderer>();
        Impacto = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        CheckIfRendered();
    }

    private void CheckIfRendered()
    {
        Impacto.enabled = Dardo.enabled;
    }
}

/// <summary>
/// Drives the shot animator from Naninovel variables. Update fires resetAnim on every frame while
/// disparoAnimated is "True".
/// </summary>
public class disparo_anim : MonoBehaviour
{
    private Animator anim;

    private void Start()
    {
        anim = GetComponent<Animator>();
    }

    private void Update()
    {
        SetAnim2();
    }

    /// <summary>
    /// Fires animFull only when the animation variable is exactly "disparo_10". This method is not
    /// called from this class.
    /// </summary>
    public void SetAnim()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        if (variableManager.GetVariableValue("animation") == "disparo_10")
            anim.SetTrigger("animFull");
    }

    public void SetAnim2()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        if (variableManager.GetVariableValue("disparoAnimated") == "True")
            anim.SetTrigger("resetAnim");
    }
}

/// <summary>
/// Listens for the gamepad right stick and moves UI focus to the first option of this modal choice
/// list.
/// </summary>
public class focusChoice : MonoBehaviour
{
    private EventSystem m_EventSystem;
    private InputAction focusAction;

    private void Start()
    {
        m_EventSystem = EventSystem.current;
        // The action is created here and disabled when this object is destroyed.
        focusAction = new InputAction();
        focusAction.AddBinding("<Gamepad>/rightStick");
        // started fires once when the stick leaves its rest position, not on every frame it is
        // held.
        focusAction.started += ctx => Focus();
        focusAction.Enable();
    }

    private void Update()
    {
    }

    private void OnDestroy()
    {
        focusAction?.Disable();
    }

    private void Focus()
    {
        // Logs the name of the first option. This throws if there is no grandchild, before the
        // childCount guard further down.
        Debug.Log(transform.GetChild(0).GetChild(0).gameObject.name);

        GameObject selected = m_EventSystem.currentSelectedGameObject;
        // Clears a leftover selection on the title screen's new-game or continue button, so the
        // modal's option can take focus.
        if (selected != null && (selected.name == "NewGameButton" || selected.name == "ContinueButton"))
        {
            m_EventSystem.SetSelectedGameObject(null, new BaseEventData(m_EventSystem));
        }

        // Selects the first option only when this list sits directly under ModalUI, nothing else
        // is selected, and at least one option exists.
        if (gameObject.transform.parent.name == "ModalUI" && m_EventSystem.currentSelectedGameObject == null && transform.GetChild(0).childCount > 0)
        {
            m_EventSystem.SetSelectedGameObject(transform.GetChild(0).GetChild(0).gameObject);
        }
    }
}

/// <summary>
/// One match in the matchstick puzzle. It sets its rotation from its direction flags and picks a
/// sprite from its occupied state and the puzzle's gameStarted flag.
/// </summary>
public class fosforoController : MonoBehaviour
{
    public bool left;
    public bool up;
    public bool vertical;
    public bool horizontal;
    public bool diagonal;
    public bool active;
    private SpriteRenderer spr;
    public Vector3 originalPos;
    public Vector3 originalRot;
    public int orden;
    public int ordenGeneral;
    public Sprite occupied;
    public Sprite notOccupied;
    public GameObject Controller;
    public Color blanco;
    public Color blancoAlfa;
    public Color boke;

    private void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        SetOrientation();
        // Records position and rotation after the first orientation is applied, so originalRot
        // already holds the flag-based angle.
        originalPos = transform.position;
        originalRot = transform.eulerAngles;
        // Looks up the puzzle root by name. If it is missing, Controller keeps its inspector
        // value.
        if (GameObject.Find("FosforosAssets") != null)
        {
            Controller = GameObject.Find("FosforosAssets");
        }
    }

    private void Update()
    {
        SetOrientation();
        SpriteRendering();
    }

    /// <summary>
    /// Flags are checked in priority order vertical, horizontal, diagonal. A match with none set
    /// keeps its current rotation. Diagonal angles combine both flags, for example left and up give
    /// 225°.
    /// </summary>
    private void SetOrientation()
    {
        if (vertical)
        {
            transform.eulerAngles = up ? new Vector3(0f, 0f, -90f) : new Vector3(0f, 0f, 90f);
        }
        else if (horizontal)
        {
            transform.eulerAngles = left ? new Vector3(0f, 0f, 0f) : new Vector3(0f, 0f, 180f);
        }
        else if (diagonal)
        {
            if (left)
                transform.eulerAngles = up ? new Vector3(0f, 0f, 225f) : new Vector3(0f, 0f, 45f);
            else
                transform.eulerAngles = up ? new Vector3(0f, 0f, -45f) : new Vector3(0f, 0f, -225f);
        }
    }

    /// <summary>
    /// An active match is drawn opaque with the occupied sprite. Once the game has started, an
    /// inactive non-diagonal slot shows the translucent empty sprite. Inactive diagonals stay
    /// hidden.
    /// </summary>
    private void SpriteRendering()
    {
        if (active)
        {
            spr.enabled = true;
            spr.sprite = occupied;
            spr.color = blanco;
        }
        else if (!diagonal && Controller.GetComponent<FosforosInitialSetting>().gameStarted)
        {
            spr.enabled = true;
            spr.sprite = notOccupied;
            spr.color = blancoAlfa;
        }
        else
        {
            spr.enabled = false;
        }
    }
}

/// <summary>
/// Mirrors the Naninovel variable goatBaby onto the animator bool of the same name.
/// </summary>
public class goatBabyAnimController : MonoBehaviour
{
    private Animator anim;

    private void Start()
    {
        anim = gameObject.GetComponent<Animator>();
    }

    private void Update()
    {
        CheckAnimation();
    }

    private void CheckAnimation()
    {
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        string goatBaby = variableManager.GetVariableValue("goatBaby");
        // "Null" leaves the bool untouched. "False" clears it, and any other string sets it.
        if (goatBaby != "Null")
        {
            anim.SetBool("goatBaby", goatBaby != "False");
        }
    }
}

/// <summary>
/// Cycles a random terrain sprite every a to b seconds while enabled. Saltar freezes it and reports
/// whether the current terrain is water.
/// </summary>
public class helicopter_terrain : MonoBehaviour
{
    public Sprite agua;
    public Sprite tierra;
    public Sprite bosque;
    public Sprite niebla;
    public SpriteRenderer spr;
    public float a = 0.6f;
    public float b = 1.2f;
    private int r;
    private int last_r;
    private float time;
    private bool generateTerrain = true;

    private void Start()
    {
        spr = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
    }

    private void OnEnable()
    {
        generateTerrain = true;
        // Seeds last_r so the first pick in the coroutine differs from it. A seed of 0 matches no
        // case, so any of the four terrains may come first.
        r = UnityEngine.Random.Range(0, 5);
        last_r = r;
        StartCoroutine(GetTerrain());
    }

    /// <summary>
    /// Each run waits a fresh random delay and then starts itself again, which forms an endless
    /// loop until StopAllCoroutines. With a = 0.6 and b = 1.2, each terrain lasts 0.6–1.2 s.
    /// </summary>
    private IEnumerator GetTerrain()
    {
        time = UnityEngine.Random.Range(a, b);
        if (generateTerrain)
        {
            r = UnityEngine.Random.Range(1, 5);
            // Re-rolls until the value differs from the previous one, so the same terrain never
            // shows twice in a row.
            while (r == last_r)
            {
                r = UnityEngine.Random.Range(1, 5);
            }
            last_r = r;

            switch (r)
            {
                case 1:
                    spr.sprite = agua;
                    break;
                case 2:
                    spr.sprite = tierra;
                    break;
                case 3:
                    spr.sprite = bosque;
                    break;
                case 4:
                    spr.sprite = niebla;
                    break;
            }
        }

        yield return new WaitForSeconds(time);
        StartCoroutine(GetTerrain());
    }

    /// <summary>
    /// Stopping the coroutines first pins r to the terrain on screen. aguaOn is then "true" only
    /// for r == 1.
    /// </summary>
    public void Saltar()
    {
        StopAllCoroutines();
        var variableManager = Engine.GetService<ICustomVariableManager>();
        if (variableManager == null) return;

        variableManager.SetVariableValue("aguaOn", r == 1 ? "true" : "false");
    }
}

/// <summary>
/// Hides one menu title and shows the other by scaling it to zero, which keeps both objects active.
/// </summary>
public class hideTitleWithScale : MonoBehaviour
{
    public GameObject SaveTitle;
    public GameObject LoadTitle;

    public void hideLoadShowSave()
    {
        SaveTitle.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
        LoadTitle.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
    }

    public void hideSaveShowLoad()
    {
        SaveTitle.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        LoadTitle.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
    }
}
