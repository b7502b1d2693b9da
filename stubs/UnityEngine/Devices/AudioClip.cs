// Part of the Unity stand-in: AudioClip, a sound asset with a name and a length (no samples).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        private float clipLength;

        private AudioClip()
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
        /// Unity's own signature: the length is lengthSamples / frequency seconds; no sample data
        /// is kept.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.clipLength = lengthSamples / (float)frequency;
            return clip;
        }
    }
}
