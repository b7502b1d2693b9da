using System;

namespace Pelsara.Galaga.Gameplay.FreeRewardChest
{
    /// <summary>
    /// A chest that can be opened for free once its timer has run out.
    /// </summary>
    public class FreeRewardChest
    {
        private readonly DateTime readyTime;

        public FreeRewardChest(DateTime readyTime)
        {
            this.readyTime = readyTime;
        }

        public bool IsReady()
        {
            return DateTime.Now >= readyTime;
        }

        /// <summary>
        /// Zero once the chest is ready.
        /// </summary>
        public TimeSpan GetTimeRemaining()
        {
            return IsReady() ? TimeSpan.Zero : readyTime - DateTime.Now;
        }
    }
}
