namespace Pelsara.Galaga.Gameplay.Player
{
    /// <summary>
    /// Charges and activates the abilities of the player's ship.
    /// </summary>
    public class PlayerAbilityController
    {
        private int pickupCount;

        /// <summary>
        /// Ability pickups collected in the run, which charge the ship's ability slots.
        /// </summary>
        public int PickupCount { get { return pickupCount; } }

        public void AddPickup()
        {
            pickupCount++;
        }

        public void Clear()
        {
            pickupCount = 0;
        }
    }
}
