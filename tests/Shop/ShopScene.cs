using System;
using System.Collections.Generic;
using System.IO;
using DeltaDNA;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.UI;
using Pelsara.Implementation.InAppPurchases;
using Prime31;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Tests.Shop
{
    using Engine = UnityEngine.Engine;

    /// <summary>
    /// The Main scene built by the start in a fresh working folder (with a save file when given), and the host's
    /// ways of looking at it and clicking.
    /// </summary>
    internal static class ShopScene
    {
        public static PlayerSaveData SaveData { get { return ServiceLocator.Instance.GetService<IPlayerSaveDataService>().PlayerSaveData; } }
        public static InAppPurchaseController InApp { get { return ServiceLocator.Instance.GetService<InAppPurchaseController>(); } }
        public static UIManager UIManager { get { return ServiceLocator.Instance.GetService<UIManager>(); } }

        public static void LoadMain(string saveJson = null)
        {
            Engine.Reset();
            ServiceLocator.Instance.RemoveAll();
            EtceteraAndroid.ScheduledNotifications.Clear();
            string folder = Path.Combine(Path.GetTempPath(), "shop-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            if (saveJson != null)
            {
                File.WriteAllText(Path.Combine(Application.persistentDataPath, PlayerSaveDataService.FILE_NAME), saveJson);
            }
            GameStart.RegisterScenes();
            SceneManager.LoadScene("Main");
            Engine.RunFrame();
        }

        /// <summary>A save whose install date lies the hours in the past.</summary>
        public static string InstalledHoursAgo(double hours, string more = "")
        {
            return "{ \"installDate\": " + DateTime.Now.AddHours(-hours).Ticks + more + " }";
        }

        public static List<T> Active<T>(string name) where T : Component
        {
            var found = new List<T>();
            foreach (var root in SceneManager.GetRootGameObjects())
            {
                foreach (T component in root.GetComponentsInChildren<T>())
                {
                    if (component.name == name)
                        found.Add(component);
                }
            }
            return found;
        }

        public static List<string> Texts(string name)
        {
            return Active<Text>(name).ConvertAll(text => text.text);
        }

        public static bool IsShown(string screenName)
        {
            return UIManager.GetScreenByName(screenName).gameObject.activeInHierarchy;
        }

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

        /// <summary>Play, a touch past the stage intro, then hits until the last ship is lost and GameOver shows.</summary>
        public static void PlayUntilGameOver()
        {
            ServiceLocator.Instance.GetService<GameStateMachine>().DoTransition<StartGameTransition>();
            Engine.RunFrame();
            Engine.RunFrame();
            PointerInput.Down(Vector2.zero);
            Engine.RunFrame();
            PointerInput.Up(Vector2.zero);
            for (int i = 0; i < 10 && !IsShown("GameOver"); i++)
            {
                GameStart.RunFieldCommand(new[] { "hit" });
                Engine.Run(3f);
            }
        }

        /// <summary>The events uploaded so far (queued ones are uploaded first), one JSON line each.</summary>
        public static string[] UploadedEvents()
        {
            DDNA.Instance.Upload();
            string file = Path.Combine(Application.persistentDataPath, "analytics.jsonl");
            return File.Exists(file) ? File.ReadAllLines(file) : new string[0];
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
