using System.Collections.Generic;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Gameplay;
using Pelsara.Galaga.Audio;
using Pelsara.Galaga.Cameras;
using Pelsara.Galaga.Gameplay.Hazards;
using Pelsara.Galaga.Gameplay.Input;
using Pelsara.Galaga.Gameplay.Miscellaneous;
using Pelsara.Galaga.Pooling;
using Pelsara.Galaga.Rendering;
using UnityEngine;
using Locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator;

namespace Pelsara.Galaga
{
    public static partial class GameStart
    {
        /// <summary>
        /// The audio service (kept from Splash), the audio listener, ApplicationServices, StageAudio, input, the four
        /// pool controllers with their prefabs, the camera with its image effects, the background and the screenshot
        /// keys.
        /// </summary>
        static partial void BuildMainServices(GameObject root)
        {
            RegisterAudioService();
            BuildAudioListener();

            var applicationServices = Create("ApplicationServices", root.transform).AddComponent<ApplicationServices>();
            Locator.Instance.RegisterInstance(applicationServices);

            var menuMusic = new AudioContext
            {
                Clip = CreateClip("MenuMusic", 60f),
                Options = AudioOption.Looping | AudioOption.Sound_2D | AudioOption.Persistent
            };
            Create("StageAudio", root.transform).AddComponent<StageAudio>().SetField("menuMusic", menuMusic);

            var inputController = Create("InputController", root.transform).AddComponent<InputController>();
            Locator.Instance.RegisterInstance(inputController);

            BuildPools(root);

            var camera = Create("Main Camera", root.transform);
            camera.AddComponent<Camera>();
            camera.AddComponent<AspectRatioFov>();
            camera.AddComponent<CRT>().material = new Material(Shader.Find("Hidden/CRT"));
            camera.AddComponent<Bloom>().material = new Material(Shader.Find("Hidden/Bloom"));

            var background = Create("Background", root.transform);
            background.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture")) { name = "Space" };
            background.AddComponent<Space>();
            var stars = Create("Stars", background.transform);
            stars.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Transparent")) { name = "Stars" };
            stars.AddComponent<UVScroller>().SetField("scrollSpeed", new Vector2(0f, -0.05f));

            Create("HighresScreenshot", root.transform).AddComponent<HighresScreenshot>();
        }

        /// <summary>
        /// The pool controllers, under Pools; their prefabs wait inactive under Pools/Prefabs. Each part adds the
        /// entries it spawns here.
        /// </summary>
        private static void BuildPools(GameObject root)
        {
            var pools = Create("Pools", root.transform);
            var prefabs = Create("Prefabs", pools.transform);
            prefabs.SetActive(false);

            var mapleSpawnEffect = Create("MapleSpawnEffect", prefabs.transform);
            mapleSpawnEffect.AddComponent<ParticleSystem>().loop = false;
            mapleSpawnEffect.AddComponent<OnSpawnParticle>();
            var mapleSpawnAudio = new AudioContext { Clip = CreateClip("MapleSpawn", 1.5f), Options = AudioOption.Sound_2D };
            mapleSpawnEffect.AddComponent<OnSpawnAudio>().SetField("useGroup", false).SetField("audioContext", mapleSpawnAudio);

            var effects = new List<EffectPoolData>
            {
                new EffectPoolData().SetField("prefab", mapleSpawnEffect).SetField("type", EffectPoolType.MapleSpawnEffect).SetField("preloadAmount", 1)
            };
            pools.AddComponent<EffectPoolController>().SetField("data", effects);
            var debrisHazard = Create("DebrisHazard", prefabs.transform);
            debrisHazard.AddComponent<Collider>();
            debrisHazard.AddComponent<Hazard>().SetField("triggerVolume", debrisHazard.AddComponent<TriggerVolume>());
            var gameplay = new List<GameplayPoolData>
            {
                new GameplayPoolData().SetField("prefab", debrisHazard).SetField("type", GameplayPoolType.DebrisHazard)
            };
            pools.AddComponent<GameplayPoolController>().SetField("data", gameplay);
            pools.AddComponent<AbilityPoolController>().SetField("data", new List<AbilityPoolData>());
            pools.AddComponent<TwinShipPoolController>().SetField("data", new List<TwinShipPoolData>());
        }

        /// <summary>
        /// Registers the audio service unless one is alive: it is a root of its own, kept across scene loads, so the
        /// one Splash made goes on playing in Main.
        /// </summary>
        private static void RegisterAudioService()
        {
            if (Locator.Instance.GetService<IAudioService>() as Object != null)
            {
                return;
            }
            var audioService = Create("AudioService");
            Locator.Instance.RegisterInstance<IAudioService>(audioService.AddComponent<AudioService>());
            audioService.SetActive(true);
        }

        /// <summary>
        /// A root of its own in each scene: the first one adds the AudioListener and is kept; later ones remove
        /// themselves.
        /// </summary>
        private static void BuildAudioListener()
        {
            var listener = Create("AudioListener");
            listener.AddComponent<CreateAudioListener>();
            listener.SetActive(true);
        }

        /// <summary>A blank placeholder clip of the given length.</summary>
        private static AudioClip CreateClip(string name, float seconds)
        {
            return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        }
    }
}
