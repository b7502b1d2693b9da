using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Score
{
    /// <summary>
    /// Keeps the score of the current run.
    /// </summary>
    public class ScoreController : MonoBehaviour
    {
        // TODO ScoreController.Score: add points as enemies are destroyed, reset when a run starts.
        private long score;

        public long Score { get { return score; } }
    }
}
