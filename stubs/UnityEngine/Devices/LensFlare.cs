// Part of the Unity stand-in: LensFlare, which keeps its brightness.
namespace UnityEngine
{
    public sealed class LensFlare : Behaviour
    {
        [SerializeField]
        private float flareBrightness = 1f;

        public float brightness
        {
            get { return flareBrightness; }
            set { flareBrightness = value; }
        }
    }
}
