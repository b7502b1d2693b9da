// Part of the Unity stand-in: AudioMixerGroup, the mixer channel an AudioSource is routed to.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        private AudioMixerGroup()
        {
        }
    }
}
