using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.Gameplay.Score
{
    /// <summary>
    /// Keeps the score of the current run: points for each enemy the player destroys, zeroed when a
    /// run starts.
    /// </summary>
    public class ScoreController : MonoBehaviour
    {
        /// <summary>
        /// Points for an enemy, indexed by its Enemy.Type; types past the end score the last entry.
        /// </summary>
        [SerializeField]
        private int[] pointsPerEnemyType = { 50 };

        [SerializeField]
        private Text scoreText;

        private ServiceReference<GameplayController> gameplayController;
        private ServiceReference<StageEventBusService> stageEventBusService;

        private long score;

        public long Score { get { return score; } }

        private void Start()
        {
            gameplayController.Reference.EnemyManager.EnemyDestroyedByPlayerEvent += OnEnemyDestroyedByPlayer;
            stageEventBusService.Reference.OnGameStartEvent += OnGameStart;
            ShowScore();
        }

        private void OnDestroy()
        {
            if (gameplayController.CachedReference != null)
                gameplayController.CachedReference.EnemyManager.EnemyDestroyedByPlayerEvent -= OnEnemyDestroyedByPlayer;
            if (stageEventBusService.CachedReference != null)
                stageEventBusService.CachedReference.OnGameStartEvent -= OnGameStart;
        }

        private void OnGameStart()
        {
            score = 0;
            ShowScore();
        }

        private void OnEnemyDestroyedByPlayer(EnemyShip enemyShip)
        {
            int index = Mathf.Min((int)enemyShip.Type, pointsPerEnemyType.Length - 1);
            score += pointsPerEnemyType[index];
            ShowScore();
        }

        private void ShowScore()
        {
            if (scoreText != null)
                scoreText.text = score.ToString();
        }
    }
}
