/*
 * Reports Galaga player activity to DeltaDNA as named GameEvents: a new-player event, a
 * social-connect event when the Facebook user loads, missionStarted and missionCompleted events
 * around each run, and purchase transactions. The constructor wires handlers to the game state
 * transitions, player save data, Facebook, enemy spawning and pause services, and starts a
 * repeating upload routine. Per-run counters and the run GUID are reset in the start handler and
 * read back in the end handler, so both events of a run share a missionID. Uploads are held back
 * while a run is active and forced right after its completion event is recorded.
 */
using DeltaDNA;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Score;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.Metagame.Maples;
using Pelsara.Galaga.Metagame.Missions;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.UI.Gameplay;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Galaga.Warping;
using Pelsara.Implementation.Achievements;
using Pelsara.Implementation.InAppPurchases;
using Pelsara.Implementation.InAppPurchases.Products;
using Pelsara.Implementation.Social;
using System;
using System.Collections;
using System.Collections.Generic;
using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Implementation.UserAcquisition.AppFlyerSDK;
using UnityEngine;
namespace Pelsara.Implementation.GameAnalytic {
    public class GalagaDeltaDnaGameAnalytic : DeltaDnaGameAnalytic {
        /// <summary>
        /// Seconds between upload attempts; ForceUpload also restarts this wait from zero.
        /// </summary>
        private const float UPLOAD_INTERVAL = 30f;

        private ServiceReference<GameStateMachine> gameStateService        = new ServiceReference<GameStateMachine>();
        private ServiceReference<IFacebookService> facebookService         = new ServiceReference<IFacebookService>();
        private ServiceReference<GameplayController> gameplayService       = new ServiceReference<GameplayController>();
        private ServiceReference<AchievementsController> achievementService = new ServiceReference<AchievementsController>();
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService = new ServiceReference<IPlayerSaveDataService>();
        private ServiceReference<ScoreController> scoreService = new ServiceReference<ScoreController>();
        private ServiceReference<InAppPurchaseController> inAppService = new ServiceReference<InAppPurchaseController>();
        private ServiceReference<MissionService> missionService = new ServiceReference<MissionService>();
        private ServiceReference<InGameWarpCapsulesController> inGameWarpCapsulesControllerService = new ServiceReference<InGameWarpCapsulesController>();
        private ServiceReference<InGameCoinsController> inGameCoinControllerService = new ServiceReference<InGameCoinsController>();
        private ServiceReference<InGameCreditsController> inGameCreditsControllerService = new ServiceReference<InGameCreditsController>();
        private ServiceReference<ConfigService> configurationService = new ServiceReference<ConfigService>();
        private ServiceReference<WarpSectorService> warpSectorService = new ServiceReference<WarpSectorService>();
        private ServiceReference<AppFlyerProvider> appsflyerService = new ServiceReference<AppFlyerProvider>();
        private ServiceReference<PauseController> pauseController = new ServiceReference<PauseController>();
        private ServiceReference<MapleSpawningService> mapleSpawningService = new ServiceReference<MapleSpawningService>();
        
        /// <summary>
        /// Created fresh at each run start and sent as missionID in both missionStarted and
        /// missionCompleted, which ties the two events of one run together.
        /// </summary>
        private Guid currentRunGuid;
        private PlayerShipType currentShipType;
        /// <summary>
        /// Counts enemies of type Maple spawned since the last run start.
        /// </summary>
        private int mapleSpawnCountInRun;
        /// <summary>
        /// Counts only transitions into the paused state, so pausing and resuming once adds 1.
        /// </summary>
        private int pauseCountInRun;
        /// <summary>
        /// Set from outside through UsedExtraOption and DisplayedExtraOption, cleared to null at
        /// run start, and read when the run ends to fill the extra-option flags.
        /// </summary>
        private ExtraOption usedExtraOption;
        private ExtraOption displayedExtraOption;
        /// <summary>
        /// True from run start until the completion event is recorded; while true the upload loop
        /// skips uploading.
        /// </summary>
        private bool inGame;
        
        /// <summary>
        /// Handle to the running upload loop, kept so ForceUpload can stop it before starting a new
        /// one.
        /// </summary>
        private Routine uploadRoutine;
        
