using System;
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

        /// <summary>
        /// Raised when the last ship of the formation is lost.
        /// </summary>
        public event Action OnPlayerDestroyedEvent;

        private const int MAX_FORMATION_SIZE = 2;

        [SerializeField]
        private List<PlayerShip> playerShips = new List<PlayerShip>();

        [SerializeField]
        private int maxShotCount = 3;

        /// <summary>
        /// The side of the captured ship freed next to the first one.
        /// </summary>
        [SerializeField]
        private Vector3 twinShipOffset = new Vector3(4f, 0f, 0f);

        private BoostController boostController = new BoostController();
        private PlayerAbilityController playerAbilityController = new PlayerAbilityController();
        private PlayerShip mainShip;
        private int shotCount = 1;

        public List<PlayerShip> PlayerShips { get { return playerShips; } }
        public BoostController BoostController { get { return boostController; } }
        public PlayerAbilityController PlayerAbilityController { get { return playerAbilityController; } }

        private void Awake()
        {
            mainShip = playerShips[0];
        }

        public void IncreaseShotCount(int amount)
        {
            shotCount = Mathf.Min(shotCount + amount, maxShotCount);
        }

        /// <summary>
        /// A new run: one ship, one shot, no boost, no ability charge.
        /// </summary>
        public void ResetFormation()
        {
            foreach (PlayerShip playerShip in playerShips)
            {
                if (playerShip != mainShip)
                    Destroy(playerShip.gameObject);
            }
            playerShips.Clear();
            playerShips.Add(mainShip);
            mainShip.gameObject.SetActive(true);
            shotCount = 1;
            boostController.Clear();
            playerAbilityController.Clear();
            DispatchPlayerShipFormationChange();
        }

        /// <summary>
        /// A captured ship is freed and joins the formation, up to two ships.
        /// </summary>
        public void RescueShip()
        {
            if (playerShips.Count == 0 || playerShips.Count >= MAX_FORMATION_SIZE)
                return;

            PlayerShip twinShip = Instantiate(playerShips[0]);
            twinShip.transform.SetParent(transform, false);
            twinShip.transform.localPosition = playerShips[0].transform.localPosition + twinShipOffset;
            playerShips.Add(twinShip);
            DispatchPlayerShipFormationChange();
        }

        /// <summary>
        /// The ship is lost; losing the last one destroys the player.
        /// </summary>
        public void LoseShip(PlayerShip playerShip)
        {
            if (!playerShips.Remove(playerShip))
                return;

            if (playerShip == mainShip)
                playerShip.gameObject.SetActive(false);
            else
                Destroy(playerShip.gameObject);

            DispatchPlayerShipFormationChange();
            if (playerShips.Count == 0)
                DispatchPlayerDestroyed();
        }

        private void DispatchPlayerShipFormationChange()
        {
            if (OnPlayerShipFormationChangeEvent != null)
                OnPlayerShipFormationChangeEvent(playerShips);
        }

        private void DispatchPlayerDestroyed()
        {
            if (OnPlayerDestroyedEvent != null)
                OnPlayerDestroyedEvent();
        }
    }
}
