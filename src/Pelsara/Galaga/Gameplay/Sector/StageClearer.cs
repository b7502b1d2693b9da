using System;
using System.Collections;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Sector
{
    /// <summary>
    /// Clears what is left of a stage from the field before hyperspace starts.
    /// </summary>
    public class StageClearer : MonoBehaviour
    {
        private ServiceReference<GameplayController> gameplayController;

        /// <summary>
        /// Enemies and pickups left on the field are removed; onCleared runs once they are gone,
        /// on the next frame.
        /// </summary>
        public void ClearStage(Action onCleared)
        {
            gameplayController.Reference.EnemyManager.RemoveAll(Enemy.RemoveCause.Cleared);
            gameplayController.Reference.PickUpController.RemoveAll();
            Routine.Start(WaitForClearedField(onCleared), this);
        }

        private IEnumerator WaitForClearedField(Action onCleared)
        {
            yield return null;
            onCleared();
        }
    }
}
