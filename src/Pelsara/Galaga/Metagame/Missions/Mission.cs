/*
 * Base for missions whose progress and claim state live in a MissionData record. The constructor
 * writes the config's ID into that record, and each subclass then calls ChildInitialized, which
 * subscribes to its gameplay event unless the goal is already met. Subclass handlers raise
 * Progress and call CheckForCompletion, which stops tracking and raises OnObjectiveCompletedEvent
 * at most once per instance. Reset gives a time window from local midnight to one second past the
 * next midnight.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization.UI;
using Pelsara.Framework.Localization.Utils;
using Pelsara.Galaga.Data.Missions;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.UI.Screens.Missions;
using System;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Missions
{
   public abstract class Mission
   {
      public delegate void ObjectiveCompletedDelegate(Mission mission);

      public enum Type
      {
         Kill = 0,
         Collect = 1,
         /// <summary>
         /// Takes the implicit value 2, one past Collect.
         /// </summary>
         RescueFriend
      }

      private ServiceReference<IPlayerSaveDataService> playerSaveDataService;

      protected MissionData missionData;

      private GenericMissionConfig missionConfig;
      /// <summary>
      /// Guards CheckForCompletion, so the completed event fires only once for this instance even
      /// if progress keeps rising.
      /// </summary>
      private bool hasBeenCompleted;

      private ObjectiveCompletedDelegate onObjectiveCompleted;

      protected abstract void StartTrackingProgress();
      protected abstract void StopTrackingProgress();
      public abstract int GetGoalAmount();

      public event ObjectiveCompletedDelegate OnObjectiveCompletedEvent
      {
         add { onObjectiveCompleted += value; }
         remove { onObjectiveCompleted -= value; }
      }

      public Mission(MissionData missionData, GenericMissionConfig missionConfig)
      {
         this.missionData = missionData;
         this.missionConfig = missionConfig;
         // The data record takes the config's ID each time a mission is built over it.
         missionData.MissionID = GetID();
      }

      protected void DispatchOnObjectiveCompletedEvent()
      {
         if (onObjectiveCompleted != null)
            onObjectiveCompleted(this);
      }

      protected void ChildInitialized()
      {
         // A mission that is already complete when built never subscribes, so it never raises the
         // completed event.
         if (!IsCompleted())
            StartTrackingProgress();
      }

      public void Reset()
      {
         missionData.Claimed = false;
         missionData.Progress = 0;
         // Same window rule as the maple data: today 00:00 up to tomorrow 00:00:01. The save is
         // written immediately after.
         missionData.StartTime = System.DateTime.Now.Date.Ticks;
         missionData.EndTime = System.DateTime.Now.Date.AddDays(1).AddSeconds(1).Ticks;
         playerSaveDataService.Reference.Save();
      }

      protected void CheckForCompletion()
      {
         if (hasBeenCompleted)
            return;

         if (!IsCompleted())
            return;

         StopTrackingProgress();

         hasBeenCompleted = true;
         DispatchOnObjectiveCompletedEvent();
      }

      public virtual void CleanUp()
      {
         // Unsubscribes and zeroes progress, but leaves Claimed and the time window as they are.
         StopTrackingProgress();
         missionData.Progress = 0;
      }

      public bool IsCompleted()
      {
         // Progress above the goal still counts, so 12 against a goal of 10 is complete.
         return GetProgressAmount() >= GetGoalAmount();
      }

      public bool IsClaimed()
      {
         return missionData.Claimed;
      }

      public float GetProgressFraction()
      {
         // Capped at 1, so 12 of 10 shows as 1.0 and 3 of 10 shows as 0.3.
         return Mathf.Min((float)GetProgressAmount() / GetGoalAmount(), 1);
      }

      public int GetProgressAmount()
      {
         return missionData.Progress;
      }

      public TimeSpan GetTimeRemaining()
      {
         // Reduces to EndTime minus now, floored at zero.
         long remainingTicks = (missionData.EndTime - missionData.StartTime) - (DateTime.Now.Ticks - missionData.StartTime);
         remainingTicks = Math.Max(0, remainingTicks);
         return new TimeSpan(remainingTicks);
      }

      public string GetID()
      {
         return missionConfig.MissionID;
      }

      private string GetGoalAmountAsString()
      {
         return GetGoalAmount().ToString();
      }

      public MissionVisualizer GetMissionVisualizer()
      {
         return missionConfig.MissionVisualizer;
      }

      public void Claim()
      {
         missionData.Claimed = true;
      }

      public void CheatComplete()
      {
         // Going through CheckForCompletion runs the normal stop-tracking and event path.
         missionData.Progress = GetGoalAmount();
         CheckForCompletion();
      }

      public LocalizationKey GetLocalizationKey(Galaga.Gameplay.GameTheme gameTheme)
      {
         // The goal formatter is passed as a method rather than a string, so the key gets the goal
         // by calling GetGoalAmountAsString.
         return new LocalizationKey(
            missionConfig.GetLocalizationKey(gameTheme),
            GetGoalAmountAsString);
      }
   }
}
