/*
 * Tracks which enemy ship sits in which grid slot during a grid stage. AttachEnemyToSlot picks a
 * slot. It prefers a free slot of the ship's type, then any free slot, and otherwise evicts a
 * placed ship by making it attack. It records the pair in enemiesUsingGrid and listens for the
 * ship's destruction so the slot is freed when the ship dies. Initialize must run before ships
 * attach, because eviction goes through the AttackController it creates. Disable stops that
 * controller and empties every slot.
 */
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Routines;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.GridSystem
{
    /// <summary>
    /// Unity adds an Animation component next to this one when the component is attached.
    /// </summary>
    [RequireComponent(typeof(Animation))]
    public class Grid : MonoBehaviour
    {
        [SerializeField] private Vector2 gridSize;
        [SerializeField] private Transform gridSlotPrefab;
        [SerializeField, Multiline(6)] private string gridPattern = string.Empty;
        [SerializeField, Multiline(6)] private string gridOrder = string.Empty;
        [SerializeField] private int gridX;
        [SerializeField] private int gridY;
        /// <summary>
        /// Set up outside the inspector. Every loop over it skips null entries.
        /// </summary>
        [SerializeField, HideInInspector] private GridSlot[] slots;
        private GridDifficultyConfig currentGridDifficulty;
        private AttackController attackController;
        private GridStageConfig gridStageConfig;
        /// <summary>
        /// The reverse of each slot's CurrentShip. MakeRoomForEnemy picks the ship to evict from
        /// here.
        /// </summary>
        private Dictionary<EnemyShip, GridSlot> enemiesUsingGrid = new Dictionary<EnemyShip, GridSlot>();

        public GridSlot[] Slots
        {
            get { return slots; }
        }

        /// <summary>
        /// Dictionary.Add throws if the same ship is attached again before it has been removed.
        /// </summary>
        public GridSlot AttachEnemyToSlot(EnemyShip enemyShip)
        {
            GridSlot targetSlot = GetSlot(enemyShip);
            targetSlot.AssignShip(enemyShip);
            enemiesUsingGrid.Add(enemyShip, targetSlot);
            // This handler is removed again in RemoveEnemyFromSlot or ClearGrid.
            enemyShip.OnShipDestroyedEvent += OnShipDestroyed;
            return targetSlot;
        }

        private GridSlot GetSlot(EnemyShip targetEnemyShip)
        {
            return GetSlot(targetEnemyShip, (int) targetEnemyShip.Type, false);
        }

        /// <summary>
        /// Tries a free slot of the ship's own type first. If none is free, it retries accepting
        /// any free slot, counting the type down to 0, and only then evicts a ship of the same
        /// type, or any ship when none shares it. Example: type 2 checks for an exact match, then
        /// any free slot, then evicts.
        /// </summary>
        private GridSlot GetSlot(EnemyShip targetEnemyShip, int targetGridTypeInt, bool acceptDifferent)
        {
            for (int i = 0; i < slots.Length; i++)
            {
                GridSlot slot = slots[i];
                if (slot == null)
                {
                    continue;
                }

                if (slot.IsFree() == false)
                {
                    continue;
                }

                if (acceptDifferent == false && slot.EnemiesType != (int) targetEnemyShip.Type)
                {
                    continue;
                }

                return slot;
            }

            if (targetGridTypeInt > 0)
            {
                targetGridTypeInt--;
                return GetSlot(targetEnemyShip, targetGridTypeInt, true);
            }

            // Reached only when no slot of any type is free.
            return MakeRoomForEnemy(targetEnemyShip.Type);
        }

        /// <summary>
        /// Unsubscribing here matters: if the ship were destroyed after leaving the dictionary,
        /// OnShipDestroyed's indexer lookup would throw KeyNotFoundException.
        /// </summary>
        public void RemoveEnemyFromSlot(GridSlot targetSlot)
        {
            EnemyShip enemyFromGrid = targetSlot.CurrentShip;
            if (enemyFromGrid != null)
            {
                enemyFromGrid.OnShipDestroyedEvent -= OnShipDestroyed;
                enemiesUsingGrid.Remove(enemyFromGrid);
            }

            targetSlot.Clear();
        }

        private GridSlot MakeRoomForEnemy(Enemy.Type type)
        {
            GridSlot existingSlot = GetSlotUsedByType(type);
            // With no ship of the same type in the grid, the first attached ship makes room.
            if (existingSlot == null)
                existingSlot = enemiesUsingGrid.Values.First();
            // Slots taken from enemiesUsingGrid are normally occupied, so this branch normally
            // runs.
            if (existingSlot.IsFree() == false)
            {
                // The attack is ordered before removal, while CurrentShip can still be read from
                // the slot.
                attackController.MakeEnemyAttack(existingSlot.CurrentShip);
                RemoveEnemyFromSlot(existingSlot);
            }

            return existingSlot;
        }

        /// <summary>
        /// Returns the first match in dictionary enumeration order, or null when no placed ship has
        /// this type.
        /// </summary>
        private GridSlot GetSlotUsedByType(Enemy.Type type)
        {
            foreach (KeyValuePair<EnemyShip, GridSlot> keyValue in enemiesUsingGrid)
            {
                if (keyValue.Key.Type == type)
                {
                    return keyValue.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// The remove cause is ignored; every destruction frees the slot in the same way.
        /// </summary>
        private void OnShipDestroyed(EnemyShip enemyShip, Enemy.RemoveCause removeCause)
        {
            GridSlot slot = enemiesUsingGrid[enemyShip];
            RemoveEnemyFromSlot(slot);
        }

        public void Initialize(GridStageConfig targetGridStageConfig, GridDifficultyConfig gridProgressionBalanceData)
        {
            // Clearing first drops the handlers held on ships from the previous setup.
            ClearGrid();
            currentGridDifficulty = gridProgressionBalanceData;
            gridStageConfig = targetGridStageConfig;
            enemiesUsingGrid.Clear();
            // Each call builds a new AttackController with the new configs.
            attackController = new AttackController(this, currentGridDifficulty, gridStageConfig);
        }

        public void Disable()
        {
            if (attackController != null)
            {
                attackController.Stop();
            }
            attackController = null;
            ClearGrid();
        }

        /// <summary>
        /// Only the slots are reset here; enemiesUsingGrid is left as it is.
        /// </summary>
        private void ClearGrid()
        {
            for (int i = 0; i < slots.Length; i++)
            {
                GridSlot slot = slots[i];
                if (slot == null)
                {
                    continue;
                }

                if (slot.CurrentShip != null)
                {
                    slot.CurrentShip.OnShipDestroyedEvent -= OnShipDestroyed;
                }

                slot.Clear();
            }
        }
    }
}
