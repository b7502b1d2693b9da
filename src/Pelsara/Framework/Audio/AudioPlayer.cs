using UnityEngine;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// One sound started by the AudioService, on an AudioSource lent to it until the sound ends.
    /// Stop stops only this sound: once it has ended, the source may play another and Stop does
    /// nothing.
    /// </summary>
    public class AudioPlayer
    {
        private readonly AudioSource audioSource;
        private readonly GameObject trackedObject;
        private float delayLeft;
        private bool paused;
        private bool ended;

        internal AudioPlayer(AudioSource audioSource, AudioContext context, GameObject source, float delay)
        {
            this.audioSource = audioSource;
            Context = context;

            audioSource.clip = context.Clip;
            audioSource.loop = context.HasOption(AudioOption.Looping);
            audioSource.pitch = context.Pitch;
            audioSource.volume = context.Volume;
            audioSource.spatialBlend = context.HasOption(AudioOption.Sound_2D) ? 0f : 1f;
            audioSource.minDistance = context.MinDistance;
            audioSource.maxDistance = context.MaxDistance;
            audioSource.transform.position = source != null ? source.transform.position : Vector3.zero;
            if (source != null && context.HasOption(AudioOption.Tracking))
            {
                trackedObject = source;
            }

            delayLeft = delay;
            if (!Delayed)
            {
                audioSource.Play();
            }
        }

        internal AudioContext Context { get; private set; }

        internal bool IsPersistent
        {
            get { return Context.HasOption(AudioOption.Persistent); }
        }

        /// <summary>
        /// True from PlaySound until the sound ends or is stopped, also while it waits for its delay
        /// or is paused.
        /// </summary>
        internal bool IsPlaying
        {
            get { return !ended && (Delayed || paused || audioSource.isPlaying); }
        }

        private bool Delayed
        {
            get { return delayLeft > 0f; }
        }

        public void Stop()
        {
            if (ended)
            {
                return;
            }
            ended = true;
            audioSource.Stop();
        }

        internal void Pause()
        {
            if (IsPlaying && !paused)
            {
                paused = true;
                audioSource.Pause();
            }
        }

        internal void Resume()
        {
            if (paused)
            {
                paused = false;
                audioSource.UnPause();
            }
        }

        /// <summary>
        /// Counts down the delay in real time, as Unity's audio clock does, and follows the tracked
        /// object.
        /// </summary>
        internal void Tick(float unscaledDeltaTime)
        {
            if (ended || paused)
            {
                return;
            }
            if (Delayed)
            {
                delayLeft -= unscaledDeltaTime;
                if (!Delayed)
                {
                    audioSource.Play();
                }
            }
            if (trackedObject != null)
            {
                audioSource.transform.position = trackedObject.transform.position;
            }
        }

        /// <summary>
        /// Hands the source back once the sound has ended.
        /// </summary>
        internal AudioSource Release()
        {
            ended = true;
            return audioSource;
        }
    }
}
