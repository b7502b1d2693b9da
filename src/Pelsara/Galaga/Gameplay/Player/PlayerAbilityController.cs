namespace Pelsara.Galaga.Gameplay.Player
{
    /// <summary>
    /// Charges and activates the abilities of the player's ship.
    /// </summary>
    public class PlayerAbilityController
    {
        private int pickupCount;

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
