// Stand-in for the Standard Assets cross-platform input: the values the on-screen sticks and
// buttons report, set by the host between frames.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly Dictionary<string, int> buttonDownFrames = new Dictionary<string, int>();

        // The value the on-screen stick of that name holds, 0 where there is none.
        public static float GetAxis(string name)
        {
            float value;
            return name != null && axes.TryGetValue(name, out value) ? value : 0f;
        }

        // True only in the frame in which that on-screen button went down.
        public static bool GetButtonDown(string name)
        {
            int frame;
            return name != null && buttonDownFrames.TryGetValue(name, out frame) && frame == Time.frameCount;
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static void SetAxisZero(string name) { axes[name] = 0f; }

        // Called between frames, so the press belongs to the frame about to start.
        public static void SetButtonDown(string name) { buttonDownFrames[name] = Time.frameCount + 1; }

        internal static void Reset()
        {
            axes.Clear();
            buttonDownFrames.Clear();
        }
    }
}
