// Stand-in for the Unity engine: the keys and the mouse, held and moved by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, E, L, C, Escape, Space, LeftShift, LeftControl, Mouse0, Mouse1 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static Vector2 mouse;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && GetKeyDown(KeyCode.Space);

        /// <summary>
        /// Keys set these axes straight to -1, 0 or 1 here. Unity eases keyboard axes toward those
        /// values.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return (GetKey(KeyCode.D) ? 1 : 0) - (GetKey(KeyCode.A) ? 1 : 0);
                case "Vertical": return (GetKey(KeyCode.W) ? 1 : 0) - (GetKey(KeyCode.S) ? 1 : 0);
                case "Mouse X": return mouse.x;
                case "Mouse Y": return mouse.y;
                default: return 0;
            }
        }
    }
}
