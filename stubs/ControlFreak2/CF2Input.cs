// Replacement for the ControlFreak2 input asset's CF2Input: the host sets an axis and presses a
// key, as a player would on the touch controls.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();

        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;

        /// <summary>True only in the frame in which the key went down.</summary>
        public static bool GetKeyDown(KeyCode key) => downFrame.TryGetValue(key, out var f) && f == Time.frameCount;

        public static void SetAxis(string name, float value) => axes[name] = value;

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) => downFrame[key] = Time.frameCount + 1;

        internal static void Reset()
        {
            axes.Clear();
            downFrame.Clear();
        }
    }
}
