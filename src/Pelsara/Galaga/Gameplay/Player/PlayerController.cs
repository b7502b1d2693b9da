using System.Collections.Generic;
using Pelsara.Galaga.Gameplay.Ship.Player;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Player
{
    /// <summary>
    /// The player's formation of ships, their shots, boosts and abilities.
    /// </summary>
    public class PlayerController : MonoBehaviour
    {
        public delegate void PlayerShipFormationChangeDelegate(List<PlayerShip> playerShips);

        public event PlayerShipFormationChangeDelegate OnPlayerShipFormationChangeEvent;

        [SerializeField]
        private List<PlayerShip> playerShips = new List<PlayerShip>();

        private BoostController boostController = new BoostController();
        private PlayerAbilityController playerAbilityController = new PlayerAbilityController();

        public List<PlayerShip> PlayerShips { get { return playerShips; } }
        public BoostController BoostController { get { return boostController; } }
        public PlayerAbilityController PlayerAbilityController { get { return playerAbilityController; } }

        public void IncreaseShotCount(int amount)
        {
            // TODO PlayerController.IncreaseShotCount: raise the number of shots fired at once.
            throw new System.NotImplementedException();
        }

        private void DispatchPlayerShipFormationChange()
        {
            if (OnPlayerShipFormationChangeEvent != null)
                OnPlayerShipFormationChangeEvent(playerShips);
        }
    }
}
