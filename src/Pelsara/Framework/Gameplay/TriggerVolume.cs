using UnityEngine;

namespace Pelsara.Framework.Gameplay
{
    public delegate void TriggerVolumeDelegate(TriggerVolume volume, Collider collider);

    /// <summary>
    /// Passes on the trigger collisions of its collider as OnTriggerEnterEvent.
    /// </summary>
    public class TriggerVolume : MonoBehaviour
    {
        public event TriggerVolumeDelegate OnTriggerEnterEvent;

        private void OnTriggerEnter(Collider collider)
        {
            if (OnTriggerEnterEvent != null)
            {
                OnTriggerEnterEvent(this, collider);
            }
        }
    }
}
