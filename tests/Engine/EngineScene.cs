using System.Reflection;
using Pelsara.Galaga;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Tests.EngineParts
{
    /// <summary>Main's services part built as the start does, and what the audio plays.</summary>
    internal static class EngineScene
    {
        /// <summary>A Main root holding only what BuildMainServices puts in it, activated.</summary>
        public static GameObject BuildMainServices()
        {
            var root = new GameObject("Main");
            root.SetActive(false);
            typeof(GameStart).GetMethod("BuildMainServices", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { root });
            root.SetActive(true);
            return root;
        }

        /// <summary>Whether an AudioSource is playing the clip so named.</summary>
        public static bool Playing(string clipName)
        {
            foreach (GameObject root in SceneManager.GetRootGameObjects())
            {
                foreach (AudioSource source in root.GetComponentsInChildren<AudioSource>())
                {
                    if (source.isPlaying && source.clip.name == clipName)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
