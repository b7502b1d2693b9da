using Pelsara.Galaga.Gameplay.Ship.Player;

namespace Pelsara.Galaga.Gameplay.Player
{
    /// <summary>
    /// Keeps the boosts the player has picked up.
    /// </summary>
    public class BoostController
    {
        public void Add(FireRateBoost boost)
        {
            // TODO BoostController.Add: apply the fire rate boost to the player.
            throw new System.NotImplementedException();
        }
    }
}
