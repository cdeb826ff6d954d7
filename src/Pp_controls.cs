using UnityEngine.InputSystem;

/// <summary>
/// Wrapper for the Pp_controls input actions, as Unity generates it from the action asset: the UI
/// map's Navigate action, bound like Unity's default UI Navigate action.
/// </summary>
public class Pp_controls
{
    private readonly InputAction m_UI_Navigate;

    public Pp_controls()
    {
        m_UI_Navigate = new InputAction("Navigate");
        m_UI_Navigate.AddBinding("<Gamepad>/leftStick");
        m_UI_Navigate.AddBinding("<Gamepad>/dpad");
        m_UI_Navigate.AddBinding("<Keyboard>/upArrow");
        m_UI_Navigate.AddBinding("<Keyboard>/downArrow");
        m_UI_Navigate.AddBinding("<Keyboard>/leftArrow");
        m_UI_Navigate.AddBinding("<Keyboard>/rightArrow");
    }

    public UIActions UI => new UIActions(this);

    public void Enable() => m_UI_Navigate.Enable();

    public void Disable() => m_UI_Navigate.Disable();

    public struct UIActions
    {
        private readonly Pp_controls m_Wrapper;

        public UIActions(Pp_controls wrapper) { m_Wrapper = wrapper; }

        public InputAction Navigate => m_Wrapper.m_UI_Navigate;
    }
}
