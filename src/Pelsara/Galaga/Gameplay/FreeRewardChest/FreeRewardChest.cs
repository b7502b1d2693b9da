using System;

namespace Pelsara.Galaga.Gameplay.FreeRewardChest
{
    /// <summary>
    /// A chest that can be opened for free once its timer has run out.
    /// </summary>
    public class FreeRewardChest
    {
        public bool IsReady()
        {
            // TODO FreeRewardChest.IsReady: whether the chest's timer has run out.
            throw new NotImplementedException();
        }

        public TimeSpan GetTimeRemaining()
        {
            // TODO FreeRewardChest.GetTimeRemaining: time left until the chest is ready.
            throw new NotImplementedException();
        }
    }
}
