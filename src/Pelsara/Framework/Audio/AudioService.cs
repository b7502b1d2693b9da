/*
 * Plays sounds on reusable AudioSource objects: PlaySound wraps a source in an AudioPlayer and
 * records it in players, and Update ticks each player every frame with unscaled time. Once a
 * player stops playing, Update returns its source to freeSources and drops the player.
 * GetAudioSource reuses a freed source before creating a new child object. Stop, pause and resume
 * calls go to every recorded player.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Framework.Audio
{
    /// <summary>
    /// The IAudioService: plays each AudioContext on a pooled AudioSource under this object, which
    /// is kept across scene loads. Options used: Looping, Sound_2D (else 3D at the source object,
    /// with the context's distances), Tracking (follows the source object), SingleInstance (a
    /// context already playing is not started again) and Persistent (kept by StopAllSounds(false)).
    /// </summary>
    public class AudioService : MonoBehaviour, IAudioService
    {
        private readonly List<AudioPlayer> players = new List<AudioPlayer>();
        private readonly Stack<AudioSource> freeSources = new Stack<AudioSource>();

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        public AudioPlayer PlaySound(AudioContext context, double delay = 0.0)
        {
            return PlaySound(null, context, delay);
        }

        public AudioPlayer PlaySound(GameObject source, AudioContext context, double delay = 0.0)
        {
            if (context.HasOption(AudioOption.SingleInstance))
            {
                // With SingleInstance, a second request for the same context returns the player
                // already running, and the new delay argument is ignored.
                AudioPlayer playing = players.Find(player => player.Context == context && player.IsPlaying);
                if (playing != null)
                {
                    return playing;
                }
            }

            // The delay arrives as a double and is narrowed to float for the player's countdown.
            var audioPlayer = new AudioPlayer(GetAudioSource(), context, source, (float)delay);
            players.Add(audioPlayer);
            return audioPlayer;
        }

        public void StopAllSounds(bool includePersistentSounds)
        {
            foreach (AudioPlayer player in players)
            {
                if (includePersistentSounds || !player.IsPersistent)
                {
                    player.Stop();
                }
            }
        }

        public void PauseAllSounds()
        {
            players.ForEach(player => player.Pause());
        }

        public void ResumeAllSounds()
        {
            players.ForEach(player => player.Resume());
        }

        public bool IsPlaying(AudioContext context)
        {
            return players.Exists(player => player.Context == context && player.IsPlaying);
        }

        private void Update()
        {
            // Walking the list backward lets RemoveAt drop a finished player without skipping the
            // one after it.
            for (int i = players.Count - 1; i >= 0; i--)
            {
                players[i].Tick(UnityEngine.Time.unscaledDeltaTime);
                if (!players[i].IsPlaying)
                {
                    // A stopped player is released here on the next Update rather than inside
                    // Stop, so StopAllSounds can loop over players without changing the list.
                    freeSources.Push(players[i].Release());
                    players.RemoveAt(i);
                }
            }
        }

        private AudioSource GetAudioSource()
        {
            if (freeSources.Count > 0)
            {
                return freeSources.Pop();
            }

            var sourceObject = new GameObject("AudioSource");
            // Parenting under this object, which Awake keeps across scene loads, keeps the pooled
            // sources across loads too.
            sourceObject.transform.SetParent(transform, false);
            return sourceObject.AddComponent<AudioSource>();
        }
    }
}
