/*
 * Logs the current command after each execute or revert, then hands off to the base callback.
 */
using UnityEngine;

namespace Pelsara.Framework.Commands
{
    public class DebugCommandController : CommandController
    {
        protected override void ExecuteCallback()
        {
            // This logs before calling base, so it shows currentCommand as it was before the base
            // handler runs.
            Debug.LogFormat("Executed {0}", currentCommand);
            base.ExecuteCallback();
        }

        protected override void RevertCallback()
        {
            Debug.LogFormat("Reverted {0}", currentCommand);
            base.RevertCallback();
        }
    }
}
