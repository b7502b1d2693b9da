using System;
using System.Collections.Generic;

namespace Pelsara.Galaga.StateMachine
{
    /// <summary>
    /// States joined by typed transitions. DoTransition follows the current state's edge of that
    /// transition type and refuses a transition the current state has no edge for.
    /// </summary>
    public class StateMachine<TState, TTransition> where TState : State where TTransition : Transition
    {
        private readonly Dictionary<Type, TState> states = new Dictionary<Type, TState>();
        private readonly Dictionary<Type, TTransition> transitions = new Dictionary<Type, TTransition>();
        private readonly Dictionary<KeyValuePair<TState, Type>, TState> edges = new Dictionary<KeyValuePair<TState, Type>, TState>();

        public TState CurrentState { get; private set; }

        protected void CreateTransition<TFrom, TTrans, TTo>() where TFrom : TState, new() where TTrans : TTransition, new() where TTo : TState, new()
        {
            if (!transitions.ContainsKey(typeof(TTrans)))
            {
                transitions.Add(typeof(TTrans), new TTrans());
            }
            edges[new KeyValuePair<TState, Type>(GetState<TFrom>(), typeof(TTrans))] = GetState<TTo>();
        }

        protected void SetInitialState<T>() where T : TState, new()
        {
            CurrentState = GetState<T>();
        }

        public T GetTransition<T>() where T : TTransition
        {
            return (T)transitions[typeof(T)];
        }

        /// <summary>
        /// Raises the transition's OnStartTransitionEvent, then enters its target state. Throws when
        /// the current state has no edge of type T.
        /// </summary>
        public virtual void DoTransition<T>() where T : TTransition
        {
            TState target;
            if (!edges.TryGetValue(new KeyValuePair<TState, Type>(CurrentState, typeof(T)), out target))
            {
                throw new InvalidOperationException(string.Format("{0} has no {1} from {2}", GetType().Name, typeof(T).Name, CurrentState.GetType().Name));
            }

            transitions[typeof(T)].DispatchOnStartTransitionEvent();
            CurrentState = target;
        }

        private TState GetState<T>() where T : TState, new()
        {
            TState state;
            if (!states.TryGetValue(typeof(T), out state))
            {
                state = new T();
                states.Add(typeof(T), state);
            }
            return state;
        }
    }
}
