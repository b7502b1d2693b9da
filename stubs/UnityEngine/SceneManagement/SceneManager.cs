// Part of the Unity stand-in: SceneManager, whose scenes are built in code by builders that the start registers.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pendingScene;

        /// <summary>
        /// Stand-in only: the code that builds the named scene.
        /// </summary>
        public static void RegisterSceneBuilder(string name, Action build)
        {
            builders[name] = build;
        }

        /// <summary>
        /// At the end of the frame (at once when no frame is running) every GameObject not kept by
        /// DontDestroyOnLoad is destroyed, then the scene's builder runs.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: no builder is registered for it.");
                return;
            }
            Debug.Log("Loading scene " + sceneName);
            if (Engine.inFrame)
            {
                pendingScene = sceneName;
            }
            else
            {
                Load(sceneName);
            }
        }

        /// <summary>
        /// Stand-in only: the GameObjects at the top of the tree, kept ones included.
        /// </summary>
        public static GameObject[] GetRootGameObjects()
        {
            return Engine.roots.ToArray();
        }

        internal static void LoadPendingScene()
        {
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                Load(sceneName);
            }
        }

        internal static void ResetScenes()
        {
            builders.Clear();
            pendingScene = null;
        }

        private static void Load(string sceneName)
        {
            Engine.DestroyScene();
            builders[sceneName]();
        }
    }
}
