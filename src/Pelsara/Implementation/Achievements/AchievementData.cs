/*
 * Holds the counts of one run. Some are public fields that other code raises directly; pickups and
 * kills are counted per type in two dictionaries that grow through RegisterPickUp and
 * RegisterKill. Every read and increment goes through Count, which gives 0 for a type never
 * registered, so no key has to exist in advance. AchievementsController replaces the whole object
 * when a game starts.
 */
using System.Collections.Generic;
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
        /// Both start empty; a type gets its entry on its first registration.
        /// </summary>
        private Dictionary<PickUpType, int> collectedPickUps = new Dictionary<PickUpType, int>();
        private Dictionary<Enemy.Type, int> killedEnemies = new Dictionary<Enemy.Type, int>();

        /// <summary>
        /// The pickups collected of any of the given types.
        /// </summary>
        public int AmountOfCollectedPickUpsOfType(params PickUpType[] types)
        {
            // Types {A, B} with A collected 3 times and B never give 3 + 0 = 3. A type listed
            // twice is added twice, and an empty list gives 0.
            int amount = 0;
            foreach (PickUpType type in types)
                amount += Count(collectedPickUps, type);
            return amount;
        }

        public int AmountOfKilledEnemiesOfType(Enemy.Type type)
        {
            return Count(killedEnemies, type);
        }

        public void RegisterPickUp(PickUpType type)
        {
            collectedPickUps[type] = Count(collectedPickUps, type) + 1;
        }

        public void RegisterKill(Enemy.Type type)
        {
            killedEnemies[type] = Count(killedEnemies, type) + 1;
        }

        private static int Count<T>(Dictionary<T, int> counts, T key)
        {
            int count;
            // When the key is absent, TryGetValue leaves count at 0, and that 0 is returned.
            counts.TryGetValue(key, out count);
            return count;
        }
    }
}
