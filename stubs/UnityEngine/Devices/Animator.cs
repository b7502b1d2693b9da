// Part of the Unity stand-in: Animator, which keeps its float parameters (no state machine runs).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        private Dictionary<string, float> floats;

        private Dictionary<string, float> Floats
        {
            get
            {
                if (floats == null)
                {
                    floats = new Dictionary<string, float>();
                }
                return floats;
            }
        }

        /// <summary>
        /// The parameter's value; 0 for a parameter never set.
        /// </summary>
        public float GetFloat(string name)
        {
            float value;
            Floats.TryGetValue(name, out value);
            return value;
        }

        public void SetFloat(string name, float value)
        {
            Floats[name] = value;
        }
    }

    /// <summary>
    /// Information about the state an Animator entered or left.
    /// </summary>
    public struct AnimatorStateInfo
    {
    }

    /// <summary>
    /// A script attached to an Animator state, told when the state is entered and left.
    /// </summary>
    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
