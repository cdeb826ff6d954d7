// Stand-in for Unity's legacy UnityEngine.Input. Not the real engine: there is no device; the host
// presses a key, an axis or a mouse button, and the press holds for the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<string> keys = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<int> mouseButtons = new HashSet<int>();

        // ---- host hooks: what a player's device would do ----
        public static void PressKey(string key) => keys.Add(key);
        public static void PressAxis(string axis, float value) => axes[axis] = value;
        public static void ClickMouse(int button) => mouseButtons.Add(button);

        internal static void EndFrame() { keys.Clear(); axes.Clear(); mouseButtons.Clear(); }
        internal static void Reset() => EndFrame();

        // ---- what the scripts read ----
        public static bool GetKeyDown(string key) => keys.Contains(key);
        public static float GetAxis(string axis) => axes.TryGetValue(axis, out var v) ? v : 0f;
        public static float GetAxisRaw(string axis) => GetAxis(axis);
        public static bool GetMouseButtonDown(int button) => mouseButtons.Contains(button);
    }
}
