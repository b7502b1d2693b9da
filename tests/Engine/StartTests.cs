/*
 * Runs the game's start-up in the test engine: splash music, the load of Main, the logo fade and
 * hand-over to menu music, the saved music setting, the screenshot and pause keys, and the pooled
 * maple spawn effect. Splash loads a Main that holds only the service part from
 * EngineScene.BuildMainServices. Timing is checked by running the engine for set spans and looking
 * at what exists or plays between them.
 */
using System.IO;
using System.Reflection;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga;
using Pelsara.Galaga.Audio;
using Pelsara.Galaga.Pooling;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests.EngineParts
{
    [Collection("Engine")]
    public class StartTests
    {
        private static float Alpha(Graphic graphic)
        {
            // The fade shows only in Graphic's non-public CanvasAlpha, so it is read by
            // reflection.
            return (float)typeof(Graphic).GetProperty("CanvasAlpha", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(graphic);
        }

        private static void LoadSplash()
        {
            GameStart.RegisterScenes();
            SceneManager.RegisterSceneBuilder("Main", () => EngineScene.BuildMainServices());
            SceneManager.LoadScene("Splash");
            UnityEngine.Engine.RunFrame();
        }

        [Fact]
        public void SplashPlaysItsMusicLoadsMainThenFadesAndHandsOverToTheMenuMusic()
        {
            TestScene.Reset();
            LoadSplash();
            SplashScreen splash = Object.FindObjectOfType<SplashScreen>();
            Image logo = splash.GetComponentInChildren<Image>();
            Collider collider = splash.GetComponentInChildren<Collider>();
            Assert.True(EngineScene.Playing("SplashMusic"));

            // Main appears between 0.9 and 1.1 seconds; its StageAudio is the marker.
            UnityEngine.Engine.Run(0.9f);
            Assert.Null(Object.FindObjectOfType<StageAudio>());
            UnityEngine.Engine.Run(0.2f);
            Assert.NotNull(Object.FindObjectOfType<StageAudio>());

            // At about 4.15 seconds the logo is mid-fade and still clickable; by 4.45 it is
            // invisible, its collider is off, and menu music has not started yet.
            UnityEngine.Engine.Run(3.05f);
            Assert.InRange(Alpha(logo), 0.1f, 0.9f);
            Assert.True(collider.enabled);

            UnityEngine.Engine.Run(0.3f);
            Assert.Equal(0f, Alpha(logo));
            Assert.False(collider.enabled);
            Assert.False(EngineScene.Playing("MenuMusic"));
            // The comparison uses Unity's overloaded equality, so splash compares equal to null
            // once destroyed, which happens by 5.15 seconds together with the music hand-over.
            Assert.True(splash != null);

            UnityEngine.Engine.Run(0.7f);
            Assert.False(EngineScene.Playing("SplashMusic"));
            Assert.True(EngineScene.Playing("MenuMusic"));
            Assert.True(splash == null);
        }

        [Fact]
        public void MusicSavedOffPlaysNeitherSplashNorMenuMusic()
        {
            TestScene.Reset();
            // With MuteMusic saved as 0, neither track plays and the splash still ends.
            PlayerPrefs.SetInt("MuteMusic", 0);
            LoadSplash();
            UnityEngine.Engine.Run(0.5f);
            Assert.False(EngineScene.Playing("SplashMusic"));
            UnityEngine.Engine.Run(5f);
            Assert.Null(Object.FindObjectOfType<SplashScreen>());
            Assert.False(EngineScene.Playing("MenuMusic"));
        }

        [Fact]
        public void ScreenshotKeyNumbersItsFilesAcrossStartsAndPauseKeyTogglesTime()
        {
            TestScene.Reset();
            EngineScene.BuildMainServices();
            UnityEngine.Engine.RunFrame();
            Input.PressKey(KeyCode.K);
            UnityEngine.Engine.RunFrame();
            Input.PressKey(KeyCode.K);
            UnityEngine.Engine.RunFrame();

            // Resetting the engine and locator and rebuilding Main acts as a second start; its
            // first K press still writes Screenshot3, so the numbering carries over.
            UnityEngine.Engine.Reset();
            ServiceLocator.Instance.RemoveAll();
            EngineScene.BuildMainServices();
            UnityEngine.Engine.RunFrame();
            Input.PressKey(KeyCode.K);
            UnityEngine.Engine.RunFrame();

            byte[] png = File.ReadAllBytes("Screenshot3.png");
            Assert.True(File.Exists("Screenshot1.png") && File.Exists("Screenshot2.png"));
            // PNG bytes 16 to 19 and 20 to 23 are the big-endian width and height in the IHDR
            // header; both are three times the screen size.
            Assert.Equal(Screen.width * 3, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
            Assert.Equal(Screen.height * 3, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);

            // L toggles the time scale between 0 and 1.
            Input.PressKey(KeyCode.L);
            UnityEngine.Engine.RunFrame();
            Assert.Equal(0f, Time.timeScale);
            Input.PressKey(KeyCode.L);
            UnityEngine.Engine.RunFrame();
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void MapleSpawnEffectPlaysItsParticlesAndSoundOnEachSpawn()
        {
            TestScene.Reset();
            EngineScene.BuildMainServices();
            UnityEngine.Engine.RunFrame();

            // Each spawn of the maple effect starts its particles and sound, and both finish
            // within six seconds; despawn deactivates the effect and the next spawn reuses it.
            PoolMember effect = SimplePool.SpawnType(EffectPoolType.MapleSpawnEffect, new Vector3(0f, 3f, 0f), Quaternion.identity);
            Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
            Assert.True(EngineScene.Playing("MapleSpawn"));
            UnityEngine.Engine.Run(6f);
            Assert.False(effect.GetComponent<ParticleSystem>().isPlaying);
            Assert.False(EngineScene.Playing("MapleSpawn"));

            effect.Despawn();
            Assert.False(effect.gameObject.activeSelf);
            Assert.Same(effect, SimplePool.SpawnType(EffectPoolType.MapleSpawnEffect, Vector3.zero, Quaternion.identity));
            Assert.True(effect.GetComponent<ParticleSystem>().isPlaying);
            Assert.True(EngineScene.Playing("MapleSpawn"));
        }
    }
}
