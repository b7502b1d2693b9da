// Part of the Unity stand-in: AnimationClip, an animation asset with a name and a length (no curves).
namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
        private float clipLength;

        private AnimationClip()
        {
        }

        /// <summary>
        /// Length in seconds.
        /// </summary>
        public float length
        {
            get { return clipLength; }
        }

        /// <summary>
        /// Stand-in only: a clip of that name and length in seconds, for the start to hand to the
        /// Animation components it builds.
        /// </summary>
        public static AnimationClip Create(string name, float length)
        {
            AnimationClip clip = new AnimationClip();
            clip.name = name;
            clip.clipLength = length;
            return clip;
        }
    }
}
