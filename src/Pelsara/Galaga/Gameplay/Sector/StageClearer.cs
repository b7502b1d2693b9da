using System;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Sector
{
    /// <summary>
    /// Clears what is left of a stage from the field before hyperspace starts.
    /// </summary>
    public class StageClearer : MonoBehaviour
    {
        public void ClearStage(Action onCleared)
        {
            // TODO StageClearer.ClearStage: clear the field, then call onCleared.
            throw new NotImplementedException();
        }
    }
}
