using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Ship.Player;
using UnityEngine;

namespace Pelsara.Galaga.UI.Shop
{
    /// <summary>
    /// Shop entry for a ship, which can be selected once bought.
    /// </summary>
    public class ShipItemUI : ShopItemUI
    {
        [SerializeField]
        private PlayerShipType playerShipType;

        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;

        public void SelectShip()
        {
            playerSaveDataService.Reference.PlayerSaveData.SelectedPlayerShipType = playerShipType;
            playerSaveDataService.Reference.Save();
        }
    }
}
