using System;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// Spawns pickups from destroyed enemies and tells listeners when one is picked up.
    /// </summary>
    public class PickUpController : MonoBehaviour
    {
        public event Action<PickUp> OnPickUpPickedUpEvent;

        private void DispatchPickUpPickedUp(PickUp pickUp)
        {
            if (OnPickUpPickedUpEvent != null)
                OnPickUpPickedUpEvent(pickUp);
        }
    }
}
