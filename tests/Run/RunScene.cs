using System;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.StateMachine.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Tests.Run
{
    using Engine = UnityEngine.Engine;

    /// <summary>
    /// The Main scene built by the start in a fresh working folder, and a run started in it as the host does.
    /// </summary>
    internal static class RunScene
    {
        public static GameplayController Gameplay { get { return ServiceLocator.Instance.GetService<GameplayController>(); } }
        public static GameStateMachine GameStateMachine { get { return ServiceLocator.Instance.GetService<GameStateMachine>(); } }
        public static IPlayerSaveDataService SaveData { get { return ServiceLocator.Instance.GetService<IPlayerSaveDataService>(); } }

        public static void LoadMain()
        {
            Engine.Reset();
            ServiceLocator.Instance.RemoveAll();
            string folder = Path.Combine(Path.GetTempPath(), "run-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            GameStart.RegisterScenes();
            SceneManager.LoadScene("Main");
            Engine.RunFrame();
        }

        /// <summary>Play, then a touch ends the stage intro.</summary>
        public static void StartRun()
        {
            GameStateMachine.DoTransition<StartGameTransition>();
            Engine.RunFrame();
            Engine.RunFrame();
            PointerInput.Down(Vector2.zero);
            Engine.RunFrame();
            PointerInput.Up(Vector2.zero);
        }

        public static void Field(string command)
        {
            Assert(GameStart.RunFieldCommand(command.Split(' ')));
            Engine.RunFrame();
        }

        private static void Assert(bool handled)
        {
            if (!handled)
                throw new InvalidOperationException("not a field command");
        }
    }
}