        public GalagaDeltaDnaGameAnalytic() {
            // A freshly created save records newPlayer at once; a loaded save instead waits for
            // new player data to be created later. Any other status does neither.
            if(playerSaveDataService.Reference.Status == PlayerSaveDataStatus.NewlyCreated) {
                RecordNewPlayerEvent();
            } else if( playerSaveDataService.Reference.Status == PlayerSaveDataStatus.Loaded) {
                playerSaveDataService.Reference.OnNewPlayerDataCreatedEvent += OnNewPlayerDataCreated;
            }
            
            // Facebook login and the start and reset game transitions drive the socialConnect,
            // missionStarted and missionCompleted events.
            facebookService.Reference.OnLocalUserLoadedSuccessEvent += OnLocalUserLoadedSuccess;
            gameStateService.Reference.GetTransition<StartGameTransition>().OnStartTransitionEvent +=
                OnGameplayStarted;
            gameStateService.Reference.GetTransition<ResetGameTransition>().OnStartTransitionEvent +=
               OnGameplayEnd;
            
            // The enemy manager and pause controller are reached only once their services report
            // Ready, so these subscriptions may take effect later than the rest of the
            // constructor.
            gameplayService.WaitForInstance(_=> {
                    gameplayService.Reference.EnemyManager.OnEnemySpawnedEvent += OnEnemySpawned;
                },
                ServiceInstanceState.Ready);

            pauseController.WaitForInstance(_ => {pauseController.Reference.OnPauseStatusChangedEvent += OnPauseStatusChanged;}, ServiceInstanceState.Ready);
            
            // inGame starts false, so the first pass of this loop may upload.
            uploadRoutine = Routine.Start(UploadEventsEnumerator());
        }

        private void OnPauseStatusChanged(PauseController pauseController, bool isPaused) {
            // Resume notifications, where isPaused is false, are ignored.
            if( isPaused ) {
                ++pauseCountInRun;
            }
        }

        /// <summary>
        /// Each pass uploads only when no run is active and DeltaDNA is not already uploading, then
        /// waits UPLOAD_INTERVAL seconds; the check comes before the wait, so a freshly started
        /// loop checks before any waiting.
        /// </summary>
        private IEnumerator UploadEventsEnumerator() {
            while( true ) {
                if( !inGame && !DDNA.Instance.IsUploading )
                    DDNA.Instance.Upload();
                
                yield return new WaitForRealSeconds(UPLOAD_INTERVAL);
            }
        }

        /// <summary>
        /// Restarting the loop makes it run its check at once rather than waiting out the rest of
        /// the current interval, and starts the 30 second wait over.
        /// </summary>
        private void ForceUpload() {
            if( uploadRoutine != null )
                uploadRoutine.Stop();
            
            uploadRoutine = Routine.Start(UploadEventsEnumerator());
        }

        private void OnLocalUserLoadedSuccess(FacebookUser facebookUser) {
            var gameEvent = new GameEvent("socialConnect");
            
            // Gender is sent upper-cased and the user's birth year is sent under the age key; the
            // three balances come from the saved player data at the moment of the event.
            gameEvent.AddParam("gender", facebookUser.Gender.ToUpper());
            gameEvent.AddParam("socialPlatform", "FACEBOOK");
            gameEvent.AddParam("age", facebookUser.BirthYear);

            var playerSaveData = playerSaveDataService.Reference.PlayerSaveData;

            gameEvent.AddParam("coinsBalance", playerSaveData.Coins.Amount);
            gameEvent.AddParam("capsuleBalance", playerSaveData.WarpCapsules.Amount);
            gameEvent.AddParam("creditsBalance", playerSaveData.Credits.Amount);
            
            RecordEvent(gameEvent);
        }

        private void RecordNewPlayerEvent() {
            var gameEvent = new GameEvent("newPlayer");
            // The DeltaDNA current timestamp serves as the account creation date, so it reflects
            // when this event is built.
            var time = DDNA.GetCurrentTimestamp();
 
            gameEvent.AddParam("accountCreationDate", time);

            var playerSaveData = playerSaveDataService.Reference.PlayerSaveData;

            gameEvent.AddParam("coinsBalance", playerSaveData.Coins.Amount);
            gameEvent.AddParam("capsuleBalance", playerSaveData.WarpCapsules.Amount);
            gameEvent.AddParam("creditsBalance", playerSaveData.Credits.Amount );
            gameEvent.AddParam("deviceName", ClientInfo.DeviceName);
            gameEvent.AddParam("deviceType", ClientInfo.DeviceType);
            gameEvent.AddParam("hardwareVersion", ClientInfo.DeviceModel );
            gameEvent.AddParam("operatingSystem", ClientInfo.OperatingSystem );
            gameEvent.AddParam("operatingSystemVersion", ClientInfo.OperatingSystemVersion );

            RecordEvent(gameEvent);
        }

