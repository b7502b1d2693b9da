// Part of the Unity stand-in: MonoBehaviour, the base of scripts; the frame loop finds their messages (Update...) by reflection.
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
    }
}
