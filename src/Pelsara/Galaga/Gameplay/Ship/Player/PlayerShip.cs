using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.Hazards;
using Pelsara.Galaga.Gameplay.Player;
using Pelsara.Galaga.Gameplay.Visuals;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship.Player
{
    /// <summary>
    /// One ship of the player's formation, of the ship type the player selected.
    /// </summary>
    public class PlayerShip : MonoBehaviour, IHitByHazard
    {
        [SerializeField]
        private GameObject playerShipModel;

        [SerializeField]
        private RenderersController renderersController;

        private ServiceReference<GameDataController> gameDataController;

        public GameObject PlayerShipModel { get { return playerShipModel; } }
        public RenderersController RenderersController { get { return renderersController; } }
        public PlayerShipConfig PlayerShipConfig { get { return gameDataController.Reference.GameData.SelectedPlayerShip; } }

        /// <summary>
        /// A hazard or an enemy hit the ship: the formation loses it.
        /// </summary>
        public void HitByHazard(Hazard hazard)
        {
            GetComponentInParent<PlayerController>().LoseShip(this);
        }
    }
}
