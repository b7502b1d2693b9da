/*
 * Wraps one upgrade's config and saved level. Buy raises Level at once and stamps the purchase
 * time, but while that level's timer runs, the effective level and its value stay one lower.
 * ForceReady ends the wait by zeroing the stamp.
 */
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Data.Upgradeables;
using Pelsara.Galaga.Gameplay.PlayerData;
using UnityEngine.Events;

public class Upgradeable
{
   private UpgradeableConfig upgradeableConfig;
   private UpgradeableData upgradeableData;

   public Upgradeable(UpgradeableConfig upgradeableConfig, UpgradeableData upgradeableData)
   {
      this.upgradeableConfig = upgradeableConfig;
      this.upgradeableData = upgradeableData;
   }

   public bool IsMaxedOut()
   {
      int maxLevel = upgradeableConfig.GetMaxLevel();
      int totalBoughtUpgrades = upgradeableData.Level;
      return totalBoughtUpgrades >= maxLevel;
   }

   public int GetMaxLevel()
   {
      return upgradeableConfig.GetMaxLevel();
   }

   public int GetCurrentLevel()
   {
      // A positive time remaining means the latest purchase is still in progress, so it is not
      // counted yet.
      if (GetTimeRemaining() > 0)
         return upgradeableData.Level - 1;
      return upgradeableData.Level;
   }

   public long GetTimeRemaining()
   {
      // Result is the level's TimeInMinutes times 60, minus whole seconds since purchase: 5
      // minutes, bought 2 minutes ago, gives 300 - 120 = 180. It is not clamped and goes negative
      // once time is up. With BoughtTime 0 the elapsed time is huge, so the result is far below
      // zero.
      System.TimeSpan timePassed = new System.TimeSpan(System.DateTime.Now.Ticks - upgradeableData.BoughtTime);
      var upgradeableEntry = upgradeableConfig.GetUpgradeableEntryForLevel(upgradeableData.Level);
      return (upgradeableEntry.TimeInMinutes * 60) - (long)timePassed.TotalSeconds;
   }

   public int GetCost()
   {
      // The next level is capped at the maximum, so a maxed upgrade reports the max-level entry's
      // cost again.
      return upgradeableConfig.GetUpgradeableEntryForLevel(GetNextLevel()).Cost;
   }

   private int GetNextLevel()
   {
      return UnityEngine.Mathf.Min(upgradeableConfig.GetMaxLevel(), upgradeableData.Level + 1);
   }

   public int GetReadyCost()
   {
      // Takes the cost from the entry of the level already bought, the one whose timer may still
      // be running.
      return upgradeableConfig.GetUpgradeableEntryForLevel(upgradeableData.Level).Cost;
   }

   public void Buy()
   {
      upgradeableData.BoughtTime = System.DateTime.Now.Ticks;
      upgradeableData.Level += 1;
   }

   public void ForceReady()
   {
      upgradeableData.BoughtTime = 0;
   }

   public float GetCurrentValue()
   {
      int level = GetCurrentLevel();
      // Uses the effective level from GetCurrentLevel, so an upgrade still in progress reports the
      // previous level's value.
      var upgradeableEntry = upgradeableConfig.GetUpgradeableEntryForLevel(level);
      return upgradeableEntry.Value;
   }
}
