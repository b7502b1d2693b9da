/*
 * Gives the run tests a short way to reach the run's controllers and to play through field
 * commands. Each property looks the service up again on every access, so it follows whatever
 * instance the last scene load registered. Field hands a command to the game's field command
 * handler and then runs one frame.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.StateMachine.Play;
using UnityEngine;

namespace Tests.Run
{
    /// <summary>The run's controllers, and the field commands the host types during a run.</summary>
    internal static class RunScene
    {
        public static GameplayController Gameplay { get { return ServiceLocator.Instance.GetService<GameplayController>(); } }
        public static GameStateMachine GameStateMachine { get { return ServiceLocator.Instance.GetService<GameStateMachine>(); } }
        public static PlayStateMachine PlayStateMachine { get { return ServiceLocator.Instance.GetService<PlayStateMachine>(); } }

        public static void Field(string command)
        {
            // The command text is split on single spaces, so "kill all" becomes two words.
            if (!GameStart.RunFieldCommand(command.Split(' ')))
            {
                // An unrecognized command throws, so a mistyped command fails the test instead of
                // doing nothing.
                throw new InvalidOperationException("not a field command");
            }
            // One frame runs so the command's effects are in place before the caller asserts.
            Engine.RunFrame();
        }
    }
}
