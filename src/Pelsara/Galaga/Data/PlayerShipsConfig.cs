/*
 * Holds the serialized list of player ship configs and looks one up by its ship type.
 */
using System;
using Pelsara.Galaga.Gameplay.Ship.Player;
using UnityEngine;

namespace Pelsara.Galaga.Data
{
    [Serializable]
    public class PlayerShipsConfig
    {
        [SerializeField]
        private PlayerShipConfig[] playerShipConfigs;

        /// <summary>
        /// Null when no ship of that type is configured.
        /// </summary>
        public PlayerShipConfig GetPlayerShipConfig(PlayerShipType type)
        {
            for (int i = 0; i < playerShipConfigs.Length; i++)
            {
                // This is a linear scan, and the first entry of the type wins, so a duplicated
                // type hides its later entries.
                if (playerShipConfigs[i].PlayerShipType == type)
                    return playerShipConfigs[i];
            }
            return null;
        }
    }
}
