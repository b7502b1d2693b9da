using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Stage
{
    /// <summary>
    /// Runs the stages of a run in order and reports how far the run has come.
    /// </summary>
    public class StageFlow : MonoBehaviour
    {
        public delegate void StartedStageDelegate(StageFlow stageFlow, Stage stage);

        public event StartedStageDelegate OnStartedStageEvent;

        private ServiceReference<GameplayController> gameplayController;

        /// <summary>
        /// Progress through the current sector, from 0 to 1.
        /// </summary>
        public float Progress
        {
            get { return gameplayController.Reference.SectorController.CurrentSectorProgress; }
        }

        public Stage StartStage()
        {
            Stage stage = new Stage();
            DispatchStartedStage(stage);
            return stage;
        }

        private void DispatchStartedStage(Stage stage)
        {
            if (OnStartedStageEvent != null)
                OnStartedStageEvent(this, stage);
        }
    }
}
