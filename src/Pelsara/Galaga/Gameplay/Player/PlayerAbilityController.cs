namespace Pelsara.Galaga.Gameplay.Player
{
    /// <summary>
    /// Charges and activates the abilities of the player's ship.
    /// </summary>
    public class PlayerAbilityController
    {
        public void AddPickup()
        {
            // TODO PlayerAbilityController.AddPickup: count an ability pickup toward the ship's abilities.
            throw new System.NotImplementedException();
        }
    }
}
