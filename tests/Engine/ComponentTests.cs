/*
 * Drives engine components through test-engine frames and checks what they visibly do. Audio
 * components start and stop clips on enable, disable, delay, click and animator state events.
 * Visual components rotate, lock, animate materials and size a camera. Trail, render-queue,
 * colour, rotation and pooled-spawn components reapply their rules. Each test resets the scene,
 * builds an inactive root, sets component fields through SetField, then activates the root, so
 * enable-time code sees the fields already set.
 */
using System.Collections.Generic;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Animations;
using Pelsara.Galaga.Audio;
using Pelsara.Galaga.Cameras;
using Pelsara.Galaga.Effects;
using Pelsara.Galaga.Pooling;
using Pelsara.Galaga.Rendering;
using Pelsara.GalagaGameplay.Miscellaneous;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.EngineParts
{
    /// <summary>
    /// The Engine collection makes xUnit run these tests one at a time alongside the other engine
    /// classes, because all of them share Time, ServiceLocator.Instance and the scene roots.
    /// </summary>
    [Collection("Engine")]
    public class ComponentTests
    {
        /// <summary>
        /// 2000 samples at 1000 Hz give a two-second mono clip; its name is what
        /// EngineScene.Playing matches on.
        /// </summary>
        private static AudioContext Sound(string name)
        {
            return new AudioContext { Clip = AudioClip.Create(name, 2000, 1, 1000, false), Options = AudioOption.Sound_2D };
        }

        /// <summary>
        /// Two equal rotations have a dot product of 1 in absolute value, which also accepts q
        /// against -q; three decimals absorb drift built up over many frames.
        /// </summary>
        private static void AssertRotation(Quaternion expected, Quaternion actual)
        {
            Assert.Equal(1f, System.Math.Abs(expected.x * actual.x + expected.y * actual.y + expected.z * actual.z + expected.w * actual.w), 3);
        }

        [Fact]
        public void AudioComponentsPlayOnTheirCuesAndStopWhatTheyOwn()
        {
            TestScene.Reset();
            var service = new GameObject("Audio").AddComponent<AudioService>();
            ServiceLocator.Instance.RegisterInstance<IAudioService>(service);

            var scene = new GameObject("Scene");
            scene.SetActive(false);
            var group = new AudioGroup().SetField("contexts", new List<AudioContext> { Sound("Hum") });
            var hum = new GameObject("Hum");
            hum.transform.SetParent(scene.transform, false);
            hum.AddComponent<OnEnableDisableAudio>().SetField("audioGroup", group);
            scene.AddComponent<OnEnableWithDelayAudio>().SetField("useGroup", false).SetField("audioContext", Sound("Late"));
            scene.AddComponent<OnEnableAudio>().SetField("useGroup", false).SetField("audioContext", Sound("Blip"));
            scene.AddComponent<Button>();
            scene.AddComponent<ButtonClickAudio>().SetField("audioContext", Sound("Click"));
            scene.SetActive(true);
            UnityEngine.Engine.RunFrame();

            // One frame after activation the enable-time clips play, while the delayed Late clip
            // starts only within the following second.
            Assert.True(EngineScene.Playing("Hum") && EngineScene.Playing("Blip"));
            hum.SetActive(false);
            Assert.False(EngineScene.Playing("Hum"));

            Assert.False(EngineScene.Playing("Late"));
            UnityEngine.Engine.Run(1f);
            Assert.True(EngineScene.Playing("Late"));

            // Invoking onClick raises the same event a press would, and ButtonClickAudio answers
            // it with Click.
            scene.GetComponent<Button>().onClick.Invoke();
            Assert.True(EngineScene.Playing("Click"));

            // Enter and exit are called by hand; with loop set, the clip plays from enter and must
            // stop at exit.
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
            TestScene.Reset();
            var scene = new GameObject("Scene");
            scene.SetActive(false);
            // Children parented with worldPositionStays false start at the root's 45 degrees about
            // z.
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

            // A Blend of 0.5 between black and white is why the colour check below expects red
            // 0.5.
            scene.AddComponent<Animator>().SetFloat("Blend", 0.5f);
            scene.AddComponent<AnimatorCurveMaterialColorLerp>().SetField("curveName", "Blend").SetField("renderer", scene.GetComponent<MeshRenderer>())
                .SetField("colorOne", new Color(0f, 0f, 0f, 1f)).SetField("colorTwo", Color.white);

            var canvasScaler = scene.AddComponent<CanvasScaler>();
            canvasScaler.referenceResolution = new Vector2(1080f, 1440f);
            var camera = scene.AddComponent<Camera>();
            scene.AddComponent<ScaleOrthographicSizeWithCanvas>().SetField("orthographicCamera", camera).SetField("canvasScaler", canvasScaler);

            // With time scale zero for the whole second, any change must come from per-frame steps
            // or unscaled time.
            Time.timeScale = 0f;
            scene.SetActive(true);
            UnityEngine.Engine.Run(1f);

            // The expected angle is 45 plus 20 degrees per frame counted since the reset; 10
            // frames would give 245.
            AssertRotation(Quaternion.Euler(0f, 0f, 45f + 20f * Time.frameCount), spinner.transform.rotation);
            AssertRotation(Quaternion.Euler(0f, 1f, 0f), locked.transform.rotation);
            Material animated = scene.GetComponent<MeshRenderer>().material;
            // The ranges, 1 to 4 for scale x and 0.5 to 2 for offset y, bracket the starting
            // values of 2 and 1 by a factor of two.
            Assert.InRange(animated.mainTextureScale.x, 1f, 4f);
            Assert.InRange(animated.mainTextureOffset.y, 0.5f, 2f);
            // The unscaled player has moved the 2-second Pulse clip about 1 second in despite the
            // zero time scale.
            Assert.Equal(1f, animation["Pulse"].time, 1);
            Assert.Equal(0.5f, animated.color.r, 3);
            // The expected size is 100 × 1920 / 1440, about 133.33, using the scaler's 1440
            // reference height.
            Assert.Equal(100f * 1920f / 1440f, camera.orthographicSize, 2);
        }

        [Fact]
        public void TrailQueueColourRotationAndSpawnComponentsApplyTheirRules()
        {
            TestScene.Reset();
            var scene = new GameObject("Scene");
            scene.SetActive(false);

            var trail = new GameObject("Trail");
            trail.transform.SetParent(scene.transform, false);
            var line = trail.AddComponent<LineRenderer>();
            line.sharedMaterial = new Material(Shader.Find("Unlit/Transparent"));
            trail.AddComponent<ManualTrail>().SetField("trailResolution", 3).SetField("offset", 0.5f).SetField("lagTime", 0.1f);

            var quad = new GameObject("Quad");
            quad.transform.SetParent(scene.transform, false);
            var shared = new Material(Shader.Find("Unlit/Texture"));
            var renderer = quad.AddComponent<MeshRenderer>();
            renderer.sharedMaterial = shared;
            // With update true the queue is expected to be set again on later frames, which the
            // 2500 overwrite below checks.
            quad.AddComponent<SetRenderQueue>().SetField("update", true);
            var changer = quad.AddComponent<ColorChanger>();
            // A single colour makes the random pick certain; it is read back from the renderer's
            // property block, not from the material.
            quad.AddComponent<SetRandomColorOnEnable>().SetField("propertyIds", new[] { "_TintColor" }).SetField("colors", new[] { Color.yellow })
                .SetField("colorChanger", changer);

            var image = scene.AddComponent<Image>();
            var tint = scene.AddComponent<AnimateGraphicColor>().SetField("animatedColor", Color.magenta);

            var glow = new GameObject("Glow");
            glow.transform.SetParent(scene.transform, false);
            var animation = glow.AddComponent<Animation>();
            animation.clip = AnimationClip.Create("Glow", 2f);
            glow.AddComponent<PlayAnimationOffset>().SetField("timeOffset", 3f);

            var rock = new GameObject("Rock");
            rock.transform.SetParent(scene.transform, false);
            rock.AddComponent<RandomRotation>();

            var prefab = new GameObject("Pop");
            prefab.SetActive(false);
            prefab.AddComponent<Animation>().clip = AnimationClip.Create("Pop", 1f);
            prefab.AddComponent<OnSpawnAnimation>();
            var pool = new EffectPoolData().SetField("prefab", prefab).SetField("type", EffectPoolType.TransformSparkle);
            scene.AddComponent<EffectPoolController>().SetField("data", new List<EffectPoolData> { pool });

            scene.SetActive(true);
            // The 3-second offset on a 2-second clip reads as time 2, the clip length, neither 3
            // nor 1.
            Assert.True(animation.isPlaying);
            Assert.Equal(2f, animation["Glow"].time);
            var block = new MaterialPropertyBlock();
            renderer.GetPropertyBlock(block);
            Assert.Equal(Color.yellow, block.GetColor("_TintColor"));

            // Seeding, drawing the three expected angles, then seeding again makes
            // RandomRotation's draws in the next frame repeat that sequence.
            UnityEngine.Random.InitState(5);
            var expected = Quaternion.Euler(UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360), UnityEngine.Random.Range(0, 360));
            UnityEngine.Random.InitState(5);
            UnityEngine.Engine.RunFrame();
            AssertRotation(expected, rock.transform.rotation);
            Assert.Equal(Color.magenta, image.color);
            // Only the renderer's own material gets queue 3000; the shared material keeps 2000.
            Assert.Equal(3000, renderer.material.renderQueue);
            Assert.Equal(2000, shared.renderQueue);

            renderer.material.renderQueue = 2500;
            tint.SetField("animatedColor", Color.yellow);
            trail.transform.position = new Vector3(0f, 4f, 0f);
            UnityEngine.Engine.RunFrame();
            Assert.Equal(3000, renderer.material.renderQueue);
            Assert.Equal(Color.yellow, image.color);
            // Point 0 follows the head at once while point 2 lags between 0 and 3.5 in y, settling
            // at (1, 4) three seconds later.
            Assert.Equal(new Vector3(0f, 4f, 0f), line.GetPosition(0));
            Assert.InRange(line.GetPosition(2).y, 0f, 3.5f);
            UnityEngine.Engine.Run(3f);
            Assert.Equal(1f, line.GetPosition(2).x, 2);
            Assert.Equal(4f, line.GetPosition(2).y, 2);

            PoolMember pop = SimplePool.SpawnType(EffectPoolType.TransformSparkle, Vector3.zero, Quaternion.identity);
            Assert.True(pop.GetComponent<Animation>().isPlaying);
            UnityEngine.Engine.Run(1.5f);
            Assert.False(pop.GetComponent<Animation>().isPlaying);
            // The next spawn is expected to reuse pop, since the check reads pop's clip, and to
            // play it again.
            pop.Despawn();
            SimplePool.SpawnType(EffectPoolType.TransformSparkle, Vector3.zero, Quaternion.identity);
            Assert.True(pop.GetComponent<Animation>().isPlaying);
        }
    }
}
