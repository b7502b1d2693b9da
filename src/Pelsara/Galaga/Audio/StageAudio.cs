using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Galaga.Audio
{
    /// <summary>
    /// Plays the menu music.
    /// </summary>
    public class StageAudio : MonoBehaviour
    {
        [SerializeField]
        private AudioContext menuMusic;

        private ServiceReference<IAudioService> audioService;

        public void PlayMenuMusic()
        {
            audioService.Reference.PlaySound(menuMusic);
        }
    }
}
