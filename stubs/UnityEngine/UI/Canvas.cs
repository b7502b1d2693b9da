// Part of the Unity stand-in: Canvas, the root component of a UI tree.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
    }
}
