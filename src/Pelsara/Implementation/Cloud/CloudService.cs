// Stand-in for the cloud save service: prints what it would save.
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.PlayerData;
using UnityEngine;

namespace Pelsara.Implementation.Cloud
{
    public class CloudService
    {
        /// <summary>
        /// Supplies the player's current save data to SaveGame.
        /// </summary>
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService;

        /// <summary>
        /// Only logs the coin, credit and warp capsule amounts of the current save data; nothing is
        /// stored.
        /// </summary>
        public void SaveGame()
        {
            PlayerSaveData saveData = playerSaveDataService.Reference.PlayerSaveData;
            Debug.Log(string.Format("Cloud: would save the player data (coins {0}, credits {1}, warp capsules {2})",
                saveData.Coins.Amount, saveData.Credits.Amount, saveData.WarpCapsules.Amount));
        }
    }
}
