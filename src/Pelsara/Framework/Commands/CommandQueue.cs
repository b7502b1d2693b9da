/*
 * Lets a command queue act as a single command, running its next command on Execute and its last
 * on Revert.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.Commands
{
    public class CommandQueue : CommandQueueBase, ICommand
    {
        public void Execute(Action callback)
        {
            ExecuteNextCommand(callback);
        }

        public void Revert(Action callback)
        {
            RevertLastCommand(callback);
        }
    }
}
