/*
 * A command that only logs its message on execute or revert, then calls the callback at once.
 */
using System;
using UnityEngine;

namespace Pelsara.Framework.Commands
{
    public class LogCommand : ICommand
    {
        private string message;

        public LogCommand(string message)
        {
            this.message = message;
        }

        public void Execute(Action callback)
        {
            Debug.LogFormat("EXECUTE: {0}", message);

            // The callback is invoked synchronously before Execute returns, and a null callback
            // throws here.
            callback.Invoke();
        }

        public void Revert(Action callback)
        {
            Debug.LogFormat("REVERT: {0}", message);

            callback.Invoke();
        }
    }
}
