/*
 * Calls HitByHazard on every IHitByHazard component found on an entering collider's object and its
 * children. OnSpawn subscribes to the trigger volume and OnDespawn unsubscribes, so a pooled
 * hazard does not pile up handlers across reuses. Start takes the volume from this object when
 * none was assigned.
 */
using Pelsara.Framework.Gameplay;
using Pelsara.Galaga.Pooling;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Hazards
{
    public class Hazard : MonoBehaviour, IOnDespawn, IOnSpawn
    {
        [SerializeField] private TriggerVolume triggerVolume;

        public void Start()
        {
            if (triggerVolume == null)
            {
                triggerVolume = GetComponent<TriggerVolume>();
            }
        }

        public void OnSpawn()
        {
            triggerVolume.OnTriggerEnterEvent += OnTriggerEnterEvent;
        }

        private void OnTriggerEnterEvent(TriggerVolume volume, Collider collider)
        {
            // GetComponentsInChildren also searches the collider's own object.
            IHitByHazard[] hits = collider.GetComponentsInChildren<IHitByHazard>();
            foreach (IHitByHazard hit in hits)
            {
                hit.HitByHazard(this);
            }
        }

        public void OnDespawn()
        {
            triggerVolume.OnTriggerEnterEvent -= OnTriggerEnterEvent;
        }
    }
}
