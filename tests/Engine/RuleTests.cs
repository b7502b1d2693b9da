/*
 * Checks how AudioContext options shape what AudioService plays, and that PseudoRandomizer keeps
 * each value out of its window.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Audio;
using Pelsara.Galaga;
using UnityEngine;
using Xunit;

namespace Tests.EngineParts
{
    [Collection("Engine")]
    public class RuleTests
    {
        [Fact]
        public void AudioContextOptionsDecideHowItPlays()
        {
            TestScene.Reset();
            var service = new GameObject("Audio").AddComponent<AudioService>();
            var ship = new GameObject("Ship");
            var context = new AudioContext
            {
                Clip = AudioClip.Create("Thrust", 3000, 1, 1000, false),
                Options = AudioOption.Looping | AudioOption.Tracking | AudioOption.SingleInstance
            };

            // HasOption is true when any flag of the mask is set: Looping matches here, while
            // Sound_2D alone does not.
            Assert.True(context.HasOption(AudioOption.Looping | AudioOption.Sound_2D));
            Assert.False(context.HasOption(AudioOption.Sound_2D));
            AudioPlayer player = service.PlaySound(ship, context);
            // SingleInstance makes a second request for the same object and context return the
            // first player.
            Assert.Same(player, service.PlaySound(ship, context));

            ship.transform.position = new Vector3(4f, 5f, 0f);
            // Tracking moves the source to the ship, and without Sound_2D the spatial blend is
            // fully 3D at 1.
            UnityEngine.Engine.Run(4f);
            AudioSource source = service.GetComponentsInChildren<AudioSource>()[0];
            Assert.True(source.isPlaying && source.loop);
            Assert.Equal(1f, source.spatialBlend);
            Assert.Equal(ship.transform.position, source.transform.position);
        }

        [Fact]
        public void PseudoRandomizerHoldsBackEachValueForItsWindow()
        {
            // Three values with a window of three is rejected; with four values and a window of
            // two, any three draws in a row differ and all four values appear over 200 draws.
            Assert.Throws<ArgumentException>(() => new PseudoRandomizer(3, 3));

            var randomizer = new PseudoRandomizer(4, 2);
            var drawn = new List<int>();
            for (int i = 0; i < 200; i++)
            {
                drawn.Add(randomizer.GetRandomValue());
            }

            for (int i = 2; i < drawn.Count; i++)
            {
                Assert.True(drawn[i] != drawn[i - 1] && drawn[i] != drawn[i - 2] && drawn[i - 1] != drawn[i - 2]);
            }
            Assert.Equal(4, new HashSet<int>(drawn).Count);
        }
    }
}
