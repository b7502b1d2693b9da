using System;

namespace Pelsara.Galaga.StateMachine
{
    /// <summary>
    /// An edge type of a StateMachine. The machine shares one instance per transition type between all
    /// the states it leaves from, so handlers subscribe once.
    /// </summary>
    public class Transition
    {
        /// <summary>
        /// Raised when the machine starts this transition, before it enters the target state.
        /// </summary>
        public event Action OnStartTransitionEvent;

        internal void DispatchOnStartTransitionEvent()
        {
            if (OnStartTransitionEvent != null)
            {
                OnStartTransitionEvent();
            }
        }
    }
}
