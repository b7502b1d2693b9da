/*
 * Checks AudioService playback, ending and stopping, and AudioLibrary lookup falling back to a
 * parent library.
 */
using System.Collections.Generic;
using Pelsara.Framework.Audio;
using UnityEngine;
using Xunit;

namespace Tests.Framework
{
    [Collection("Engine")]
    public class AudioTests
    {
        private static AudioContext Context(string name, float seconds, AudioOption options)
        {
            // Clip length is seconds × 1000 samples at 1000 Hz, so 0.5 makes a half-second clip.
            return new AudioContext { Clip = AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false), Options = options };
        }

        private static AudioClipGroup Group(string name, params AudioContext[] contexts)
        {
            // Group sets the private name and contexts fields by reflection; with no contexts it
            // makes an empty group.
            return new AudioClipGroup().SetField("name", name).SetField("contexts", new List<AudioContext>(contexts));
        }

        [Fact]
        public void AudioServicePlaysContextsAndStopAllKeepsPersistentOnes()
        {
            Engine.Reset();
            var service = new GameObject("Audio").AddComponent<AudioService>();
            AudioContext music = Context("music", 10f, AudioOption.Looping | AudioOption.Persistent);
            AudioContext shot = Context("shot", 0.5f, AudioOption.Sound_2D);
            AudioContext hit = Context("hit", 0.5f, AudioOption.Sound_2D);

            service.PlaySound(music);
            // The shot, started with 0.5 as its second argument, still plays at 0.9 seconds and
            // has ended by 1.1.
            AudioPlayer shotPlayer = service.PlaySound(shot, 0.5);
            Engine.Run(0.9f);
            Assert.True(service.IsPlaying(shot));
            Engine.Run(0.2f);
            Assert.False(service.IsPlaying(shot));

            // The ended shot's source plays the hit now; stopping the shot's player leaves it alone.
            service.PlaySound(hit);
            shotPlayer.Stop();
            Assert.True(service.IsPlaying(hit));

            // StopAllSounds(false) spares the Persistent music; StopAllSounds(true) stops it too.
            service.StopAllSounds(false);
            Assert.False(service.IsPlaying(hit));
            Assert.True(service.IsPlaying(music));
            service.StopAllSounds(true);
            Assert.False(service.IsPlaying(music));
        }

        [Fact]
        public void AudioLibraryFallsBackToItsParentPastEmptyGroups()
        {
            AudioClipGroup filled = Group("boom", new AudioContext());
            AudioLibrary parent = ScriptableObject.CreateInstance<AudioLibrary>().SetField("groups", new List<AudioClipGroup> { filled });
            AudioLibrary library = ScriptableObject.CreateInstance<AudioLibrary>()
                .SetField("groups", new List<AudioClipGroup> { Group("boom") })
                .SetField("parentLibrary", parent);

            // The library's own boom group is empty, so lookup goes past it to the parent's first
            // context; an unknown name gives null.
            Assert.Same(filled.Contexts[0], library.GetAudioClip("boom"));
            Assert.Null(library.GetAudioClip("missing"));
        }
    }
}
