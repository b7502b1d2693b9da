using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelsara.Galaga
{
    /// <summary>
    /// The start: builds the scenes in code, as Unity's scene files would, registers the services and wires the flow.
    /// Each scene's root is filled while inactive and then activated, so Awake runs with every field set.
    /// </summary>
    public static partial class GameStart
    {
        public static void RegisterScenes()
        {
            SceneManager.RegisterSceneBuilder("Splash", BuildSplashScene);
            SceneManager.RegisterSceneBuilder("Main", BuildMain);
            SceneManager.RegisterSceneBuilder("CommandTester", BuildCommandTester);
        }

        /// <summary>
        /// The host's field commands (kill, collect, rescue, hit) report what happens in the play; false when the
        /// command is not one of them.
        /// </summary>
        public static bool RunFieldCommand(string[] words)
        {
            var handled = false;
            RunField(words, ref handled);
            return handled;
        }

        /// <summary>The play stand-in's part of RunFieldCommand: sets handled when it knows the command.</summary>
        static partial void RunField(string[] words, ref bool handled);

        private static void BuildCommandTester()
        {
            var root = new GameObject("CommandTester");
            root.AddComponent<CommandTester>();
        }

        /// <summary>Splash: the splash screen with its graphics, collider and music.</summary>
        static partial void BuildSplashScene();

        /// <summary>
        /// Main: the root is filled while inactive, part by part, then activated. Each part adds its objects and
        /// registers its services.
        /// </summary>
        private static void BuildMain()
        {
            var root = Create("Main");
            BuildMainServices(root);
            BuildMainData(root);
            BuildMainMenu(root);
            BuildMainRun(root);
            BuildMainShop(root);
            root.SetActive(true);
            StartMain(root);
        }

        /// <summary>Audio, application services, input, pools, camera and background.</summary>
        static partial void BuildMainServices(GameObject root);

        /// <summary>Save data, config, localization, game data, upgrades, cloud save.</summary>
        static partial void BuildMainData(GameObject root);

        /// <summary>The UI manager with the Menu and Upgrades screens; the game state machine.</summary>
        static partial void BuildMainMenu(GameObject root);

        /// <summary>The run: gameplay, sectors, grids, pickups, currencies, missions, maples, GameOver.</summary>
        static partial void BuildMainRun(GameObject root);

        /// <summary>Shop, purchases, offers, gacha, popups and the game-over options.</summary>
        static partial void BuildMainShop(GameObject root);

        /// <summary>What runs once the scene is active (for instance the first game state transition).</summary>
        static partial void StartMain(GameObject root);

        /// <summary>An inactive GameObject under the parent (or a root), to be filled before activation.</summary>
        private static GameObject Create(string name, Transform parent = null)
        {
            var gameObject = new GameObject(name);
            if (parent != null)
            {
                gameObject.transform.SetParent(parent, false);
            }
            else
            {
                gameObject.SetActive(false);
            }
            return gameObject;
        }
    }
}
