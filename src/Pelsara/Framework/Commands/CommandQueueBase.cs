using System;
using System.Collections.Generic;

namespace Pelsara.Framework.Commands
{
    /// <summary>
    /// Commands split between an execute queue (not yet run, next first) and a revert queue (run,
    /// most recent last). Each call runs or reverts one step: a nested queue counts one step per
    /// command inside it, and sits in both queues while it is partly run.
    /// </summary>
    public abstract class CommandQueueBase
    {
        private readonly List<ICommand> executeQueue = new List<ICommand>();
        private readonly List<ICommand> revertQueue = new List<ICommand>();

        /// <summary>
        /// True while the next command in the execute queue is a nested queue that is partly run, and
        /// so also the last command in the revert queue.
        /// </summary>
        private bool partlyRun;

        public bool HasNextCommand
        {
            get { return executeQueue.Count > 0; }
        }

        public bool HasLastCommand
        {
            get { return revertQueue.Count > 0; }
        }

        protected ICommand NextCommand
        {
            get { return HasNextCommand ? executeQueue[0] : null; }
        }

        protected ICommand LastCommand
        {
            get { return HasLastCommand ? revertQueue[revertQueue.Count - 1] : null; }
        }

        public void AddCommand(ICommand command)
        {
            executeQueue.Add(command);
        }

        /// <summary>
        /// Runs the next step, then calls callback; with nothing left to run, calls it at once.
        /// </summary>
        protected void ExecuteNextCommand(Action callback)
        {
            ICommand command = NextCommand;
            if (command == null)
            {
                callback();
                return;
            }

            command.Execute(() =>
            {
                if (!partlyRun)
                {
                    revertQueue.Add(command);
                }
                partlyRun = HasMoreSteps(command, true);
                if (!partlyRun)
                {
                    executeQueue.RemoveAt(0);
                }
                callback();
            });
        }

        /// <summary>
        /// Reverts the most recent step, then calls callback; with nothing left to revert, calls it at
        /// once.
        /// </summary>
        protected void RevertLastCommand(Action callback)
        {
            ICommand command = LastCommand;
            if (command == null)
            {
                callback();
                return;
            }

            command.Revert(() =>
            {
                if (!partlyRun)
                {
                    executeQueue.Insert(0, command);
                }
                partlyRun = HasMoreSteps(command, false);
                if (!partlyRun)
                {
                    revertQueue.RemoveAt(revertQueue.Count - 1);
                }
                callback();
            });
        }

        public void ClearExecuteQueue()
        {
            executeQueue.Clear();
            partlyRun = false;
        }

        public void ClearRevertQueue()
        {
            revertQueue.Clear();
            partlyRun = false;
        }

        private static bool HasMoreSteps(ICommand command, bool executing)
        {
            var queue = command as CommandQueueBase;
            if (queue == null)
            {
                return false;
            }
            return executing ? queue.HasNextCommand : queue.HasLastCommand;
        }
    }
}
