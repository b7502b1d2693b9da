using System;
using Pelsara.Galaga.Data;

namespace Pelsara.Galaga.Gameplay
{
    /// <summary>
    /// Tells listeners when a game starts and when each stage starts.
    /// </summary>
    public class StageEventBusService
    {
        public event Action<StageConfig> OnStageStartEvent;
        public event Action OnGameStartEvent;

        public void DispatchStageStart(StageConfig stageConfig)
        {
            if (OnStageStartEvent != null)
                OnStageStartEvent(stageConfig);
        }

        public void DispatchGameStart()
        {
            if (OnGameStartEvent != null)
                OnGameStartEvent();
        }
    }
}
