/*
 * Load takes one of two paths: it reads and parses the existing file, or it builds fresh data and
 * saves it at once. Both paths end by raising OnPlayerDataLoaded, and Status tells listeners which
 * path ran; the fresh path raises OnNewPlayerDataCreatedEvent first. ResetPlayerData reuses the
 * fresh path and overwrites the file, while SetPlayerData swaps the data in memory only.
 */
using System;
using System.IO;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Metagame.Maples;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.PlayerData
{
    /// <summary>
    /// Keeps the player's save data as readable JSON in PlayerSaveData.json under
    /// Application.persistentDataPath. Load reads it, or creates new data when there is no file yet.
    /// </summary>
    public class PlayerSaveDataService : IPlayerSaveDataService
    {
        public const string FILE_NAME = "PlayerSaveData.json";

        private PlayerSaveData playerSaveData;
        private PlayerSaveDataStatus status;

        public event Action OnPlayerDataLoaded;

        public event VoidDelegate OnNewPlayerDataCreatedEvent;

        public PlayerSaveDataStatus Status { get { return status; } }

        public PlayerSaveData PlayerSaveData { get { return playerSaveData; } }

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, FILE_NAME); }
        }

        public void Load()
        {
            if (File.Exists(FilePath))
            {
                // If reading or parsing throws, nothing below runs, so the data and status stay as
                // they were and no event is raised.
                playerSaveData = (PlayerSaveData)ConfigLoader.FromJson(typeof(PlayerSaveData), File.ReadAllText(FilePath));
                // A file whose JSON leaves the maple data null gets a fresh one, so after Load the
                // maple data is never null.
                if (playerSaveData.MapleSectorData == null)
                {
                    playerSaveData.MapleSectorData = new MapleSectorData();
                }
                status = PlayerSaveDataStatus.Loaded;
                DispatchPlayerDataLoaded();
            }
            else
            {
                CreateNewPlayerData();
                DispatchPlayerDataLoaded();
            }
        }

        public void Save()
        {
            // Writes the whole object and replaces any existing file.
            File.WriteAllText(FilePath, ConfigLoader.ToJson(playerSaveData));
        }

        /// <summary>
        /// Listeners of OnPlayerDataLoaded re-read the replaced data.
        /// </summary>
        public void SetPlayerData(PlayerSaveData targetPlayerSaveData)
        {
            // Nothing is written to disk here and a null maple data is kept as it is; the change
            // survives a restart only if Save is called afterwards.
            playerSaveData = targetPlayerSaveData;
            status = PlayerSaveDataStatus.Loaded;
            DispatchPlayerDataLoaded();
        }

        public void ResetPlayerData()
        {
            CreateNewPlayerData();
            DispatchPlayerDataLoaded();
        }

        private void CreateNewPlayerData()
        {
            playerSaveData = new PlayerSaveData();
            playerSaveData.MapleSectorData = new MapleSectorData();
            status = PlayerSaveDataStatus.NewlyCreated;
            // Saving before the events means the file already exists when listeners run, and the
            // next Load takes the file path.
            Save();
            DispatchNewPlayerDataCreated();
        }

        private void DispatchPlayerDataLoaded()
        {
            if (OnPlayerDataLoaded != null)
                OnPlayerDataLoaded();
        }

        private void DispatchNewPlayerDataCreated()
        {
            if (OnNewPlayerDataCreatedEvent != null)
                OnNewPlayerDataCreatedEvent();
        }
    }
}