        private void OnNewPlayerDataCreated() {
            // Unsubscribing first means this handler records newPlayer at most once for the
            // subscription made in the constructor.
            playerSaveDataService.Reference.OnNewPlayerDataCreatedEvent -= OnNewPlayerDataCreated;
            RecordNewPlayerEvent();
        }

        private void OnEnemySpawned( EnemyShip enemyShip ) {
            if (enemyShip.Type == Enemy.Type.Maple) {
                mapleSpawnCountInRun++;
            }
        }

        private void OnGameplayStarted() {
            inGame = true;
            usedExtraOption = null;
            displayedExtraOption = null;
            currentRunGuid = Guid.NewGuid();
            // The ship type comes from the first entry of the player's ships and is kept for the
            // completion event, which reports the same shipID.
            currentShipType = gameplayService.Reference.Player.PlayerShips[0].PlayerShipConfig.PlayerShipType;
            
            // Per-run counters start at zero here; the end handler reads them.
            mapleSpawnCountInRun = 0;
            pauseCountInRun = 0;
            
            var gameEvent = new GameEvent("missionStarted");
            
            gameEvent.AddParam( "missionID", currentRunGuid );
            gameEvent.AddParam( "isTutorial", false);
            
            gameEvent.AddParam("shipID", currentShipType);

            var playerSaveData = playerSaveDataService.Reference.PlayerSaveData;

            gameEvent.AddParam("coinsBalance", playerSaveData.Coins.Amount);
            gameEvent.AddParam("capsuleBalance", playerSaveData.WarpCapsules.Amount);
            gameEvent.AddParam("creditsBalance", playerSaveData.Credits.Amount );

            gameEvent.AddParam("missionName", "Generic Mission Name");
            // StartingSector is shifted by one and sent as a string, so a starting sector of 0 is
            // reported as "1".
            gameEvent.AddParam("initialSector", (gameplayService.Reference.StartingSector + 1).ToString() );
            
            // True only when the starting sector still has a Maple left to spawn and the credit
            // system is unlocked.
            bool initialSectorCreditAvailable = mapleSpawningService.Reference.HasMapleLeftToSpawnInSector(gameplayService.Reference.StartingSector) && mapleSpawningService.Reference.IsCreditSystemUnlocked;
            
            gameEvent.AddParam("initialSectorCreditAvailable", initialSectorCreditAvailable );
            
            var totalWarpCapsulesRequired = 0;
            // Capsules count as spent only when the run starts past sector 0 by warping with
            // capsules; then the value is that sector's WarpCapsulesRequiredToWarp, otherwise 0.
            if (gameplayService.Reference.StartingSector > 0) {
                if (gameplayService.Reference.WarpType == WarpType.UseWarpCapsules) {
                    var sector = warpSectorService.Reference.GetWarpSector(gameplayService.Reference.StartingSector);
                    totalWarpCapsulesRequired = sector.WarpCapsulesRequiredToWarp;
                }
            }
            
            var warpCapsuleVideoProposed = gameplayService.Reference.WasWarpVideoAdProposed;
            // Watched is inferred from this run's warp type, not from a separate ad callback.
            var warpCapsuleVideoWatched =  gameplayService.Reference.WarpType == WarpType.WatchVideoAd;
            
            gameEvent.AddParam("capsuleSpent", totalWarpCapsulesRequired );
            gameEvent.AddParam("warpVideoProposed", warpCapsuleVideoProposed );
            gameEvent.AddParam("warpVideoWatched", warpCapsuleVideoWatched );
            
            gameEvent.AddParam("touchType", playerSaveDataService.Reference.PlayerSaveData.MovementTypeName);
            gameEvent.AddParam("touchIntensity", playerSaveDataService.Reference.PlayerSaveData.MovementSensitivityRounded);
            
            RecordEvent(gameEvent);
        }

        /// <summary>
        /// Overload without a receipt signature; it passes an empty string as the signature.
        /// </summary>
        public void RecordTransaction( ProductID productId, string receipt, string transactionID ) {
            RecordTransaction(productId, receipt, string.Empty, transactionID);
        }

