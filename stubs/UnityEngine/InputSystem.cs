// Stand-in for Unity's Input System package (UnityEngine.InputSystem). Not the real package: there is
// no device; the host presses a control path with a value, and every enabled action bound to that path
// fires started and performed and answers ReadValue and WasPressedThisFrame for that frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        readonly List<string> bindings = new List<string>();
        object value;
        bool pressedThisFrame;

        public string name { get; }
        public bool enabled { get; private set; }
        public event Action<CallbackContext> started;
        public event Action<CallbackContext> performed;

        public InputAction(string name = null, string binding = null)
        {
            this.name = name;
            if (binding != null) Bind(binding);
        }

        internal void Bind(string path) => bindings.Add(path);
        public void Enable() { enabled = true; InputSystem.Enabled.Add(this); }
        public void Disable() { enabled = false; InputSystem.Enabled.Remove(this); }
        public TValue ReadValue<TValue>() where TValue : struct => value is TValue v ? v : default;
        public bool WasPressedThisFrame() => pressedThisFrame;

        internal bool IsBoundTo(string path) => bindings.Contains(path);
        internal void Press(object pressed)
        {
            value = pressed;
            pressedThisFrame = true;
            var context = new CallbackContext(this);
            started?.Invoke(context);
            performed?.Invoke(context);
        }
        internal void EndFrame()
        {
            if (!pressedThisFrame) return;
            pressedThisFrame = false;
            value = null;
        }

        public struct CallbackContext
        {
            public InputAction action { get; }
            internal CallbackContext(InputAction action) { this.action = action; }
            public TValue ReadValue<TValue>() where TValue : struct => action.ReadValue<TValue>();
        }
    }

    public static class InputActionSetupExtensions
    {
        public static void AddBinding(this InputAction action, string path) => action.Bind(path);
    }

    public class Gamepad
    {
        /// <summary>Host hook: set to a Gamepad while a pad is connected; null for keyboard and mouse.</summary>
        public static Gamepad current { get; set; }
    }

    public static class InputSystem
    {
        internal static readonly HashSet<InputAction> Enabled = new HashSet<InputAction>();

        // ---- host hooks: what a player's device would do ----
        /// <summary>Presses a control path ("&lt;Keyboard&gt;/upArrow", "&lt;Gamepad&gt;/leftStick") with its value.</summary>
        public static void Press(string controlPath, object value)
        {
            foreach (var action in Enabled.Where(a => a.IsBoundTo(controlPath)).ToArray()) action.Press(value);
        }

        internal static void EndFrame()
        {
            foreach (var action in Enabled.ToArray()) action.EndFrame();
        }

        internal static void Reset()
        {
            Enabled.Clear();
            Gamepad.current = null;
        }
    }
}
