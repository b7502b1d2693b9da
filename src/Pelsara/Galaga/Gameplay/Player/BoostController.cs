using System.Collections.Generic;
using Pelsara.Galaga.Gameplay.Ship.Player;

namespace Pelsara.Galaga.Gameplay.Player
{
    /// <summary>
    /// Keeps the boosts the player has picked up in the run.
    /// </summary>
    public class BoostController
    {
        private List<FireRateBoost> fireRateBoosts = new List<FireRateBoost>();

        public void Add(FireRateBoost boost)
        {
            fireRateBoosts.Add(boost);
        }

        public void Clear()
        {
            fireRateBoosts.Clear();
        }
    }
}
