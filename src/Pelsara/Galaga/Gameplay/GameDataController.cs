using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.PlayerData;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// Gives access to the game data derived from the player's choices, such as the selected ship.
    /// </summary>
    public class GameDataController
    {
        private ServiceReference<ConfigService> configService;
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;
        private GameData gameData;

        public GameData GameData
        {
            get
            {
                if (gameData == null)
                {
                    gameData = new GameData(configService.Reference, playerSaveDataService.Reference);
                }
                return gameData;
            }
        }
    }
}
