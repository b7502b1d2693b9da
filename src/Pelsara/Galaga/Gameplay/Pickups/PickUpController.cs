using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// Spawns pickups on the field and tells listeners when one is picked up.
    /// </summary>
    public class PickUpController : MonoBehaviour
    {
        public event Action<PickUp> OnPickUpPickedUpEvent;

        /// <summary>
        /// One prefab for each pickup type that has a pickup class.
        /// </summary>
        [SerializeField]
        private PickUp[] pickUpPrefabs;

        private List<PickUp> pickUps = new List<PickUp>();


        /// <summary>
        /// A pickup of the type at the position; null when the type has no prefab.
        /// </summary>
        public PickUp SpawnPickUp(PickUpType type, Vector3 position)
        {
            foreach (PickUp prefab in pickUpPrefabs)
            {
                if (prefab.Type != type)
                    continue;

                PickUp pickUp = Instantiate(prefab);
                pickUp.transform.position = position;
                pickUps.Add(pickUp);
                return pickUp;
            }
            return null;
        }

        public void RegisterPickedUp(PickUp pickUp)
        {
            DispatchPickUpPickedUp(pickUp);
        }

        public void Unregister(PickUp pickUp)
        {
            pickUps.Remove(pickUp);
        }

        public void RemoveAll()
        {
            foreach (PickUp pickUp in pickUps.ToArray())
                pickUp.Remove();
        }

        private void DispatchPickUpPickedUp(PickUp pickUp)
        {
            if (OnPickUpPickedUpEvent != null)
                OnPickUpPickedUpEvent(pickUp);
        }
    }
}
