/*
 * Turns Unity's lifecycle callbacks (Awake, pause, quit, Update and FixedUpdate) into C# events.
 * Code that is not a MonoBehaviour can subscribe to these events and receive them. Every callback
 * goes through a Dispatch method that invokes its event only when it has subscribers.
 */
using UnityEngine;
using Pelsara.Framework.Core.ServiceLocator;

namespace Pelsara.Galaga
{
    public class ApplicationServices : MonoBehaviour
    {
        public event BoolDelegate OnApplicationPauseEvent;
        public event VoidDelegate OnApplicationQuitEvent;
        public event VoidDelegate OnApplicationAwakeEvent;
        public event VoidDelegate OnFixedUpdateEvent;
        public event VoidDelegate OnUpdateEvent;

        public delegate void BoolDelegate(bool value);
        public delegate void VoidDelegate();

        /// <summary>
        /// The awake event fires during this component's own Awake. A handler added after that
        /// point never receives it.
        /// </summary>
        private void Awake()
        {
            DispatchOnApplicationAwakeEvent();
        }

        private void OnApplicationPause(bool pause)
        {
            DispatchOnApplicationPauseEvent(pause);
        }

        private void OnApplicationQuit()
        {
            DispatchOnApplicationQuitEvent();
        }
        private void Update()
        {
            DispatchOnUpdateEvent();
        }

        private void FixedUpdate()
        {
            DispatchOnFixedUpdateEvent();
        }

        private void DispatchOnApplicationAwakeEvent()
        {
            // Without this null check, Invoke with no subscribers would throw a
            // NullReferenceException. The other Dispatch methods repeat the same pattern.
            if(OnApplicationAwakeEvent != null)
            {
                OnApplicationAwakeEvent.Invoke();
            }
        }

        private void DispatchOnApplicationPauseEvent(bool pause)
        {
            if (OnApplicationPauseEvent != null)
            {
                OnApplicationPauseEvent.Invoke(pause);
            }
        }

        private void DispatchOnApplicationQuitEvent()
        {
            if(OnApplicationQuitEvent != null)
            {
                OnApplicationQuitEvent.Invoke();
            }
        }

        private void DispatchOnUpdateEvent()
        {
            if(OnUpdateEvent != null)
            {
                OnUpdateEvent.Invoke();
            }
        }

        private void DispatchOnFixedUpdateEvent()
        {
            if(OnFixedUpdateEvent != null)
            {
                OnFixedUpdateEvent.Invoke();
            }
        }
    }
}
