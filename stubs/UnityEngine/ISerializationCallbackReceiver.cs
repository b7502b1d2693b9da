// Part of the Unity stand-in: the hooks around serialization (Instantiate's copy calls them).
namespace UnityEngine
{
    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();

        void OnAfterDeserialize();
    }
}
