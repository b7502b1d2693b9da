using System.Collections.Generic;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Animations;
using Pelsara.Galaga.Audio;
using Pelsara.Galaga.Cameras;
using Pelsara.GalagaGameplay.Miscellaneous;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.EngineParts
{
    [Collection("Engine")]
    public class ComponentTests
    {
        private static AudioContext Sound(string name)
        {
            return new AudioContext { Clip = AudioClip.Create(name, 2000, 1, 1000, false), Options = AudioOption.Sound_2D };
        }

        private static void AssertRotation(Quaternion expected, Quaternion actual)
        {
            Assert.Equal(1f, System.Math.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w), 3);
        }

        [Fact]
        public void AudioComponentsPlayOnTheirCuesAndStopWhatTheyOwn()
        {
            EngineScene.Reset();
            var service = new GameObject("Audio").AddComponent<AudioService>();
            ServiceLocator.Instance.RegisterInstance<IAudioService>(service);

            var scene = new GameObject("Scene");
            scene.SetActive(false);
            var group = new AudioGroup().SetField("contexts", new List<AudioContext> { Sound("Hum") });
            var hum = new GameObject("Hum");
            hum.transform.SetParent(scene.transform, false);
            hum.AddComponent<OnEnableDisableAudio>().SetField("audioGroup", group);
            scene.AddComponent<OnEnableWithDelayAudio>().SetField("useGroup", false).SetField("audioContext", Sound("Late"));
            scene.AddComponent<Button>();
            scene.AddComponent<ButtonClickAudio>().SetField("audioContext", Sound("Click"));
            scene.SetActive(true);
            UnityEngine.Engine.RunFrame();

            Assert.True(EngineScene.Playing("Hum"));
            hum.SetActive(false);
            Assert.False(EngineScene.Playing("Hum"));

            Assert.False(EngineScene.Playing("Late"));
            UnityEngine.Engine.Run(1f);
            Assert.True(EngineScene.Playing("Late"));

            scene.GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineScene.Playing("Click"));

            var state = ScriptableObject.CreateInstance<AnimatorStateAudio>().SetField("stateAudio", Sound("Engine")).SetField("loop", true);
            var animator = scene.AddComponent<Animator>();
            state.OnStateEnter(animator, new AnimatorStateInfo(), 0);
            Assert.True(EngineScene.Playing("Engine"));
            state.OnStateExit(animator, new AnimatorStateInfo(), 0);
            Assert.False(EngineScene.Playing("Engine"));
        }

        [Fact]
        public void VisualComponentsApplyTheirPerFrameRules()
        {
            EngineScene.Reset();
            var scene = new GameObject("Scene");
            scene.SetActive(false);
            scene.transform.rotation = Quaternion.Euler(0f, 0f, 45f);

            var spinner = new GameObject("Spinner");
            spinner.transform.SetParent(scene.transform, false);
            spinner.AddComponent<RotateInDirection>().SetDirection(new Vector3(0f, 0f, 1f));

            var locked = new GameObject("Locked");
            locked.transform.SetParent(scene.transform, false);
            locked.AddComponent<LockRotation>();

            var material = new Material(Shader.Find("Unlit/Texture")) { mainTextureScale = new Vector2(2f, 2f), mainTextureOffset = new Vector2(1f, 1f) };
            scene.AddComponent<MeshRenderer>().sharedMaterial = material;
            scene.AddComponent<MaterialAnimator>();

            var animation = scene.AddComponent<Animation>();
            animation.clip = AnimationClip.Create("Pulse", 2f);
            scene.AddComponent<PlayAnimationUnscaled>();

            scene.AddComponent<Animator>().SetFloat("Blend", 0.5f);
            scene.AddComponent<AnimatorCurveMaterialColorLerp>().SetField("curveName", "Blend").SetField("renderer", scene.GetComponent<MeshRenderer>())
                .SetField("colorOne", new Color(0f, 0f, 0f, 1f)).SetField("colorTwo", Color.white);

            var canvasScaler = scene.AddComponent<CanvasScaler>();
            canvasScaler.referenceResolution = new Vector2(1080f, 1440f);
            var camera = scene.AddComponent<Camera>();
            scene.AddComponent<ScaleOrthographicSizeWithCanvas>().SetField("orthographicCamera", camera).SetField("canvasScaler", canvasScaler);

            Time.timeScale = 0f;
            scene.SetActive(true);
            UnityEngine.Engine.Run(1f);

            AssertRotation(Quaternion.Euler(0f, 0f, 45f + 20f * Time.frameCount), spinner.transform.rotation);
            AssertRotation(Quaternion.Euler(0f, 1f, 0f), locked.transform.rotation);
            Material animated = scene.GetComponent<MeshRenderer>().material;
            Assert.InRange(animated.mainTextureScale.x, 1f, 4f);
            Assert.InRange(animated.mainTextureOffset.y, 0.5f, 2f);
            Assert.Equal(1f, animation["Pulse"].time, 1);
            Assert.Equal(0.5f, animated.color.r, 3);
            Assert.Equal(100f * 1920f / 1440f, camera.orthographicSize, 2);
        }
    }
}
