using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Routines
{
    /// <summary>
    /// The hidden behaviour that steps every running Routine once a frame. It is created on the first
    /// Routine.Start and kept across scene loads.
    /// </summary>
    internal class RoutineRunner : MonoBehaviour
    {
        private static RoutineRunner instance;

        private readonly List<Routine> routines = new List<Routine>();

        internal static void Add(Routine routine)
        {
            if (instance == null)
            {
                var gameObject = new GameObject("RoutineRunner");
                DontDestroyOnLoad(gameObject);
                instance = gameObject.AddComponent<RoutineRunner>();
            }
            instance.routines.Add(routine);
        }

        private void Update()
        {
            // Routines started during the loop are appended and skipped this frame, as they already
            // ran their first step.
            for (int i = 0; i < routines.Count; i++)
            {
                routines[i].Step();
            }
            routines.RemoveAll(routine => !routine.Running);
        }
    }
}
