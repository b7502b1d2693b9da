using System;
using System.Collections.Generic;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga;
using Pelsara.Galaga.Gameplay.PlayerData;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Tests.Menu
{
    /// <summary>
    /// The Main scene built by the start in a fresh working folder, with an optional save file written by hand,
    /// and the host's way of finding what is on screen.
    /// </summary>
    internal static class MenuScene
    {
        public static PlayerSaveData SaveData { get { return ServiceLocator.Instance.GetService<IPlayerSaveDataService>().PlayerSaveData; } }

        public static string SaveFile { get { return Path.Combine(Application.persistentDataPath, PlayerSaveDataService.FILE_NAME); } }

        /// <summary>A fresh engine, services and working folder; the save file holds the JSON when one is given.</summary>
        public static void Reset(string saveJson = null)
        {
            UnityEngine.Engine.Reset();
            ServiceLocator.Instance.RemoveAll();
            string folder = Path.Combine(Path.GetTempPath(), "menu-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            if (saveJson != null)
            {
                File.WriteAllText(SaveFile, saveJson);
            }
        }

        public static void LoadMain(string saveJson = null)
        {
            Reset(saveJson);
            GameStart.RegisterScenes();
            SceneManager.LoadScene("Main");
            UnityEngine.Engine.RunFrame();
        }

        public static List<T> Active<T>(string name) where T : Component
        {
            var found = new List<T>();
            foreach (var root in SceneManager.GetRootGameObjects())
            {
                foreach (var component in root.GetComponentsInChildren<T>())
                {
                    if (component.name == name)
                    {
                        found.Add(component);
                    }
                }
            }
            return found;
        }

        public static string TextOf(string name, int index = 0)
        {
            return Active<Text>(name)[index].text;
        }

        /// <summary>The host's click: the n-th active button so named, if it is interactable.</summary>
        public static void Click(string name, int index = 0)
        {
            Button button = Active<Button>(name)[index];
            if (!button.interactable)
            {
                throw new InvalidOperationException(name + " is off");
            }
            button.onClick.Invoke();
            UnityEngine.Engine.RunFrame();
        }
    }
}