        public void RecordTransaction( ProductID productId, string receipt, string signature, string transactionID )
        {
            var gameEvent = new GameEvent( "transaction" );
            
            // The received product is nested as items, a one-element list whose entry holds the
            // item map with an amount of 1, the ProductID name and its item type.
            var productReceived = new Dictionary<string, object>
            {
                { "itemAmount", 1 },
                { "itemName", productId.ToString() },
                { "itemType", GetItemType( productId ) }
            };
            
            var item = new Dictionary<string, object> {{"item", productReceived}};

            var productsReceived = new Dictionary<string, object>
            {
                { "items", new List<object> { item } }
            };
            
            gameEvent.AddParam( "productsReceived", productsReceived );
            
            // This stays empty when the product cannot be found. In that case the AppsFlyer
            // purchase call is skipped too.
            var realCurrency = new Dictionary<string, object>();
            var product      = inAppService.Reference.GetProduct( productId );

            if( product != null )
            {
                realCurrency.Add( "realCurrencyType", product.currencyCode );
                realCurrency.Add( "realCurrencyAmount", product.CurrencyAmount );
            }
            
            var productSpent = new Dictionary<string, object>{{"realCurrency", realCurrency}};
            
            gameEvent.AddParam( "productsSpent", productSpent );
            gameEvent.AddParam( "productID", productId.ToString() );

            var playerSaveData = playerSaveDataService.Reference.PlayerSaveData;

            gameEvent.AddParam("coinsBalance", playerSaveData.Coins.Amount);
            gameEvent.AddParam("capsuleBalance", playerSaveData.WarpCapsules.Amount);
            gameEvent.AddParam("creditsBalance", playerSaveData.Credits.Amount );
            
            // The transaction ID is left out of the event when null or empty, though it is still
            // passed to AppsFlyer below.
            if(!string.IsNullOrEmpty(transactionID))
                gameEvent.AddParam( "transactionID", transactionID );
            
            // transactionName reuses the item type, so an unmapped product sends an empty string
            // here as well as in itemType.
            gameEvent.AddParam( "transactionName", GetItemType( productId ) );
            gameEvent.AddParam( "transactionType", "PURCHASE" );
            gameEvent.AddParam( "transactionReceipt", receipt );
            gameEvent.AddParam( "transactionServer", "GOOGLE" );
            gameEvent.AddParam( "transactionReceiptSignature", signature );
            
            RecordEvent( gameEvent );

            // AppsFlyer is told only about products the purchase controller can resolve, since the
            // amount and currency code come from that product.
            if( product != null )
                appsflyerService.Reference.RecordPurchase(productId.ToString(), product.CurrencyAmount.ToString(), product.currencyCode, transactionID);
        }

        /// <summary>
        /// Maps each ProductID to the category label sent to DeltaDNA; the seven extra ship
        /// products share "Ship" and the three coin packs share "Coin Pack". Any other ID logs an
        /// error and returns an empty string, and the caller still records the event.
        /// </summary>
        private string GetItemType( ProductID productId ) {
            string itemType = string.Empty;
            switch( productId ) {
                case ProductID.extra_ship_01:
                case ProductID.extra_ship_02:
                case ProductID.extra_ship_03:
                case ProductID.extra_ship_04:
                case ProductID.extra_ship_05:
                case ProductID.extra_ship_06:
                case ProductID.extra_ship_07:
                    itemType = "Ship";
                    break;
                case ProductID.coin_doubler:
                    itemType = "Coin Doubler";
                    break;
                case ProductID.coin_pack_01:
                case ProductID.coin_pack_02:
                case ProductID.coin_pack_03:
                    itemType = "Coin Pack";
                    break;
                case ProductID.starter_pack:
                    itemType = "Starter Pack";
                    break;
                default:
                    Debug.LogErrorFormat( "Product '{0}' does not have a valid DDNA type.", productId );
                    break;
            }
            
            return itemType;
        }

