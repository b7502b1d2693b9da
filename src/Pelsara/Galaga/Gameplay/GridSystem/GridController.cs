/*
 * Chooses and sets up the grid for each stage. On Awake it turns the progression balance rows into
 * GridDifficultyConfig values, then collects every child Grid and hides them all. When a stage
 * starts, a GridStageConfig stage activates the grid named by the current sector's difficulty row;
 * any other stage type leaves no grid active. The reset-game transition also tears down the
 * current grid. A sector past the end of the progression or transformation table reuses that
 * table's last row.
 */
using System.Collections.Generic;
using System.Globalization;
using Pelsara.Framework.Audio;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Gameplay;
using Pelsara.Framework.Localization;
using Pelsara.Framework.Routines;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Extensions;
using Pelsara.Galaga.StateMachine;
using Pelsara.Galaga.StateMachine.Game;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.GridSystem
{
    public class GridController : MonoBehaviour
    {
        /// <summary>
        /// Filled by UpdateAvailableGrids, at the same indices as availableGrids.
        /// </summary>
        [SerializeField, HideInInspector] private string[] availableGridNames;
        [SerializeField, HideInInspector] private Grid[] availableGrids;
        [SerializeField] private GridProgressionBalance gridProgressionBalance;
        [SerializeField] private TransformationBalance transformationBalance;
        private Grid currentGrid;
        private Routine gridMovementRoutine;
        private ServiceReference<StageEventBusService> stageEventBusService;
        private ServiceReference<GameplayController> gameplayService;
        private ServiceReference<GameStateMachine> gameStateMachine;

        public string[] AvailableGridNames
        {
            get { return availableGridNames; }
        }

        public Grid CurrentGrid
        {
            get { return currentGrid; }
        }

        private void Awake()
        {
            ParseGridBalanceData();
            // Passing true keeps every grid inactive until SelectGrid turns one on.
            UpdateAvailableGrids(true);
        }

        /// <summary>
        /// One config per balance row, indexed by sector.
        /// </summary>
        private List<GridDifficultyConfig> gridProgression;
        private void ParseGridBalanceData()
        {
            gridProgression = new List<GridDifficultyConfig>(gridProgressionBalance.dataArray.Length);
            for (int i = 0; i < gridProgressionBalance.dataArray.Length; i++)
            {
                GridProgressionBalanceData balanceData = gridProgressionBalance.dataArray[i];
                GridDifficultyConfig config = new GridDifficultyConfig
                {
                    GridName = balanceData.Gridname,
                    Tier = balanceData.Tier,
                    IntervalBetweenAttacks = balanceData.IntervalBetweenAttacks,
                    MaxSimultaneosAttack = balanceData.Maxsimultaneosattack,
                    TransformersPerGrid = balanceData.Transformerspergrid,
                };
                config.SetShootPosition(balanceData.GridShootPosition);
                config.SetIntervalBetweenShooter(balanceData.MinMaxIntervalBetweenShooters);
                gridProgression.Add(config);
            }
        }

        private void Start()
        {
            stageEventBusService.Reference.OnStageStartEvent += OnStageStart;
            gameStateMachine.Reference.GetTransition<ResetGameTransition>().OnStartTransitionEvent += OnResetGameTransitionStart;
        }

        private void OnResetGameTransitionStart()
        {
            ResetGrid();
        }

        private void ResetGrid()
        {
            if (currentGrid != null)
            {
                currentGrid.Disable();
                currentGrid.gameObject.SetActive(false);
                currentGrid = null;
            }
        }

        private void OnDestroy()
        {
            this.stageEventBusService.CachedReference.OnStageStartEvent -= OnStageStart;
        }

        private void OnStageStart(StageConfig stageData)
        {
            // This is an exact type match, so a subclass of GridStageConfig would take the else
            // branch and get no grid.
            if (stageData.GetType() == typeof(GridStageConfig))
            {
                this.SelectGrid((GridStageConfig) stageData);
            }
            else
            {
                this.SelectGrid(null);
            }
        }

        /// <summary>
        /// Resetting first keeps at most one grid active. A null config just leaves none active.
        /// </summary>
        public void SelectGrid(GridStageConfig gridConfig)
        {
            ResetGrid();
            if (gridConfig != null)
            {
                GridDifficultyConfig gridProgressionBalanceData = GetGridProgressionBalanceData();
                if (string.IsNullOrEmpty(gridProgressionBalanceData.GridName))
                {
                    // This only logs. The lookup below then falls back to the first grid unless
                    // some grid's name matches.
                    Debug.LogError("Grid with empty name for stage ");
                }
                // The grid is chosen from the sector's difficulty row, not from gridConfig.
                currentGrid = GetGridByName(gridProgressionBalanceData.GridName);
                currentGrid.gameObject.SetActive(true);
                currentGrid.Initialize(gridConfig, gridProgressionBalanceData);
            }
        }

        /// <summary>
        /// Uses an ordinal name comparison. When nothing matches, it returns the first available
        /// grid.
        /// </summary>
        private Grid GetGridByName(string gridName)
        {
            for (int i = 0; i < availableGrids.Length; i++)
            {
                Grid grid = availableGrids[i];
                if (string.Equals(grid.name, gridName))
                {
                    return grid;
                }
            }

            Debug.LogError("Can't found grid with name " + gridName + " returning 0 instead");
            return availableGrids[0];
        }

        public void UpdateAvailableGrids(bool disableAll)
        {
            // The true argument includes inactive children, which matters because grids are kept
            // hidden.
            availableGrids = GetComponentsInChildren<Grid>(true);
            availableGridNames = new string[availableGrids.Length];
            for (int i = 0; i < availableGrids.Length; i++)
            {
                Grid grid = availableGrids[i];
                availableGridNames[i] = grid.name;
                // With false, only the two arrays are rebuilt and the active states stay as they
                // are.
                if (disableAll == false)
                {
                    continue;
                }

                grid.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Clamps the sector to the last row. Example: with 3 rows, sector 5 reads index 2.
        /// </summary>
        public GridDifficultyConfig GetGridProgressionBalanceData()
        {
            int sectorNumber = gameplayService.Reference.SectorController.Sector;
            if (sectorNumber > gridProgression.Count -1)
            {
                sectorNumber = gridProgression.Count - 1;
            }
            
            return gridProgression[sectorNumber];
        }

        /// <summary>
        /// Clamps the same way as GetGridProgressionBalanceData, but against the transformation
        /// table.
        /// </summary>
        public TransformationBalanceData GetTransformationBalanceData()
        {
            int sectorNumber = gameplayService.Reference.SectorController.Sector;
            if (sectorNumber > transformationBalance.dataArray.Length -1)
            {
                sectorNumber =  transformationBalance.dataArray.Length -1;
            }
            return transformationBalance.dataArray[sectorNumber];
        }
    }

    /// <summary>
    /// Per-sector grid tuning. Because it is a struct, callers get copies, but copies share the
    /// shootPosition array.
    /// </summary>
    public struct GridDifficultyConfig
    {
        public string GridName;
        public int Tier;
        public float IntervalBetweenAttacks;
        public int MaxSimultaneosAttack;
        public int TransformersPerGrid;

        private bool[] shootPosition;
        /// <summary>
        /// Example: "1, 0,1" gives true, false, true. Any entry that is not exactly "1" after
        /// Clean() becomes false.
        /// </summary>
        public void SetShootPosition(string gridShootPosition)
        {
            string[] shootsString = gridShootPosition.Split(',');
            shootPosition = new bool[shootsString.Length];
            for (int i = 0; i < shootsString.Length; i++)
            {
                string value = shootsString[i].Clean();
                shootPosition[i] = string.Equals(value, "1");
            }
        }

        private float minIntervalBetween;
        private float maxIntervalBetween;
        /// <summary>
        /// Example: "0.5,1.5" sets min 0.5 and max 1.5, parsed with a dot decimal in any locale. A
        /// count other than two falls back to 1 and 2, while a non-numeric part makes float.Parse
        /// throw.
        /// </summary>
        public void SetIntervalBetweenShooter(string minMaxIntervalBetweenShooters)
        {
            minMaxIntervalBetweenShooters = minMaxIntervalBetweenShooters.Clean();
            string[] split = minMaxIntervalBetweenShooters.Split(',');
            if (split.Length != 2)
            {
                Debug.LogWarning("something wrong with the data on SetIntervalBetweenShooter, using default ones instead ");
                minIntervalBetween = 1f;
                maxIntervalBetween = 2f;
                return;
            }
            minIntervalBetween = float.Parse(split[0], CultureInfo.InvariantCulture);
            maxIntervalBetween = float.Parse(split[1], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Draws a new random value between min and max on every call.
        /// </summary>
        public float GetIntervalBetweenShooters()
        {
            return Random.Range(minIntervalBetween, maxIntervalBetween);
        }

        /// <summary>
        /// The index must fall inside the parsed list, or the array access throws.
        /// </summary>
        public bool CanShootFromPosition(int index)
        {
            return shootPosition[index];
        }
    }
}
