/*
 * Checks running and undoing commands: CommandTester driven by keys, CommandController with a
 * nested CommandQueue in auto and step modes, and the debug controller's report of each finished
 * command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pelsara.Framework.Commands;
using UnityEngine;
using Xunit;

namespace Tests.Framework
{
    [Collection("Engine")]
    public class CommandTests
    {
        /// <summary>
        /// Step logs +name or -name and calls its callback at once, so a whole chain of commands
        /// completes inside one call.
        /// </summary>
        private class Step : ICommand
        {
            private readonly string name;
            private readonly List<string> log;

            public Step(string name, List<string> log)
            {
                this.name = name;
                this.log = log;
            }

            public void Execute(Action callback)
            {
                log.Add("+" + name);
                callback();
            }

            public void Revert(Action callback)
            {
                log.Add("-" + name);
                callback();
            }

            public override string ToString()
            {
                return name;
            }
        }

        private static string[] CaptureLines(Action action)
        {
            // Splits captured console output into trimmed lines for filtering.
            return TestScene.Printed(action).Split('\n').Select(line => line.Trim()).ToArray();
        }

        [Fact]
        public void CommandTesterStepsRevertsAndThenRunsEverythingLeft()
        {
            Engine.Reset();
            string[] lines = CaptureLines(() =>
            {
                new GameObject("CommandTester").AddComponent<CommandTester>();
                Engine.RunFrame();
                // Right steps forward, Left reverts the last step, and Space runs all the rest;
                // the final Right adds no filtered lines, since the expected list ends there.
                foreach (KeyCode key in new[] { KeyCode.RightArrow, KeyCode.RightArrow, KeyCode.LeftArrow, KeyCode.Space, KeyCode.RightArrow })
                {
                    Input.PressKey(key);
                    Engine.RunFrame();
                }
            });

            // Log 2 runs a second time after its revert, then logs 3 to 7 and 11 to 77 follow,
            // with one Finished Execute for the whole run.
            var expected = new List<string> { "EXECUTE: Log 1", "Finished Execute", "EXECUTE: Log 2", "Finished Execute", "REVERT: Log 2", "Finished Revert" };
            expected.AddRange(new[] { "2", "3", "4", "5", "6", "7", "11", "22", "33", "44", "55", "66", "77" }.Select(log => "EXECUTE: Log " + log));
            expected.Add("Finished Execute");
            Assert.Equal(expected, lines.Where(line => line.StartsWith("EXECUTE") || line.StartsWith("REVERT") || line.StartsWith("Finished")));
        }

        [Fact]
        public void AutoRevertUndoesMostRecentFirstAndExecuteResumesFromThere()
        {
            var log = new List<string>();
            var queue = new CommandQueue();
            queue.AddCommand(new Step("a1", log));
            queue.AddCommand(new Step("a2", log));
            var controller = new CommandController();
            controller.AddCommand(queue);
            controller.AddCommand(new Step("b", log));

            controller.Execute(true, () => log.Add("executed"));
            controller.Revert(true, () => log.Add("reverted"));
            controller.Execute(false, () => log.Add("stepped"));

            // Auto revert undoes b, then the queue's a2 before a1; a step execute then runs only
            // a1, inside the queue.
            Assert.Equal(new[] { "+a1", "+a2", "+b", "executed", "-b", "-a2", "-a1", "reverted", "+a1", "stepped" }, log);
        }

        [Fact]
        public void TheCallbackStillNamesTheCommandThatFinished()
        {
            var log = new List<string>();
            var controller = new DebugCommandController();
            controller.AddCommand(new Step("x", log));
            controller.AddCommand(new Step("y", log));

            string[] lines = CaptureLines(() => controller.Execute(true, () => { }));

            // Each Executed line names its own command, x then y.
            Assert.Equal(new[] { "Executed x", "Executed y" }, lines.Where(line => line.StartsWith("Executed")));
        }
    }
}