        private void OnGameplayEnd() {
            // Runs when the reset transition starts. Most values are read from the current run's
            // achievement data and in-game currency controllers, so they must still hold this
            // run's totals at that point.
            var gameEvent = new GameEvent( "missionCompleted" );
            
            gameEvent.AddParam( "missionID", currentRunGuid );
            gameEvent.AddParam( "shipID", currentShipType );
            gameEvent.AddParam( "userScore", scoreService.Reference.Score );
       
            // Pickup counts for this run: fire-rate pickups, then coins from hyperspace and from
            // enemies.
            gameEvent.AddParam( "nbFireratePickup", achievementService.Reference.CurrentRunAchievementData.AmountOfCollectedPickUpsOfType( PickUpType.FireRate ));
            gameEvent.AddParam( "coinsHyperspace", achievementService.Reference.CurrentRunAchievementData.AmountOfCollectedPickUpsOfType( PickUpType.HyperSpaceCoins));
            gameEvent.AddParam( "coinsEnemies", achievementService.Reference.CurrentRunAchievementData.AmountOfCollectedPickUpsOfType( PickUpType.Coins));
            gameEvent.AddParam( "nbTimesPaused", pauseCountInRun);
            gameEvent.AddParam( "nbMapleSpawned", mapleSpawnCountInRun);

            // One parameter per Enemy.Type value named nb{Type}Killed, for example nbMapleKilled
            // for Maple; Bee is the one exception and is sent as nbBeesKilled.
            foreach (Enemy.Type type in Enum.GetValues(typeof(Enemy.Type))) {
                int killed = achievementService.Reference.CurrentRunAchievementData.AmountOfKilledEnemiesOfType(type);
                var paramNb = string.Format("nb{0}Killed", type.ToString());
                if ( type == Enemy.Type.Bee ) {
                    paramNb = "nbBeesKilled";
                }
                gameEvent.AddParam(paramNb, killed);
            }
            
            // Ability slots 0 to 3 map to A to D, so ActivatedAbilitiesSlotCount needs at least
            // four entries.
            gameEvent.AddParam( "nbAbilityAUsed", achievementService.Reference.CurrentRunAchievementData.ActivatedAbilitiesSlotCount[0]);
            gameEvent.AddParam( "nbAbilityBUsed", achievementService.Reference.CurrentRunAchievementData.ActivatedAbilitiesSlotCount[1]);
            gameEvent.AddParam( "nbAbilityCUsed", achievementService.Reference.CurrentRunAchievementData.ActivatedAbilitiesSlotCount[2]);
            gameEvent.AddParam( "nbAbilityDUsed", achievementService.Reference.CurrentRunAchievementData.ActivatedAbilitiesSlotCount[3]);
            gameEvent.AddParam( "nbTwinShipActivated", achievementService.Reference.CurrentRunAchievementData.TwinShipCount);
            gameEvent.AddParam( "nbContinueVideoProposed", achievementService.Reference.CurrentRunAchievementData.VideoToRespawnOptionDisplayed);
            gameEvent.AddParam( "nbContinueVideoWatched", achievementService.Reference.CurrentRunAchievementData.VideoToRespawnOptionWatched);
            // These three counts are turned into booleans: any count of 1 or more sends true.
            gameEvent.AddParam( "moreCoinsVideoShown", achievementService.Reference.CurrentRunAchievementData.BonusCoinsRewardVideoOptionDisplayed >= 1);
            gameEvent.AddParam( "moreCoinsVideoWatched", achievementService.Reference.CurrentRunAchievementData.BonusCoinsAdWatched >= 1);
            gameEvent.AddParam( "scoreShare", achievementService.Reference.CurrentRunAchievementData.NativeScoreShared >= 1);
            gameEvent.AddParam( "coinsBalance", playerSaveDataService.Reference.PlayerSaveData.Coins.Amount);
            // Balances come from saved data, while collected values are the amounts held by the
            // in-game currency controllers for this run.
            gameEvent.AddParam( "coinsCollected", inGameCoinControllerService.Reference.Currency.Amount);
            gameEvent.AddParam( "capsuleBalance", playerSaveDataService.Reference.PlayerSaveData.WarpCapsules.Amount);
            gameEvent.AddParam( "capsuleCollected", inGameWarpCapsulesControllerService.Reference.Currency.Amount);
            gameEvent.AddParam( "creditsBalance", playerSaveDataService.Reference.PlayerSaveData.Credits.Amount);
            gameEvent.AddParam( "creditsCollected", inGameCreditsControllerService.Reference.Currency.Amount);
            gameEvent.AddParam( "nbCreditsAvailable", mapleSpawningService.Reference.MapleRunData.PotentialMapleSpawnCountTotal );
            var timesCoinsWerePaidToRespawnCount = achievementService.Reference.CurrentRunAchievementData.TimesCoinsWerePaidToRespawnCount;
            var coinsPaidToContinue = achievementService.Reference.CurrentRunAchievementData.CoinsPaidToContinue;
            var continuesUsedCount = achievementService.Reference.CurrentRunAchievementData.ContinuesUsedCount;
            
            gameEvent.AddParam( "nbContinueCoinsUsed",  timesCoinsWerePaidToRespawnCount);
            gameEvent.AddParam( "totalCoinsUsed", coinsPaidToContinue);
            gameEvent.AddParam( "totalContinueUsed", continuesUsedCount );

            gameEvent.AddParam( "isTutorial", false );
            gameEvent.AddParam( "sectorReached", achievementService.Reference.CurrentRunAchievementData.MaximumSectorReached);
            // Stage progress is a fraction scaled to a whole percent, for example 0.456 gives
            // RoundToInt(45.6) = 46.
            gameEvent.AddParam( "sectorReachedProgressionPercent", Mathf.RoundToInt(gameplayService.Reference.StageFlow.Progress * 100f ));
            gameEvent.AddParam( "missionName", "Generic Mission Name");
                // The type checks compare exact runtime types, so a subclass of these options
                // matches none of the branches and adds none of the three parameters.
                // purchaseShipShown and upgradeButtonShown are sent as bool.ToString strings,
                // "True" or "False", while moreCoinsVideoShown is a bool.
                if (displayedExtraOption != null) {
                    if (displayedExtraOption.GetType() == typeof(MoreCoinsExtraOption)) {
                        gameEvent.AddParam( "moreCoinsVideoShown", true );
                        gameEvent.AddParam( "purchaseShipShown", false.ToString());
                        gameEvent.AddParam( "upgradeButtonShown", false.ToString());
                    } else if (displayedExtraOption.GetType() == typeof(BuyNewShipExtraOption)) {
                        gameEvent.AddParam( "moreCoinsVideoShown", false );
                        gameEvent.AddParam( "purchaseShipShown", true.ToString());
                        gameEvent.AddParam( "upgradeButtonShown", false.ToString());
                    } else if (displayedExtraOption.GetType() == typeof(UpgradeShipExtraOption)) {
                        gameEvent.AddParam( "moreCoinsVideoShown", false );
                        gameEvent.AddParam( "purchaseShipShown", false.ToString());
                        gameEvent.AddParam( "upgradeButtonShown", true.ToString());
                    }
                } else {
                    gameEvent.AddParam( "moreCoinsVideoShown", false );
                    gameEvent.AddParam( "purchaseShipShown", false.ToString());
                    gameEvent.AddParam( "upgradeButtonShown", false.ToString());
                }

                // Same exact-type matching for the option the player used; null sends all three as
                // false.
                if (usedExtraOption != null) {
                    if (usedExtraOption.GetType() == typeof(MoreCoinsExtraOption)) {
                        gameEvent.AddParam( "upgradeButtonClicked", false.ToString());
                        gameEvent.AddParam( "purchaseShipClicked", false.ToString());
                        gameEvent.AddParam( "moreCoinsVideoWatched", true );
                    } else if (usedExtraOption.GetType() == typeof(BuyNewShipExtraOption)) {
                        gameEvent.AddParam( "upgradeButtonClicked", false.ToString());
                        gameEvent.AddParam( "purchaseShipClicked", true.ToString());
                        gameEvent.AddParam( "moreCoinsVideoWatched", false );
                    } else if (usedExtraOption.GetType() == typeof(UpgradeShipExtraOption)) {
                        gameEvent.AddParam( "upgradeButtonClicked", true.ToString());
                        gameEvent.AddParam( "purchaseShipClicked", false.ToString());
                        gameEvent.AddParam( "moreCoinsVideoWatched", false );
                    }
                } else {
                    gameEvent.AddParam( "upgradeButtonClicked", false.ToString());
                    gameEvent.AddParam( "purchaseShipClicked", false.ToString());
                    gameEvent.AddParam( "moreCoinsVideoWatched", false );
                }
            
            RecordEvent( gameEvent );
            // inGame is cleared before ForceUpload so the restarted loop's first pass is allowed
            // to upload this completion event.
            inGame = false;
            ForceUpload();
        }
        
        /// <summary>
        /// Stores the last option used; a later call replaces it, and only the value held when the
        /// run ends is reported.
        /// </summary>
        public void UsedExtraOption(ExtraOption extraOption) {
            usedExtraOption = extraOption;
        }

        /// <summary>
        /// Same for the option shown; only the last one set before the run ends is reported.
        /// </summary>
        public void DisplayedExtraOption(ExtraOption displayedOption) {
            displayedExtraOption = displayedOption;
        }
    }
}
