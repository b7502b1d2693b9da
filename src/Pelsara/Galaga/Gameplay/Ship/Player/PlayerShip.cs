using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.Visuals;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Ship.Player
{
    /// <summary>
    /// One ship of the player's formation.
    /// </summary>
    public class PlayerShip : MonoBehaviour
    {
        [SerializeField]
        private GameObject playerShipModel;

        [SerializeField]
        private RenderersController renderersController;

        [SerializeField]
        private PlayerShipConfig playerShipConfig;

        public GameObject PlayerShipModel { get { return playerShipModel; } }
        public RenderersController RenderersController { get { return renderersController; } }
        public PlayerShipConfig PlayerShipConfig { get { return playerShipConfig; } }
    }
}
