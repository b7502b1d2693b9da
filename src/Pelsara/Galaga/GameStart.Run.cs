/*
 * Builds every object of a game run at startup and links them together through SetField, which
 * returns its target so the calls chain, registering shared services in the service locator along
 * the way. BuildMainRun first creates the component objects, keeping enemy, pickup and message
 * templates under an inactive Prefabs object. It then hands the finished parts to
 * GameplayController in one chain. The Game and GameOver screens go under a UIManager that must
 * already exist under the root. RunField answers text commands against a run in play by looking
 * the controllers up in the locator when the command arrives.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Pelsara.Framework.Audio;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.GridSystem;
using Pelsara.Galaga.Gameplay.Miscellaneous;
using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Galaga.Gameplay.Player;
using Pelsara.Galaga.Gameplay.Score;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.Gameplay.Stage;
using Pelsara.Galaga.Gameplay.Visuals;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.Metagame.Maples;
using Pelsara.Galaga.Metagame.Missions;
using Pelsara.Galaga.Pooling;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.UI;
using Pelsara.Galaga.UI.Gameplay;
using Pelsara.Galaga.UI.InGame;
using Pelsara.Galaga.UI.Screens;
using Pelsara.Galaga.Warping;
using Pelsara.Implementation.Achievements;
using UnityEngine;
using UnityEngine.UI;
using Grid = Pelsara.Galaga.Gameplay.GridSystem.Grid;
using Locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator;

namespace Pelsara.Galaga
{
    public static partial class GameStart
    {
        /// <summary>
        /// The run: the stage event bus, the in-game currencies, the gameplay controller with its sector, stage
        /// flow, enemies, pickups, field, player, grids, score, pause, messages and boss flyby; the in-game screen
        /// "Game" with the stage intro and the score; the GameOver screen; missions, maples, warp sectors and achievements.
        /// Enemy, pickup and message prefabs wait inactive under Run/Prefabs. Data comes from Resources/Run.
        /// </summary>
        static partial void BuildMainRun(GameObject root)
        {
            var locator = Locator.Instance;
            var run = Create("Run", root.transform);
            var prefabs = Create("Prefabs", run.transform);
            // Deactivating the parent keeps every object created under it inactive in the
            // hierarchy, so these objects do not run as live gameplay and serve only as templates
            // handed to the managers.
            prefabs.SetActive(false);

            locator.RegisterInstance(new StageEventBusService());

            var currencies = Create("InGameCurrencies", run.transform);
            locator.RegisterInstance(currencies.AddComponent<InGameCoinsController>());
            locator.RegisterInstance(currencies.AddComponent<InGameCreditsController>());
            locator.RegisterInstance(currencies.AddComponent<InGameWarpCapsulesController>());

            var gameplay = Create("Gameplay", run.transform).AddComponent<GameplayController>();
            locator.RegisterInstance(gameplay);

            var sector = Create("Sector", gameplay.transform);
            // The StageClearer sits on the sector's own object and is injected into the
            // SectorController through the same chained SetField.
            var sectorController = sector.AddComponent<SectorController>().SetField("stageClearer", sector.AddComponent<StageClearer>());
            // Fills the controller from the JSON text of Resources/Run/Sectors. If that asset is
            // absent, Resources.Load returns null and reading .text throws, stopping the build
            // here.
            ConfigLoader.Populate(sectorController, Resources.Load<TextAsset>("Run/Sectors").text);

            var field = Create("Field", gameplay.transform).AddComponent<FieldController>();
            locator.RegisterInstance(field);

            var enemyManager = Create("Enemies", gameplay.transform).AddComponent<EnemyManager>();
            var enemyPrefabs = new List<EnemyShip>();
            // One template per Enemy.Type value, in the order Enum.GetValues returns them
            // (ascending by value), so positions in enemyPrefabs follow the enum's values.
            foreach (Enemy.Type type in Enum.GetValues(typeof(Enemy.Type)))
            {
                var enemy = Create(type.ToString(), prefabs.transform);
                // Only Maple gets the MapleEnemyShip component. Every other type, BossGalaga
                // included, gets a plain EnemyShip with its type field set.
                enemyPrefabs.Add((type == Enemy.Type.Maple ? enemy.AddComponent<MapleEnemyShip>() : enemy.AddComponent<EnemyShip>()).SetField("type", type));
            }
            enemyManager.SetField("enemyPrefabs", enemyPrefabs.ToArray());
            // A second BossGalaga template, apart from the one the loop already put in
            // enemyPrefabs, given to GameplayController as bossPrefab.
            var boss = Create("Boss", prefabs.transform).AddComponent<EnemyShip>().SetField("type", Enemy.Type.BossGalaga);

            var pickUpController = Create("PickUps", gameplay.transform).AddComponent<PickUpController>();
            pickUpController.SetField("pickUpPrefabs", BuildPickUpPrefabs(prefabs.transform));

            var player = BuildPlayer(gameplay.transform);
            var gridController = BuildGrids(gameplay.transform);
            var stageFlow = Create("StageFlow", gameplay.transform).AddComponent<StageFlow>();

            // Five point values are fixed here and stored in the ScoreController as
            // pointsPerEnemyType.
            var score = Create("Score", gameplay.transform).AddComponent<ScoreController>().SetField("pointsPerEnemyType", new[] { 50, 80, 150, 100, 500 });
            locator.RegisterInstance(score);
            locator.RegisterInstance(Create("Pause", gameplay.transform).AddComponent<PauseController>());

            // A single message template with two Text lines, kept under Prefabs;
            // MessageDisplayService receives it as messagePrefab.
            var message = Create("Message", prefabs.transform).AddComponent<MessageDisplay>();
            message.SetField("firstLine", Create("FirstLine", message.transform).AddComponent<Text>());
            message.SetField("secondLine", Create("SecondLine", message.transform).AddComponent<Text>());
            locator.RegisterInstance(Create("Messages", gameplay.transform).AddComponent<MessageDisplayService>().SetField("messagePrefab", message));

            var flyby = Create("BossFlyby", gameplay.transform);
            var flybyBoss = Create("FlybyBoss", flyby.transform).AddComponent<Animation>();
            flybyBoss.clip = AnimationClip.Create("BossFlyby", 5f);
            // CreateClip makes a silent mono clip at 44100 Hz, so 2 seconds is 88200 samples.
            var flybyAudio = new AudioContext { Clip = CreateClip("BossFlyby", 2f), Options = AudioOption.Sound_2D };
            flyby.AddComponent<BossFlyby>().SetField("bossAnimation", flybyBoss).SetField("bossAudio", flybyAudio);

            // The true argument includes inactive children. The UIManager has to be built under
            // root before this method runs, otherwise indexing [0] on the empty array throws.
            var uiManager = root.GetComponentsInChildren<UIManager>(true)[0];
            var game = Create("Game", uiManager.transform);
            game.SetActive(false);
            game.AddComponent<UIBaseScreen>();
            // The score text lives on the Game screen while its ScoreController sits under
            // Gameplay, so the UI and the gameplay side are linked here.
            score.SetField("scoreText", Create("ScoreText", game.transform).AddComponent<Text>());
            var stageIntro = Create("StageIntro", game.transform).AddComponent<StageIntro>();
            var shipOverlay = Create("ShipOverlay", stageIntro.transform).AddComponent<Image>();
            shipOverlay.sprite = Sprite.Create("ShipOverlay");
            stageIntro.SetField("shipOverlay", shipOverlay);

            // All wiring to GameplayController happens in one chain after every part exists. The
            // two balance assets are loaded from Resources/Run at this point.
            gameplay.SetField("sectorController", sectorController)
                .SetField("stageFlow", stageFlow)
                .SetField("enemyManager", enemyManager)
                .SetField("pickUpController", pickUpController)
                .SetField("fieldController", field)
                .SetField("player", player)
                .SetField("gridController", gridController)
                .SetField("stageIntro", stageIntro)
                .SetField("stagesBalance", ConfigLoader.Load<StagesBalance>("Run/StagesBalance"))
                .SetField("waveEventBalance", ConfigLoader.Load<WaveEventBalance>("Run/WaveEventBalance"))
                .SetField("bossPrefab", boss);

            // GameOver must exist before the shop setup runs, because BuildExtraOptions fetches it
            // by name through the UIManager.
            BuildGameOverScreen(uiManager.transform);

            locator.RegisterInstance(new WarpSectorService());
            locator.RegisterInstance(new AchievementsController());
            locator.RegisterInstance(Create("Missions", run.transform).AddComponent<MissionService>());
            locator.RegisterInstance(Create("Maples", run.transform).AddComponent<MapleSpawningService>());
        }

        /// <summary>
        /// One prefab for each pickup type that has a pickup class.
        /// </summary>
        private static PickUp[] BuildPickUpPrefabs(Transform prefabs)
        {
            // Five templates go in directly, each with its PickUpType set. The IncreaseShotsPickUp
            // component is paired with PickUpType.CloneShip.
            var pickUps = new List<PickUp>
            {
                Create("AbilityPickUp", prefabs).AddComponent<AbilityPickUp>().SetField("type", PickUpType.Ability),
                Create("IncreaseShotsPickUp", prefabs).AddComponent<IncreaseShotsPickUp>().SetField("type", PickUpType.CloneShip),
                Create("CoinsPickUp", prefabs).AddComponent<CoinsPickUp>().SetField("type", PickUpType.Coins),
                Create("FireRatePickUp", prefabs).AddComponent<FireRatePickUp>().SetField("type", PickUpType.FireRate).SetField("boostConfiguration", new FireRateBoost()),
                Create("CreditsPickUp", prefabs).AddComponent<CreditsPickUp>().SetField("type", PickUpType.Credits)
            };
            // The hyperspace coins pickup needs a LensFlare child and a shine curve, so it is
            // built apart and appended last, making six templates in all.
            var hyperspaceCoins = Create("HyperspaceCoinsPickUp", prefabs).AddComponent<HyperspaceCoinsPickUp>();
            Create("Flare", hyperspaceCoins.transform).AddComponent<LensFlare>();
            // The shine curve is 0 at time 0, peaks at 1 at time 0.5 and returns to 0 at time 1, a
            // single rise and fall.
            hyperspaceCoins.SetField("type", PickUpType.HyperSpaceCoins).SetField("shineCurve", new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f)));
            pickUps.Add(hyperspaceCoins);
            return pickUps.ToArray();
        }

        /// <summary>
        /// The player with one ship at the bottom of the field.
        /// </summary>
        private static PlayerController BuildPlayer(Transform parent)
        {
            var player = Create("Player", parent);
            player.transform.localPosition = new Vector3(0f, -40f, 0f);
            var ship = Create("PlayerShip", player.transform);
            var model = Create("Model", ship.transform);
            model.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Shader Forge/PlayerShip")) { name = "PlayerShip" };
            var renderers = ship.AddComponent<RenderersController>().SetField("renderers", new List<Renderer> { model.GetComponent<MeshRenderer>() });
            // This is the collider that the hit command in RunField passes to the debris hazard.
            ship.AddComponent<Collider>();
            var playerShip = ship.AddComponent<PlayerShip>().SetField("playerShipModel", model).SetField("renderersController", renderers);
            // PlayerController starts with this single ship in playerShips. RunField reads that
            // list to choose the ship each command acts on.
            return player.AddComponent<PlayerController>().SetField("playerShips", new List<PlayerShip> { playerShip });
        }

        /// <summary>
        /// The grids from Resources/Run/Grids (a name and a pattern each: one digit a slot, the enemy type the
        /// slot takes, one line a row), their progression by sector, and the controller that selects them.
        /// </summary>
        private static GridController BuildGrids(Transform parent)
        {
            var grids = Create("Grids", parent);
            // The JSON is one object mapping each grid name to its pattern string. Each entry
            // becomes a child of Grids named after its key.
            var patterns = JsonSerializer.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>("Run/Grids").text);
            foreach (var pattern in patterns)
            {
                var grid = Create(pattern.Key, grids.transform);
                grid.AddComponent<Animation>();
                var slots = new List<GridSlot>();
                // Rows are split on '\n' alone, and every remaining character becomes a slot, so
                // rows may differ in length.
                string[] rows = pattern.Value.Split('\n');
                for (int row = 0; row < rows.Length; row++)
                {
                    for (int column = 0; column < rows[row].Length; column++)
                    {
                        // Slots are numbered row by row across the whole grid. slots.Count is read
                        // before the add, so it serves as both the name suffix and the index.
                        var slot = Create("Slot" + slots.Count, grid.transform).AddComponent<GridSlot>();
                        // Slots are 4 units apart. For pattern "12\n34", the slot at row 1, column
                        // 1 gets position (4, -4, 0), index 3 and enemy type '4' - '0' = 4.
                        slot.transform.localPosition = new Vector3(column * 4f, -row * 4f, 0f);
                        slot.SetEnemiesType(rows[row][column] - '0');
                        slot.SetIndex(slots.Count);
                        slots.Add(slot);
                    }
                }
                grid.AddComponent<Grid>().SetField("gridPattern", pattern.Value).SetField("slots", slots.ToArray());
            }
            // GridController sits on the Grids parent. It gets progression data from
            // Resources/Run/GridProgressionBalance and a freshly created TransformationBalance
            // holding default values.
            return grids.AddComponent<GridController>()
                .SetField("gridProgressionBalance", ConfigLoader.Load<GridProgressionBalance>("Run/GridProgressionBalance"))
                .SetField("transformationBalance", ScriptableObject.CreateInstance<TransformationBalance>());
        }

        /// <summary>
        /// The GameOver screen, among the UI manager's screens: its Home button resets the game, which returns
        /// to the Menu.
        /// </summary>
        private static void BuildGameOverScreen(Transform screens)
        {
            var gameOver = Create("GameOver", screens);
            gameOver.SetActive(false);
            gameOver.AddComponent<UIBaseScreen>();
            Create("Title", gameOver.transform).AddComponent<Text>().text = "GAME OVER";
            CreateButton("Home", gameOver.transform, null, CreateClickSound()).onClick.AddListener(() =>
            {
                // The state machine is looked up on click, not at build time, so it need not be
                // registered yet when this screen is built.
                Locator.Instance.GetService<GameStateMachine>().DoTransition<ResetGameTransition>();
            });
        }

        /// <summary>
        /// The field commands of the play stand-in: kill &lt;Enemy.Type or all&gt;, collect &lt;PickUpType&gt;,
        /// rescue, hit.
        /// </summary>
        static partial void RunField(string[] words, ref bool handled)
        {
            // words must hold at least one entry, since words[0] is read unguarded. Any other
            // first word returns without touching handled.
            if (words[0] != "kill" && words[0] != "collect" && words[0] != "rescue" && words[0] != "hit")
            {
                return;
            }
            // From here the command counts as handled even when no run is in play; in that case
            // the only answer is the log message below.
            handled = true;
            var gameplay = Locator.Instance.GetService<GameplayController>();
            var gameStateMachine = Locator.Instance.GetService<GameStateMachine>();
            if (gameplay == null || !(gameStateMachine.CurrentState is PlayGameState))
            {
                Debug.Log("No run in play");
                return;
            }

            var player = gameplay.Player;
            switch (words[0])
            {
                case "kill":
                    string target = words.Length > 1 ? words[1] : "all";
                    int killed = 0;
                    // The loop walks a copy of Enemies, so it is unaffected if Remove takes the
                    // enemy out of that collection. With no second word the target is "all", and
                    // an unknown name matches nothing and reports 0.
                    foreach (var enemy in gameplay.EnemyManager.Enemies.ToArray())
                    {
                        // Type names compare case-insensitively, so "maple" matches
                        // Enemy.Type.Maple.
                        if (target == "all" || string.Equals(enemy.Type.ToString(), target, StringComparison.OrdinalIgnoreCase))
                        {
                            enemy.Remove(Enemy.RemoveCause.DestroyedByPlayer);
                            killed++;
                        }
                    }
                    Debug.Log("Killed " + killed);
                    break;
                case "collect":
                    PickUpType type;
                    PickUp pickUp = null;
                    // The pickup is spawned only if the name parses (case-insensitive;
                    // Enum.TryParse also accepts numeric strings) and the player has a ship. It
                    // appears at the first ship's position.
                    if (words.Length > 1 && Enum.TryParse(words[1], true, out type) && player.PlayerShips.Count > 0)
                    {
                        pickUp = gameplay.PickUpController.SpawnPickUp(type, player.PlayerShips[0].transform.position);
                    }
                    // One message covers every failure: a missing or unknown name, no ships, or
                    // SpawnPickUp returning null.
                    if (pickUp == null)
                    {
                        Debug.Log("No pickup " + (words.Length > 1 ? words[1] : ""));
                        break;
                    }
                    // Collection is forced by calling the hit handler directly with the first
                    // ship, without waiting for movement or physics.
                    pickUp.HitByPlayerShip(player.PlayerShips[0]);
                    Debug.Log("Collected " + pickUp.Type);
                    break;
                case "rescue":
                    player.RescueShip();
                    Debug.Log("Ships: " + player.PlayerShips.Count);
                    break;
                case "hit":
                    if (player.PlayerShips.Count > 0)
                    {
                        // A debris hazard spawns on the last ship, and its trigger meets the ship's collider.
                        Transform ship = player.PlayerShips[player.PlayerShips.Count - 1].transform;
                        PoolMember hazard = SimplePool.SpawnType(GameplayPoolType.DebrisHazard, ship.position, Quaternion.identity);
                        // SendMessage calls OnTriggerEnter on the hazard's components at once,
                        // with the ship's collider as argument. With the default options, Unity
                        // logs an error if no component has that method.
                        hazard.gameObject.SendMessage("OnTriggerEnter", ship.GetComponent<Collider>());
                        // The hazard goes back to the pool straight after the simulated hit, so it
                        // never stays in the scene.
                        hazard.Despawn();
                    }
                    Debug.Log("Ships: " + player.PlayerShips.Count);
                    break;
            }
        }
    }
}
