// Part of the Unity stand-in: the enums the code names (with Unity's values).
namespace UnityEngine
{
    /// <summary>
    /// The keys the game checks.
    /// </summary>
    public enum KeyCode
    {
        Escape = 27,
        Space = 32,
        K = 107,
        L = 108,
        RightArrow = 275,
        LeftArrow = 276
    }

    public enum RuntimePlatform
    {
        Android = 11,
        LinuxPlayer = 13
    }

    public enum AnimatorControllerParameterType
    {
        Float = 1
    }
}
