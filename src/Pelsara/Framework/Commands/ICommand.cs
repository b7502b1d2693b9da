/*
 * Undoable action contract: Execute and Revert each take a callback instead of returning a result.
 */
using System;

namespace Pelsara.Framework.Commands
{
    public interface ICommand
    {
        void Execute(Action callback);
        void Revert(Action callback);
    }
}
