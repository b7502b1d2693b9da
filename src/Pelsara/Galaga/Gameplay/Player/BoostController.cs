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

        /// <summary>
        /// The product of the fire rate boosts picked up: two boosts of 1.5 give 2.25.
        /// </summary>
        public float FireRateMultiplier
        {
            get
            {
                float multiplier = 1f;
                foreach (FireRateBoost boost in fireRateBoosts)
                    multiplier *= boost.FireRateMultiplier;
                return multiplier;
            }
        }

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
