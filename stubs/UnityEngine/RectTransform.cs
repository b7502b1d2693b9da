// Part of the Unity stand-in: RectTransform, the Transform of UI objects (AddComponent<RectTransform>() swaps it in).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }
    }
}
