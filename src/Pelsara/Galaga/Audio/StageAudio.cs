using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Utilities;
using UnityEngine;

namespace Pelsara.Galaga.Audio
{
    /// <summary>
    /// Plays the menu music when the music setting is on, as the splash screen does.
    /// </summary>
    public class StageAudio : MonoBehaviour
    {
        [SerializeField]
        private AudioContext menuMusic;

        private ServiceReference<IAudioService> audioService;

        public void PlayMenuMusic()
        {
            if (PlayerPrefsUtility.GetBool("MuteMusic", true))
                audioService.Reference.PlaySound(menuMusic);
        }
    }
}
