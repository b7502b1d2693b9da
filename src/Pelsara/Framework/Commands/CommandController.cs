using System;

namespace Pelsara.Framework.Commands
{
    /// <summary>
    /// The command service. Execute and Revert run one step of the commands added; with autoMoveNext
    /// they go on through every step left, and the callback runs once at the end.
    /// </summary>
    public class CommandController : CommandQueueBase, ICommandService
    {
        /// <summary>
        /// The command whose step is running; it still names that command while ExecuteCallback or
        /// RevertCallback runs.
        /// </summary>
        protected ICommand currentCommand;

        private bool autoMoveNext;
        private Action callback;

        public bool DidDoRevert { get; private set; }

        public void Execute(bool autoMoveNext, Action callback)
        {
            DidDoRevert = false;
            this.autoMoveNext = autoMoveNext;
            this.callback = callback;

            currentCommand = NextCommand;
            ExecuteNextCommand(ExecuteCallback);
        }

        public void Revert(bool autoMoveNext, Action callback)
        {
            DidDoRevert = true;
            this.autoMoveNext = autoMoveNext;
            this.callback = callback;

            currentCommand = LastCommand;
            RevertLastCommand(RevertCallback);
        }

        protected virtual void ExecuteCallback()
        {
            if (autoMoveNext && HasNextCommand)
            {
                currentCommand = NextCommand;
                ExecuteNextCommand(ExecuteCallback);
            }
            else
            {
                Finish();
            }
        }

        protected virtual void RevertCallback()
        {
            if (autoMoveNext && HasLastCommand)
            {
                currentCommand = LastCommand;
                RevertLastCommand(RevertCallback);
            }
            else
            {
                Finish();
            }
        }

        private void Finish()
        {
            Action finished = callback;
            callback = null;
            if (finished != null)
            {
                finished();
            }
        }
    }
}
