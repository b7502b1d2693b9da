using System;
using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Galaga.Gameplay.Player;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Gameplay.Stage;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// Holds the run's field components and runs the sector's stage, boss and hyperspace events,
    /// calling back when each one is completed.
    /// </summary>
    public class GameplayController : MonoBehaviour
    {
        [SerializeField]
        private SectorController sectorController;

        [SerializeField]
        private StageFlow stageFlow;

        [SerializeField]
        private EnemyManager enemyManager;

        [SerializeField]
        private PickUpController pickUpController;

        [SerializeField]
        private FieldController fieldController;

        [SerializeField]
        private PlayerController player;

        private int startingSector;
        private WarpType warpType;
        private bool wasWarpVideoAdProposed;

        public SectorController SectorController { get { return sectorController; } }
        public StageFlow StageFlow { get { return stageFlow; } }
        public EnemyManager EnemyManager { get { return enemyManager; } }
        public PickUpController PickUpController { get { return pickUpController; } }
        public FieldController FieldController { get { return fieldController; } }
        public PlayerController Player { get { return player; } }

        /// <summary>
        /// Zero-based sector the current run started in.
        /// </summary>
        public int StartingSector { get { return startingSector; } }

        /// <summary>
        /// How the run warped to its starting sector, None when it started at the first one.
        /// </summary>
        public WarpType WarpType { get { return warpType; } }

        public bool WasWarpVideoAdProposed { get { return wasWarpVideoAdProposed; } }

        public void StartStage(Action onCompleted)
        {
            // TODO GameplayController.StartStage: run a stage event (play stand-in), then call onCompleted.
            throw new NotImplementedException();
        }

        public void StartBoss(Action onCompleted)
        {
            // TODO GameplayController.StartBoss: run a boss event (play stand-in), then call onCompleted.
            throw new NotImplementedException();
        }

        public void StartHyperspace(Action onCompleted)
        {
            // TODO GameplayController.StartHyperspace: run a hyperspace event (play stand-in), then call onCompleted.
            throw new NotImplementedException();
        }
    }
}
