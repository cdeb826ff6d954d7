/*
 * Watches UI navigate input for a directional sequence: each press adds up, down, left or right to
 * a history capped at codeLength entries, and every frame the history, joined with commas, is
 * compared with secretCode. A match plays the PlayScript on this object and empties the history.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.InputSystem;

using Naninovel;


public class LCBCode : MonoBehaviour
{
    private Pp_controls pp_controls;

    public string secretCode;
    public int codeLength;

    private List<string> _keyStrokeHistory;

    private Vector2 up = new Vector2(0, 1);
    private Vector2 down = new Vector2(0, -1);
    private Vector2 left = new Vector2(-1, 0);
    private Vector2 right = new Vector2(1, 0);

    private void Awake()
    {
        // Created in Awake, which runs before OnEnable, so the actions exist when OnEnable enables
        // them.
        pp_controls = new Pp_controls();
        _keyStrokeHistory = new List<string>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnEnable()
    {
        pp_controls.Enable();
        pp_controls.UI.Navigate.performed += AddKeyToKeystroke;
    }

    private void OnDisable()
    {
        pp_controls.Disable();
        pp_controls.UI.Navigate.performed -= AddKeyToKeystroke;
    }

    void AddKeyToKeystroke(InputAction.CallbackContext context)
    {
        Vector2 dir = pp_controls.UI.Navigate.ReadValue<Vector2>();

        // Only exact unit vectors count, so diagonals or partial stick values add nothing.
        if (pp_controls.UI.Navigate.WasPressedThisFrame() && dir == up)
        {
            _keyStrokeHistory.Add("up");
            KeyHistoryControl();
        }
        else if (pp_controls.UI.Navigate.WasPressedThisFrame() && dir == down)
        {
            _keyStrokeHistory.Add("down");
            KeyHistoryControl();
        }
        else if (pp_controls.UI.Navigate.WasPressedThisFrame() && dir == left)
        {
            _keyStrokeHistory.Add("left");
            KeyHistoryControl();
        }
        else if (pp_controls.UI.Navigate.WasPressedThisFrame() && dir == right)
        {
            _keyStrokeHistory.Add("right");
            KeyHistoryControl();
        }


    }

    void KeyHistoryControl()
    {      
        // Drops the oldest entry. Example: codeLength 3 and history up, down, left, then right
        // gives down, left, right.
        if (_keyStrokeHistory.Count > codeLength)
            _keyStrokeHistory.RemoveAt(0);
    }

    string GetKeyStrokeHistory()
    {
        return string.Join(",", _keyStrokeHistory.ToArray());
    }

    void ClearKeyStrokeHistory()
    {
        _keyStrokeHistory.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        CheckLCBCode();
    }

    void CheckLCBCode()
    {
        // secretCode must use the same format, such as up,up,down, with no spaces.
        if (GetKeyStrokeHistory().Equals(secretCode))
        {
            Debug.Log("SECRET CODE!");
           
            GetComponent<PlayScript>().Play();

            ClearKeyStrokeHistory();
        }        
    }
}
