using System;
using System.Collections.Generic;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.StateMachine.Game;
using Prime31;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Tests
{
    /// <summary>
    /// A fresh engine, services and working folder (with a save file when given), the Main scene built by the start,
    /// and the host's ways of looking at it, clicking and playing.
    /// </summary>
    internal static class TestScene
    {
        public static IPlayerSaveDataService SaveService { get { return ServiceLocator.Instance.GetService<IPlayerSaveDataService>(); } }
        public static PlayerSaveData SaveData { get { return SaveService.PlayerSaveData; } }
        public static string SaveFile { get { return Path.Combine(Application.persistentDataPath, PlayerSaveDataService.FILE_NAME); } }

        /// <summary>A fresh engine, services and working folder; the save file holds the JSON when one is given.</summary>
        public static void Reset(string saveJson = null)
        {
            Engine.Reset();
            ServiceLocator.Instance.RemoveAll();
            EtceteraAndroid.ScheduledNotifications.Clear();
            string folder = Path.Combine(Path.GetTempPath(), "tests-" + Guid.NewGuid().ToString("N"));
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
            Engine.RunFrame();
        }

        public static List<T> Active<T>(string name) where T : Component
        {
            var found = new List<T>();
            foreach (GameObject root in SceneManager.GetRootGameObjects())
            {
                found.AddRange(Array.FindAll(root.GetComponentsInChildren<T>(), component => component.name == name));
            }
            return found;
        }

        public static List<string> Texts(string name)
        {
            return Active<Text>(name).ConvertAll(text => text.text);
        }

        public static string TextOf(string name, int index = 0)
        {
            return Texts(name)[index];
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
            Engine.RunFrame();
        }

        /// <summary>Play, then a touch ends the stage intro.</summary>
        public static void StartRun()
        {
            ServiceLocator.Instance.GetService<GameStateMachine>().DoTransition<StartGameTransition>();
            Engine.RunFrame();
            Engine.RunFrame();
            PointerInput.Down(Vector2.zero);
            Engine.RunFrame();
            PointerInput.Up(Vector2.zero);
        }

        /// <summary>Runs the action and returns what it printed.</summary>
        public static string Printed(Action action)
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }
    }
}
