// Stand-in for the on-screen joystick asset (CnControls): axes and buttons that the example sets
// from its commands.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        /// <summary>
        /// True once for each press.
        /// </summary>
        public static bool GetButtonDown(string name)
        {
            return pressed.Remove(name);
        }

        public static bool GetButton(string name)
        {
            return held.Contains(name);
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        public static void Press(string name)
        {
            held.Add(name);
            pressed.Add(name);
        }

        public static void Release(string name)
        {
            held.Remove(name);
        }
    }
}
