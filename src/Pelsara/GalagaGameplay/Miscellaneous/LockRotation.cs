/*
 * In LateUpdate each frame, it resets the world rotation to the fixed Euler angles in direction,
 * given in degrees.
 */
using UnityEngine;

namespace Pelsara.GalagaGameplay.Miscellaneous
{
    public class LockRotation : MonoBehaviour
    {
        [SerializeField] private Vector3 direction = Vector3.up;
        
        private void LateUpdate()
        {
            transform.rotation = Quaternion.Euler(direction);
        }
    }
}
