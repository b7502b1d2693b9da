/*
 * Command queue contract: commands are added, then run forward with Execute or backward with
 * Revert, each taking an autoMoveNext flag and a callback. The execute and revert queues are
 * cleared separately.
 */
using System;

namespace Pelsara.Framework.Commands
{
    public interface ICommandService
    {
        bool DidDoRevert { get; }

        void AddCommand(ICommand command);

        void Execute(bool autoMoveNext, Action callback);

        void Revert(bool autoMoveNext, Action callback);

        void ClearExecuteQueue();
        void ClearRevertQueue();
    }
}
