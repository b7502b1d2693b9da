using Pelsara.Framework.Core.ServiceLocator;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Stage
{
    /// <summary>
    /// Tells listeners when a stage starts, and reports how far the run has come in the current sector.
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

        public void StartStage()
        {
            DispatchStartedStage(new Stage());
        }

        private void DispatchStartedStage(Stage stage)
        {
            if (OnStartedStageEvent != null)
                OnStartedStageEvent(this, stage);
        }
    }
}
