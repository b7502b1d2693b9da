// Part of the Unity stand-in: AnimationState, the playback of one clip on a legacy Animation.
namespace UnityEngine
{
    public sealed class AnimationState
    {
        private readonly AnimationClip stateClip;
        private readonly string stateName;

        internal AnimationState(AnimationClip clip, string name)
        {
            stateClip = clip;
            stateName = name;
            speed = 1f;
            wrapMode = WrapMode.Default;
        }

        public string name
        {
            get { return stateName; }
        }

        /// <summary>
        /// True while the state plays.
        /// </summary>
        public bool enabled { get; set; }

        /// <summary>
        /// Seconds into the clip.
        /// </summary>
        public float time { get; set; }

        public float speed { get; set; }

        public float length
        {
            get { return stateClip.length; }
        }

        /// <summary>
        /// Default takes the Animation's wrap mode.
        /// </summary>
        public WrapMode wrapMode { get; set; }
    }
}
