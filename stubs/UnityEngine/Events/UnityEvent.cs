// Part of the Unity stand-in: UnityEvent with runtime listeners (duplicates kept, RemoveListener removes one).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        // Runtime listeners are not serialized, so a copied event starts without them.
        private List<UnityAction> listeners;

        internal List<UnityAction> Listeners
        {
            get
            {
                if (listeners == null)
                {
                    listeners = new List<UnityAction>();
                }
                return listeners;
            }
        }

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Listeners.Add(call);
        }

        /// <summary>
        /// Removes one registration of the call; a listener added twice stays once.
        /// </summary>
        public void RemoveListener(UnityAction call)
        {
            int index = Listeners.IndexOf(call);
            if (index >= 0)
            {
                Listeners.RemoveAt(index);
            }
        }

        /// <summary>
        /// Calls the listeners registered when Invoke starts, in the order they were added.
        /// </summary>
        public void Invoke()
        {
            UnityAction[] calls = Listeners.ToArray();
            for (int i = 0; i < calls.Length; i++)
            {
                calls[i]();
            }
        }
    }
}
