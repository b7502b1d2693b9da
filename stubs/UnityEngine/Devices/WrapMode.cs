// Part of the Unity stand-in: how a legacy animation state behaves at the end of its clip.
namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1
    }
}
