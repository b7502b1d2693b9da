/*
 * Components that play a sound when enabled. The sound is either a random pick from an AudioGroup
 * or a single AudioContext, depending on useGroup.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Audio;
using Pelsara.Galaga.Pooling;
using UnityEngine;

namespace Pelsara.Galaga.Audio
{
    public class OnEnableAudio : MonoBehaviour
    {
        [SerializeField]
        protected AudioGroup audioGroup;
        [SerializeField]
        protected AudioContext audioContext;

        [SerializeField]
        protected bool useGroup = true;

        protected ServiceReference<IAudioService> audioService;

        protected virtual void OnEnable()
        {
            audioService.Reference.PlaySound(useGroup ? audioGroup.GetRandomContext() : audioContext);
        }
    }
    /// <summary>
    /// Also plays on enable, but keeps the returned player and stops it on disable, so the sound
    /// lasts only while the object is enabled.
    /// </summary>
    public class OnEnableDisableAudio : OnEnableAudio
    {
        private AudioPlayer audioPlayer;

        protected override void OnEnable()
        {
            audioPlayer = PlaySound();
        }

        private void OnDisable()
        {
            audioPlayer.Stop();
        }

        AudioPlayer PlaySound()
        {
            return audioService.Reference.PlaySound(useGroup ? audioGroup.GetRandomContext() : audioContext);
        }
    }

    /// <summary>
    /// Plays a sound after a delay. Playback begins in Start and then again on each later enable.
    /// </summary>
    public class OnEnableWithDelayAudio : OnEnableAudio
    {
        [SerializeField]
        private float delayInSeconds = 1.0f;

        private bool started;

        private void Awake()
        {
            if (delayInSeconds <= 0.01f)
            {
                Debug.LogWarning("Please use a normal OnEnableAudio if delay is not needed");
            }
        }

        void Start()
        {
            started = true;
            PlaySound();
        }

        /// <summary>
        /// OnEnable runs before Start the first time. The started flag skips that first call, so
        /// Start plays the sound only once, and it is played again only when the object is
        /// re-enabled.
        /// </summary>
        protected override void OnEnable()
        {
            if (started)
            {
                PlaySound();
            }
        }

        private void PlaySound()
        {
            audioService.Reference.PlaySound(useGroup ? audioGroup.GetRandomContext() : audioContext, delayInSeconds);
        }
    }
}
