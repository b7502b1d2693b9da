// Part of the Unity stand-in: Collider, which only keeps whether it is enabled (there is no physics).
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField]
        private bool colliderEnabled = true;

        public bool enabled
        {
            get { return colliderEnabled; }
            set { colliderEnabled = value; }
        }
    }
}
