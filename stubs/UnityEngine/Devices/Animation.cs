// Part of the Unity stand-in: the legacy Animation component, which keeps its clips' playing state and time.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animation : Behaviour
    {
        [SerializeField]
        private AnimationClip defaultClip;
        [SerializeField]
        private WrapMode animationWrapMode = WrapMode.Default;
        [SerializeField]
        private List<AnimationClip> clips = new List<AnimationClip>();
        [SerializeField]
        private List<string> clipNames = new List<string>();

        // Built from the clips on first use.
        private List<AnimationState> states;

        /// <summary>
        /// The default clip; setting it also adds it under its own name.
        /// </summary>
        public AnimationClip clip
        {
            get { return defaultClip; }
            set
            {
                defaultClip = value;
                if (value != null && this[value.name] == null)
                {
                    AddClip(value, value.name);
                }
            }
        }

        public WrapMode wrapMode
        {
            get { return animationWrapMode; }
        }

        public bool isPlaying
        {
            get
            {
                List<AnimationState> all = States;
                for (int i = 0; i < all.Count; i++)
                {
                    if (all[i].enabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The state of the clip added under that name, or null.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                List<AnimationState> all = States;
                for (int i = 0; i < all.Count; i++)
                {
                    if (all[i].name == name)
                    {
                        return all[i];
                    }
                }
                return null;
            }
        }

        private List<AnimationState> States
        {
            get
            {
                if (states == null)
                {
                    states = new List<AnimationState>();
                    for (int i = 0; i < clips.Count; i++)
                    {
                        states.Add(new AnimationState(clips[i], clipNames[i]));
                    }
                }
                return states;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            clips.Add(clip);
            clipNames.Add(newName);
            States.Add(new AnimationState(clip, newName));
        }

        /// <summary>
        /// Plays the default clip; false when there is none.
        /// </summary>
        public bool Play()
        {
            if (defaultClip == null)
            {
                return false;
            }
            return Play(defaultClip.name);
        }

        /// <summary>
        /// Plays the named clip and stops the others. A clip already playing goes on from where it
        /// is; a stopped one starts from its time, which the end of a clip rewinds to 0.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }

            List<AnimationState> all = States;
            for (int i = 0; i < all.Count; i++)
            {
                if (all[i] != state && all[i].enabled)
                {
                    all[i].enabled = false;
                    all[i].time = 0f;
                }
            }
            state.enabled = true;
            return true;
        }

        public void Rewind()
        {
            List<AnimationState> all = States;
            for (int i = 0; i < all.Count; i++)
            {
                all[i].time = 0f;
            }
        }

        /// <summary>
        /// Applies the pose at the states' current times. Clips have no curves in the stand-in, so
        /// the pose is the states' time and nothing else moves.
        /// </summary>
        public void Sample()
        {
        }

        /// <summary>
        /// Moves the playing states on by scaled time. Every wrap mode here plays once: a state
        /// stops at the end of its clip and rewinds.
        /// </summary>
        protected internal override void EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            List<AnimationState> all = States;
            for (int i = 0; i < all.Count; i++)
            {
                AnimationState state = all[i];
                if (!state.enabled)
                {
                    continue;
                }

                state.time += deltaTime * state.speed;
                if (state.time >= state.length)
                {
                    state.enabled = false;
                    state.time = 0f;
                }
            }
        }
    }
}
