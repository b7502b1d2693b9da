// Part of the Unity stand-in: AudioListener, the ears of the scene (it keeps no state).
namespace UnityEngine
{
    public sealed class AudioListener : Behaviour
    {
    }
}
