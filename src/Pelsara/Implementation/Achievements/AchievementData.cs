using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Galaga.Gameplay.Ship.Enemy;

namespace Pelsara.Implementation.Achievements
{
    /// <summary>
    /// The counts of one run.
    /// </summary>
    public class AchievementData
    {
        /// <summary>
        /// Abilities activated from each of the four ability slots.
        /// </summary>
        public int[] ActivatedAbilitiesSlotCount = new int[4];
        public int TwinShipCount;
        public int VideoToRespawnOptionDisplayed;
        public int VideoToRespawnOptionWatched;
        public int BonusCoinsRewardVideoOptionDisplayed;
        public int BonusCoinsAdWatched;
        public int NativeScoreShared;
        public int TimesCoinsWerePaidToRespawnCount;
        public int CoinsPaidToContinue;
        public int ContinuesUsedCount;
        public int MaximumSectorReached;

        /// <summary>
        /// The pickups collected of any of the given types.
        /// </summary>
        public int AmountOfCollectedPickUpsOfType(params PickUpType[] types)
        {
            // TODO AchievementData.AmountOfCollectedPickUpsOfType: sum the collected pickups of the types.
            throw new System.NotImplementedException();
        }

        public int AmountOfKilledEnemiesOfType(Enemy.Type type)
        {
            // TODO AchievementData.AmountOfKilledEnemiesOfType: the enemies of the type killed.
            throw new System.NotImplementedException();
        }
    }
}
