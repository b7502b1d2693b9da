// Part of the Unity stand-in: ScriptableObject, a data object outside the GameObject tree.
using System;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        /// <summary>
        /// A new instance, which receives Awake and OnEnable as a loaded asset does.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var instance = (T)Activator.CreateInstance(typeof(T), true);
            instance.Created();
            return instance;
        }

        internal void Created()
        {
            Messages.Send(this, "Awake");
            Messages.Send(this, "OnEnable");
        }
    }
}
