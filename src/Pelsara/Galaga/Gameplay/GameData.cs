using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.PlayerData;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// The game data of the player's choices, read from the save data and the config each time.
    /// </summary>
    public class GameData
    {
        private readonly ConfigService configService;
        private readonly IPlayerSaveDataService playerSaveDataService;

        public GameData(ConfigService configService, IPlayerSaveDataService playerSaveDataService)
        {
            this.configService = configService;
            this.playerSaveDataService = playerSaveDataService;
        }

        public PlayerShipConfig SelectedPlayerShip
        {
            get
            {
                return configService.Config.PlayerShipsConfig.GetPlayerShipConfig(playerSaveDataService.PlayerSaveData.SelectedPlayerShipType);
            }
        }
    }
}
