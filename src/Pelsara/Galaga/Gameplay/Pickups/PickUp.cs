using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Ship;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.UI.InGame;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// Base for the pickups enemies drop: it moves, expires after its lifetime and, when the player
    /// reaches it, is picked up.
    /// </summary>
    public class PickUp : MonoBehaviour, IHitByPlayerShip
    {
        [SerializeField]
        private PickUpType type;

        [SerializeField]
        protected Color pickupTextColor = Color.white;

        protected ServiceReference<GameplayController> gameplayController;
        protected ServiceReference<MessageDisplayService> messageDisplayService;

        private PickUpMovement movement;
        private float lifeTime;
        private bool pickedUp;

        public PickUpType Type { get { return type; } }

        /// <summary>
        /// Seconds the pickup stays on the field before it expires.
        /// </summary>
        protected virtual float MaxLifeTime
        {
            get { return 5f; }
        }

        /// <summary>
        /// By default a pickup falls toward the player.
        /// </summary>
        protected virtual PickUpMovement GetNewMovementBehaviour()
        {
            return new PickUpMovement(this);
        }

        /// <summary>
        /// Reports the pickup to the PickUpController and removes it from the field.
        /// </summary>
        protected virtual void PickedUp()
        {
            gameplayController.Reference.PickUpController.RegisterPickedUp(this);
            Remove();
        }

        protected virtual void Update()
        {
            if (movement == null)
                movement = GetNewMovementBehaviour();
            movement.Move(Time.deltaTime);

            lifeTime += Time.deltaTime;
            if (lifeTime >= MaxLifeTime)
                Remove();
        }

        /// <summary>
        /// The player reached the pickup; it is picked up once.
        /// </summary>
        public void HitByPlayerShip(PlayerShip playerShip)
        {
            if (pickedUp)
                return;

            pickedUp = true;
            PickedUp();
        }

        /// <summary>
        /// Takes the pickup off the field without picking it up.
        /// </summary>
        public void Remove()
        {
            gameplayController.Reference.PickUpController.Unregister(this);
            Destroy(gameObject);
        }
    }
}
