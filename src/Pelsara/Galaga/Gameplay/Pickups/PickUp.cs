using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.UI.InGame;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// Base for the pickups enemies drop: it moves, expires after its lifetime and, when the player
    /// reaches it, is picked up.
    /// </summary>
    public class PickUp : MonoBehaviour
    {
        [SerializeField]
        private PickUpType type;

        [SerializeField]
        protected Color pickupTextColor = Color.white;

        protected ServiceReference<GameplayController> gameplayController;
        protected ServiceReference<MessageDisplayService> messageDisplayService;

        public PickUpType Type { get { return type; } }

        /// <summary>
        /// Seconds the pickup stays on the field before it expires.
        /// </summary>
        protected virtual float MaxLifeTime
        {
            get
            {
                // TODO PickUp.MaxLifeTime: the default lifetime of a pickup.
                return 0f;
            }
        }

        protected virtual PickUpMovement GetNewMovementBehaviour()
        {
            // TODO PickUp.GetNewMovementBehaviour: the default movement of a pickup.
            throw new System.NotImplementedException();
        }

        protected virtual void PickedUp()
        {
            // TODO PickUp.PickedUp: report the pickup to the PickUpController and remove it from the field.
            throw new System.NotImplementedException();
        }

        protected virtual void Update()
        {
            // TODO PickUp.Update: move the pickup and expire it after MaxLifeTime.
            throw new System.NotImplementedException();
        }
    }
}
