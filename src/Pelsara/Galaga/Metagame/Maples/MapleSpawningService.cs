/*
 * Decides, per sector and then per stage, whether a maple enemy appears, and keeps a daily
 * per-sector allowance of maples in player save data. Awake loads the allowance through Initialize
 * and hooks sector, stage and game-state events. A sector change rolls whether this round may
 * spawn, and a later stage start picks whether to spawn now. Spawning runs a routine that shows an
 * effect, spawns the maple, then removes the effect. Credit pickups spend the sector allowance and
 * are logged in the run data, and a timed routine refills the allowance when its window ends.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Galaga.Data.Maple;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.Gameplay.Ship;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Gameplay.Stage;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.Pooling;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.Tutorials;
using Pelsara.Galaga.Warping;
using System;
using System.Collections;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Maples
{
   [TweakableClass]
   public class MapleSpawningService : MonoBehaviour
   {
      /// <summary>
      /// At this value the roll in ShouldMapleBeSpawnedThisRound always passes: integer
      /// Random.Range(0, 100) returns 0 to 99, and every one of those is &lt;= 100.
      /// </summary>
      private const int MAPLE_SPAWN_PERCENTAGE = 100;
      public const int UNLOCK_SECTOR = 3;
      /// <summary>
      /// The maple appears 3 seconds after the spawn effect, and the effect is removed 1 second
      /// after that.
      /// </summary>
      private const float MAPLE_SPAWN_DURATION = 3.0f;
      private const float MAPLE_SPAWN_EXTRA_DURATION = 1.0f;
      private static readonly string[] MAPLE_WAVE_EVENT_KEYS = new string[] { "Maple_Wave_Event_01", "Maple_Wave_Event_02" };

      private ServiceReference<IPlayerSaveDataService> playerSaveDataService = new ServiceReference<IPlayerSaveDataService>();
      private ServiceReference<GameplayController> gameplayController = new ServiceReference<GameplayController>();
      private ServiceReference<Pelsara.Implementation.Achievements.AchievementsController> achievementController = new ServiceReference<Pelsara.Implementation.Achievements.AchievementsController>();
      private ServiceReference<ConfigService> configService = new ServiceReference<ConfigService>();
      private ServiceReference<GameStateMachine> gameStateMachine = new ServiceReference<GameStateMachine>();
      private ServiceReference<WarpSectorService> warpSectorService = new ServiceReference<WarpSectorService>();

      private MapleSectorData mapleSectorData;

      private Routine resetSpawnDataRoutine;
      private Routine mapleSpawningRoutine;
      private bool shouldSpawnMapleThisRound;
      private bool spawnedMapleThisRound;
      private MapleEnemyShip spawnedMaple;
      private PoolMember spawnEffect;

      /// <summary>
      /// A mutable struct held by value. The MapleRunData property returns a copy, although that
      /// copy's list is the same object. Reset and RegisterCreditPickedUp calls in this class act
      /// on this field directly.
      /// </summary>
      private MapleRunData mapleRunData;

      private PlayerSaveData playerSaveData;

      /// <summary>
      /// One spawner per wave event key. GetRandomMapleSpawner builds each one on first use and
      /// reuses it afterwards.
      /// </summary>
      private EnemySpawner[] cachedMapleSpawners = new EnemySpawner[MAPLE_WAVE_EVENT_KEYS.Length];

      public MapleRunData MapleRunData
      {
         get
         {
            return mapleRunData;
         }
      }

      public bool IsCreditSystemUnlocked
      {
         get
         {
            return playerSaveDataService.Reference.PlayerSaveData.IsTutorialCompleted(TutorialType.CreditsTutorial);
         }
      }

      public bool CanShowMapleNotification
      {
         get
         {
            // OnPlayerDataLoaded clears this cache, so the next read picks up reloaded save data.
            // IsCreditSystemUnlocked reads through the service each time instead.
            if (playerSaveData == null)
               playerSaveData = playerSaveDataService.Reference.PlayerSaveData;
            // True only after the warp sector tutorial is finished and before the credits tutorial
            // is finished.
            return playerSaveData.IsTutorialCompleted(TutorialType.WarpSectorTutorial) && !playerSaveData.IsTutorialCompleted(TutorialType.CreditsTutorial);
         }
      }

      private void Awake()
      {
         playerSaveDataService.Reference.OnPlayerDataLoaded += OnPlayerDataLoaded;
         // Initialize runs here and again on every player-data load, because MapleSectorData lives
         // inside the save data and a load replaces it.
         Initialize();
         // The gameplay and state-machine hooks wait until those services are Ready. OnDestroy
         // only unhooks services that have a cached reference.
         gameplayController.WaitForInstance(gameplay =>
         {
            gameplay.SectorController.OnSectorChangedEvent += OnSectorChanged;
            gameplay.StageFlow.OnStartedStageEvent += OnStartedStage;
         }, ServiceInstanceState.Ready);

         gameStateMachine.WaitForInstance(_ =>
         {
            gameStateMachine.Reference.GetTransition<ResetGameTransition>().OnStartTransitionEvent += OnResetGameTransition;
            gameStateMachine.Reference.GetTransition<StartGameTransition>().OnStartTransitionEvent += OnGameplayStarted;
         }, ServiceInstanceState.Ready);
      }

      private void OnPlayerDataLoaded()
      {
         playerSaveData = null;
         Initialize();
      }

      private void OnDestroy()
      {
         if (gameplayController.CachedReference != null)
         {
            gameplayController.CachedReference.SectorController.OnSectorChangedEvent -= OnSectorChanged;
            gameplayController.CachedReference.StageFlow.OnStartedStageEvent -= OnStartedStage;
         }
         if (gameStateMachine.CachedReference != null)
         {
            gameStateMachine.CachedReference.GetTransition<ResetGameTransition>().OnStartTransitionEvent -= OnResetGameTransition;
            gameStateMachine.CachedReference.GetTransition<StartGameTransition>().OnStartTransitionEvent -= OnGameplayStarted;
         }
         if (playerSaveDataService.CachedReference != null)
            playerSaveDataService.CachedReference.OnPlayerDataLoaded -= OnPlayerDataLoaded;
      }

      private void Initialize()
      {
         mapleSectorData = playerSaveDataService.Reference.PlayerSaveData.MapleSectorData;
         // An expired window is reset at once, and that reset also schedules the next one.
         // Otherwise a routine calls ResetSpawnData when the remaining time runs out.
         if (GetTimeUntilReset().TotalSeconds <= 0)
            ResetSpawnData();
         else
            StartResetSpawnDataRoutine();
      }

      private void OnApplicationPause(bool isPaused)
      {
         // Acts only on resume: the window is re-checked, so one that ended while the app was
         // paused is refilled immediately.
         if (isPaused)
            return;

         if (GetTimeUntilReset().TotalSeconds <= 0)
            ResetSpawnData();
      }

      private void OnResetGameTransition()
      {
         StopMapleSpawn();
      }

      private void OnGameplayStarted()
      {
         mapleRunData.Reset();
      }

      private EnemySpawner GetRandomMapleSpawner()
      {
         // Integer Random.Range excludes the max, so the index is 0 or 1 for the two keys.
         int randomIndex = UnityEngine.Random.Range(0, MAPLE_WAVE_EVENT_KEYS.Length);
         if (cachedMapleSpawners[randomIndex] == null)
            cachedMapleSpawners[randomIndex] = new EnemySpawner(MAPLE_WAVE_EVENT_KEYS[randomIndex], false);
         return cachedMapleSpawners[randomIndex];
      }

      private void OnSectorChanged(int sector)
      {
         // The decision is made once per sector change. spawnedMapleThisRound is cleared so the
         // new round can spawn again, and each positive decision counts as a potential spawn in
         // the run data.
         shouldSpawnMapleThisRound = ShouldMapleBeSpawnedThisRound();
         spawnedMapleThisRound = false;
         if (shouldSpawnMapleThisRound)
            mapleRunData.RegisterPotentialMapleSpawn();
      }

      private void Log(string message)
      {
      }

      private bool ShouldMapleBeSpawnedThisRound()
      {
         // Three gates in order: the credits tutorial must be finished, the sector must have
         // allowance left, and then the roll must pass.
         if (!IsCreditSystemUnlocked)
            return false;

         int currentSector = gameplayController.Reference.SectorController.Sector;
         if (!HasMapleLeftToSpawnInSector(currentSector))
         {
            Log($"Can't even spawn a maple in sector {currentSector}.");
            return false;
         }

         Log($"Allowed to spawn maple in sector {currentSector}! But will we do it?");
         bool shouldSpawnMaple = UnityEngine.Random.Range(0, MAPLE_SPAWN_PERCENTAGE) <= MAPLE_SPAWN_PERCENTAGE || playerSaveDataService.Reference.PlayerSaveData.Credits.Amount == 0;
         Log(shouldSpawnMaple ? "Going to spawn maple." : "Not going to spawn maple.");
         return shouldSpawnMaple;
      }

      [TweakAction]
      public void CheatSpawnMaple()
      {
      }

      private void SpawnMaple()
      {
         // Set before the routine starts, so later stage starts in this round skip spawning. Any
         // earlier spawn routine is stopped first.
         spawnedMapleThisRound = true;
         if (mapleSpawningRoutine != null)
            mapleSpawningRoutine.Stop();
         mapleSpawningRoutine = Routine.Start(MapleSpawnEnumerator());
      }

      private IEnumerator MapleSpawnEnumerator()
      {
         int sector = gameplayController.Reference.SectorController.Sector;
         // The configured position is in play-area coordinates. It is converted to world space for
         // the effect, while the spawner receives the play-area position.
         Vector2 playAreaPosition = configService.Reference.Config.MapleSpawningConfig.GetMapleSpawnData(sector).StartPosition;
         Vector3 worldPosition = gameplayController.Reference.FieldController.GetScreenPosition(playAreaPosition);
         spawnEffect = SimplePool.SpawnType<EffectPoolType>(EffectPoolType.MapleSpawnEffect, worldPosition, Quaternion.identity);
         // If the routine is stopped during this wait, no maple spawns, and StopMapleSpawn has
         // already despawned the effect.
         yield return new WaitForSeconds(MAPLE_SPAWN_DURATION);
         spawnedMaple = GetRandomMapleSpawner().SpawnIndividualEnemy(Enemy.Type.Maple, playAreaPosition) as MapleEnemyShip;
         // This subscription is removed again in OnMapleDestroyedEvent.
         spawnedMaple.OnShipDestroyedEvent += OnMapleDestroyedEvent;
         yield return new WaitForSeconds(MAPLE_SPAWN_EXTRA_DURATION);
         spawnEffect.Despawn();
         spawnEffect = null;
      }

      private void OnMapleDestroyedEvent(EnemyShip enemyShip, Enemy.RemoveCause removeCause)
      {
         spawnedMaple = null;
         enemyShip.OnShipDestroyedEvent -= OnMapleDestroyedEvent;
         StopMapleSpawn();
      }

      private void StopMapleSpawn()
      {
         if (spawnEffect != null)
            spawnEffect.Despawn();
         spawnEffect = null;

         // The routine is stopped when no maple exists yet or the maple has not teleported. Once
         // it has teleported, the routine keeps running and only the references are cleared.
         if (spawnedMaple == null || !spawnedMaple.HasTeleported)
         {
            if (mapleSpawningRoutine != null)
               mapleSpawningRoutine.Stop();
            mapleSpawningRoutine = null;
         }

         spawnedMaple = null;
      }

      private void OnStartedStage(StageFlow stageFlow, Gameplay.Stage.Stage stage)
      {
         // Proceeds only in rounds where the sector roll passed and nothing has spawned yet.
         if (!shouldSpawnMapleThisRound || spawnedMapleThisRound)
         {
            Log($"Started a stage but should I spawn a maple? {shouldSpawnMapleThisRound}. Did we already spawn? {spawnedMapleThisRound}");
            return;
         }

         int stageIndex = gameplayController.Reference.SectorController.StageIndex;
         int stageCount = gameplayController.Reference.SectorController.StageCount;

         // The first stage of a sector never spawns a maple.
         if (stageIndex == 0)
         {
            Log($"Shouldn't spawn maple in stage {stageIndex + 1}");
            return;
         }

         Log($"Started Stage {stageIndex + 1} / {stageCount}. May spawn a maple now.");
         // Integer Random.Range(stageIndex, stageCount) yields stageIndex to stageCount - 1, so
         // the chance here is 1 / (stageCount - stageIndex). With 4 stages, index 1 gives 1/3,
         // index 2 gives 1/2 and index 3 always spawns. A round that reaches its last stage
         // without a spawn therefore always gets a maple.
         bool shouldSpawnMapleInCurrentStage = UnityEngine.Random.Range(stageIndex, stageCount) == stageCount - 1;
         Log($"Should we spawn at <i>this</i> stage? {shouldSpawnMapleInCurrentStage}");
         if (shouldSpawnMapleInCurrentStage)
         {
            SpawnMaple();
            Log($"Rejoice. Spawning a maple.");
         }
      }

      public bool HasMapleLeftToSpawnInSector(int sector)
      {
         // The sector indexes the config-sized array directly, so a sector beyond its length
         // throws.
         return mapleSectorData.MaplesAvailablePerSector[sector] > 0;
      }

      public void RegisterCreditPickedUpInSector(int sector)
      {
         // Spends the sector's saved allowance immediately and records the sector for this run. No
         // check is made here, so a count can drop below zero; the sector-map total clamps each
         // entry at zero.
         mapleSectorData.MaplesAvailablePerSector[sector]--;
         mapleRunData.RegisterCreditPickedUp(sector);
      }

      private void StartResetSpawnDataRoutine()
      {
         if (resetSpawnDataRoutine != null)
            resetSpawnDataRoutine.Stop();
         // Truncated to whole seconds, so a remaining 59.9 s waits 59 s.
         int timeInSeconds = ((int)GetTimeUntilReset().TotalSeconds);
         resetSpawnDataRoutine = Routine.WaitForSeconds(timeInSeconds, skipUpdateTick: true, onCompleted: ResetSpawnData);
      }

      public int GetAvailableMaples(int sector)
      {
         return mapleSectorData.MaplesAvailablePerSector[sector];
      }

      public int GetTotalAvailableMaplesOnSectorMap()
      {
         if (!CanShowMapleNotification)
            return 0;

         int reachedSector = warpSectorService.Reference.GetReachedSector();
         int totalAvailable = 0;
         // Sums sectors 0 through reachedSector inclusive, each floored at 0. The method returns 0
         // whenever the notification is not allowed.
         for (int i = 0; i <= reachedSector; i++)
            totalAvailable += Mathf.Max(0, mapleSectorData.MaplesAvailablePerSector[i]);
         return totalAvailable;
      }

      public TimeSpan GetTimeUntilReset()
      {
         // The StartTime terms cancel, leaving EndTime minus now. With EndTime at 00:00:01 and now
         // at 23:00, the result is 1 h 0 min 1 s; a past EndTime gives zero.
         long remainingTicks = (mapleSectorData.EndTime - mapleSectorData.StartTime) - (DateTime.Now.Ticks - mapleSectorData.StartTime);
         remainingTicks = Math.Max(0, remainingTicks);
         return new TimeSpan(remainingTicks);
      }

      [TweakAction]
      private void ResetSpawnData()
      {
         // Reset opens a fresh window from today, and the new routine then waits until that window
         // ends.
         mapleSectorData.Reset();
         StartResetSpawnDataRoutine();
      }

      public void ClearCurrentRunPickedCredits()
      {
         // Adds one back to the allowance of each recorded sector, so three pickups in sector 2
         // restore 3 there.
         for (int i = 0; i < mapleRunData.CreditsPickedUpInSector.Count; ++i)
         {
            mapleSectorData.MaplesAvailablePerSector[mapleRunData.CreditsPickedUpInSector[i]]++;
         }
      }
   }
}
