/*
 * Tests the daily mission service across loads and during runs. The Reload helper writes a
 * mission's ID, progress and end time into the save data, then saves and loads again as a later
 * start would, and returns the service. Tests then count kills, rescues and pick-ups through field
 * commands. They check completion, claiming, that a replaced mission no longer counts, and whether
 * an expired mission is kept or replaced by the time of the reload.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Metagame.Missions;
using Xunit;

namespace Tests.Run
{
    [Collection("Engine")]
    public class MissionTests
    {
        /// <summary>The saved mission is set, saved and loaded again, as at a later start.</summary>
        private static MissionService Reload(string missionID, int progress, DateTime endTime)
        {
            var data = TestScene.SaveData.MissionData;
            data.MissionID = missionID;
            data.Progress = progress;
            // The start time is set one day before the end, so the window covers a single day.
            data.StartTime = endTime.AddDays(-1).Ticks;
            data.EndTime = endTime.Ticks;
            TestScene.SaveService.Save();
            // The load rebuilds the current mission from the save, so missions read before this
            // call are no longer the current one.
            TestScene.SaveService.Load();
            return ServiceLocator.Instance.GetService<MissionService>();
        }

        [Fact]
        public void AMissionIsAssignedOnTheFirstStart()
        {
            TestScene.LoadMain();
            var mission = ServiceLocator.Instance.GetService<MissionService>().GetCurrentMission();
            Assert.False(string.IsNullOrEmpty(mission.GetID()));
            Assert.Equal(mission.GetID(), TestScene.SaveData.MissionData.MissionID);
        }

        [Fact]
        public void KillsCountCompleteTheMissionOnceAndItCanBeClaimed()
        {
            TestScene.LoadMain();
            var service = Reload("KillBees", 18, DateTime.Now.AddHours(5));
            var mission = service.GetCurrentMission();
            int completions = 0;
            // The handler counts completions so the test can check the event fires once.
            mission.OnObjectiveCompletedEvent += _ => completions++;
            TestScene.StartRun();

            RunScene.Field("kill Butterfly");
            // A butterfly kill leaves KillBees at 18.
            Assert.Equal(18, mission.GetProgressAmount());
            RunScene.Field("kill Bee");
            // Starting from 18, the bee kill reaches the target.
            Assert.True(mission.IsCompleted());
            Assert.Equal(1, completions);
            Assert.False(mission.IsClaimed());

            service.ClaimMission();
            Assert.True(mission.IsClaimed());
            // Claiming keeps the same mission as current instead of assigning a new one.
            Assert.Same(mission, service.GetCurrentMission());
        }

        [Fact]
        public void RescuesAndPickUpsCountForTheirMissions()
        {
            TestScene.LoadMain();
            var mission = Reload("RescueFriends", 0, DateTime.Now.AddHours(5)).GetCurrentMission();
            TestScene.StartRun();
            RunScene.Field("rescue");
            Assert.Equal(1, mission.GetProgressAmount());

            // The mission is reloaded during the same run, and its progress counts from there.
            mission = Reload("CollectCoins", 0, DateTime.Now.AddHours(5)).GetCurrentMission();
            RunScene.Field("collect Credits");
            RunScene.Field("collect HyperSpaceCoins");
            // Of the two pick-ups collected, only one counts toward CollectCoins.
            Assert.Equal(1, mission.GetProgressAmount());
        }

        [Fact]
        public void AMissionReplacedByALaterLoadStopsCounting()
        {
            TestScene.LoadMain();
            var replaced = Reload("KillBees", 0, DateTime.Now.AddHours(5)).GetCurrentMission();
            // A second reload replaces the first mission object, so only the second receives the
            // kill.
            var mission = Reload("KillBees", 0, DateTime.Now.AddHours(5)).GetCurrentMission();
            TestScene.StartRun();

            RunScene.Field("kill Bee");
            Assert.NotEqual(0, mission.GetProgressAmount());
            Assert.Equal(0, replaced.GetProgressAmount());
        }

        [Fact]
        public void AnExpiredUnfinishedMissionIsReplacedButAFinishedOneIsKept()
        {
            TestScene.LoadMain();
            // Progress 3 is not finished, so the expired mission is replaced by a new one with
            // fresh progress and time.
            var mission = Reload("KillBees", 3, DateTime.Now.AddHours(-1)).GetCurrentMission();
            Assert.NotEqual("KillBees", mission.GetID());
            Assert.Equal(0, mission.GetProgressAmount());
            Assert.True(mission.GetTimeRemaining().TotalHours > 0);

            // Progress 20 counts as finished for KillBees, so it is kept even though it has
            // expired.
            mission = Reload("KillBees", 20, DateTime.Now.AddHours(-1)).GetCurrentMission();
            Assert.Equal("KillBees", mission.GetID());
        }
    }
}
