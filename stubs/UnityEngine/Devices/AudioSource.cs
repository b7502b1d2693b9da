// Part of the Unity stand-in: AudioSource, which plays a clip for the clip's length and prints when it starts and stops.
using System;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip sourceClip;
        [SerializeField]
        private bool sourceLoop;
        [SerializeField]
        private float sourcePitch = 1f;
        [SerializeField]
        private float sourceVolume = 1f;
        [SerializeField]
        private float sourceSpatialBlend;
        [SerializeField]
        private float sourceMinDistance = 1f;
        [SerializeField]
        private float sourceMaxDistance = 500f;

        private bool playing;
        private bool paused;
        // Seconds into the clip.
        private float position;

        public AudioClip clip
        {
            get { return sourceClip; }
            set
            {
                // Swapping the clip cuts the one that was playing.
                if (value != sourceClip)
                {
                    Stop();
                }
                sourceClip = value;
            }
        }

        public bool loop
        {
            get { return sourceLoop; }
            set { sourceLoop = value; }
        }

        public float pitch
        {
            get { return sourcePitch; }
            set { sourcePitch = value; }
        }

        public float volume
        {
            get { return sourceVolume; }
            set { sourceVolume = value; }
        }

        public float spatialBlend
        {
            get { return sourceSpatialBlend; }
            set { sourceSpatialBlend = value; }
        }

        public float minDistance
        {
            get { return sourceMinDistance; }
            set { sourceMinDistance = value; }
        }

        public float maxDistance
        {
            get { return sourceMaxDistance; }
            set { sourceMaxDistance = value; }
        }

        /// <summary>
        /// True from Play until the clip ends or is stopped; false while paused.
        /// </summary>
        public bool isPlaying
        {
            get { return playing && !paused; }
        }

        /// <summary>
        /// Starts the clip from its beginning; a clip already playing starts over.
        /// </summary>
        public void Play()
        {
            Stop();
            if (!enableSent)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            if (sourceClip == null)
            {
                return;
            }

            playing = true;
            position = 0f;
            Console.WriteLine("Audio: play " + sourceClip.name);
        }

        public void Stop()
        {
            bool wasPlaying = playing;
            playing = false;
            paused = false;
            position = 0f;
            if (wasPlaying)
            {
                Console.WriteLine("Audio: stop " + sourceClip.name);
            }
        }

        public void Pause()
        {
            if (playing)
            {
                paused = true;
            }
        }

        public void UnPause()
        {
            paused = false;
        }

        /// <summary>
        /// Audio runs in real time, so the unscaled delta moves it; pitch speeds it up or slows it
        /// down.
        /// </summary>
        protected internal override void EngineTick(float deltaTime, float unscaledDeltaTime)
        {
            if (!playing || paused)
            {
                return;
            }

            position += unscaledDeltaTime * Math.Abs(sourcePitch);
            float length = sourceClip.length;
            if (position < length)
            {
                return;
            }

            if (sourceLoop && length > 0f)
            {
                position %= length;
            }
            else
            {
                Stop();
            }
        }

        /// <summary>
        /// Disabling the source, deactivating its GameObject or destroying it stops the clip.
        /// </summary>
        private void OnDisable()
        {
            Stop();
        }
    }
}
