/*
 * Player save data contract: Load, Save, SetPlayerData and ResetPlayerData act on PlayerSaveData,
 * and Status reports its state. Two events mark loading and the creation of new data, the second
 * through a VoidDelegate declared here.
 */
using System;

namespace Pelsara.Galaga.Gameplay.PlayerData
{
    public delegate void VoidDelegate();

    public interface IPlayerSaveDataService
    {
        event Action OnPlayerDataLoaded;

        event VoidDelegate OnNewPlayerDataCreatedEvent;

        PlayerSaveDataStatus Status { get; }

        void Load();

        void Save();

        PlayerSaveData PlayerSaveData { get; }

        void SetPlayerData(PlayerSaveData targetPlayerSaveData);

        void ResetPlayerData();
    }
}
