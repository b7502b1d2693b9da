using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Pickups
{
    /// <summary>
    /// How a pickup moves on the field: by default it falls at a steady speed.
    /// </summary>
    public class PickUpMovement
    {
        private const float FALL_SPEED = 10f;

        protected PickUp pickUp;

        public PickUpMovement(PickUp pickUp)
        {
            this.pickUp = pickUp;
        }

        public virtual void Move(float deltaTime)
        {
            pickUp.transform.position += Vector3.up * (-FALL_SPEED * deltaTime);
        }
    }
}
