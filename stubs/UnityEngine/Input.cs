// Part of the Unity stand-in: Input, fed by the host: a pressed key is down for the next frame that runs.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> pressedForNextFrame = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> downThisFrame = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return downThisFrame.Contains(key);
        }

        /// <summary>
        /// Stand-in only: the key goes down for the next frame run, and up at its end.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressedForNextFrame.Add(key);
        }

        internal static void BeginFrame()
        {
            downThisFrame.Clear();
            downThisFrame.UnionWith(pressedForNextFrame);
            pressedForNextFrame.Clear();
        }

        internal static void EndFrame()
        {
            downThisFrame.Clear();
        }

        internal static void ResetKeys()
        {
            pressedForNextFrame.Clear();
            downThisFrame.Clear();
        }
    }
}
