// Part of the Unity stand-in: the zero-argument callback type that UnityEvent listeners use.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
