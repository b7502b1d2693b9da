/*
 * Gives the object a random orientation once, at start.
 */
using UnityEngine;

namespace Pelsara.GalagaGameplay.Miscellaneous
{
    public class RandomRotation : MonoBehaviour
    {
        private void Start()
        {
            // These are the integer overloads, so each angle is a whole degree from 0 to 359.
            Vector3 eulerAngles = new Vector3(Random.Range(0, 360), Random.Range(0, 360), Random.Range(0, 360));
            transform.rotation = Quaternion.Euler(eulerAngles);
        }
    }
}
