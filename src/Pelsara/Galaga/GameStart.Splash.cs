using Pelsara.Framework.Audio;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga
{
    public static partial class GameStart
    {
        /// <summary>
        /// Splash: the audio service (kept for Main), the audio listener, and the splash screen with its logo, the
        /// collider that blocks touches until the logo has faded, and its music.
        /// </summary>
        static partial void BuildSplashScene()
        {
            RegisterAudioService();
            BuildAudioListener();

            var splash = Create("Splash");
            var splashMusic = new AudioContext
            {
                Clip = CreateClip("SplashMusic", 5f),
                Options = AudioOption.Sound_2D | AudioOption.Persistent
            };
            splash.AddComponent<SplashScreen>().SetField("splashMusic", splashMusic);
            splash.AddComponent<Collider>();

            var logo = Create("Logo", splash.transform);
            logo.AddComponent<Image>().sprite = Sprite.Create("SplashLogo");

            splash.SetActive(true);
        }
    }
}
