/*
 * Audio playback contract: a sound plays either attached to a GameObject or without one, with an
 * optional delay that defaults to 0.0, and returns an AudioPlayer. Sounds can also be stopped,
 * paused, resumed or queried by AudioContext.
 */
using UnityEngine;

namespace Pelsara.Framework.Audio
{
    public interface IAudioService
    {
        AudioPlayer PlaySound(GameObject source, AudioContext context, double delay = 0.0);
        AudioPlayer PlaySound(AudioContext context, double delay = 0.0);

        void StopAllSounds(bool includePersistentSounds);
        void PauseAllSounds();
        void ResumeAllSounds();

        bool IsPlaying(AudioContext context);
    }
}
