// Part of the Unity stand-in: Gizmos, editor drawing aids that draw nothing outside the editor.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
