using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Metagame.Missions;
using Xunit;

namespace Tests.Run
{
    using Engine = UnityEngine.Engine;

    [Collection("Engine")]
    public class MissionTests
    {
        /// <summary>The saved mission is set, saved and loaded again, as at a later start.</summary>
        private static MissionService Reload(string missionID, int progress, DateTime endTime)
        {
            var data = RunScene.SaveData.PlayerSaveData.MissionData;
            data.MissionID = missionID;
            data.Progress = progress;
            data.StartTime = endTime.AddDays(-1).Ticks;
            data.EndTime = endTime.Ticks;
            RunScene.SaveData.Save();
            RunScene.SaveData.Load();
            return ServiceLocator.Instance.GetService<MissionService>();
        }

        [Fact]
        public void AMissionIsAssignedOnTheFirstStart()
        {
            RunScene.LoadMain();
            var mission = ServiceLocator.Instance.GetService<MissionService>().GetCurrentMission();
            Assert.False(string.IsNullOrEmpty(mission.GetID()));
            Assert.Equal(mission.GetID(), RunScene.SaveData.PlayerSaveData.MissionData.MissionID);
        }

        [Fact]
        public void KillsCountCompleteTheMissionOnceAndItCanBeClaimed()
        {
            RunScene.LoadMain();
            var service = Reload("KillBees", 18, DateTime.Now.AddHours(5));
            var mission = service.GetCurrentMission();
            int completions = 0;
            mission.OnObjectiveCompletedEvent += _ => completions++;
            RunScene.StartRun();

            RunScene.Field("kill Butterfly");
            Assert.Equal(18, mission.GetProgressAmount());
            RunScene.Field("kill Bee");
            Assert.True(mission.IsCompleted());
            Assert.Equal(1, completions);
            Assert.False(mission.IsClaimed());

            service.ClaimMission();
            Assert.True(mission.IsClaimed());
            Assert.Same(mission, service.GetCurrentMission());
        }

        [Fact]
        public void RescuesAndPickUpsCountForTheirMissions()
        {
            RunScene.LoadMain();
            var mission = Reload("RescueFriends", 0, DateTime.Now.AddHours(5)).GetCurrentMission();
            RunScene.StartRun();
            RunScene.Field("rescue");
            Assert.Equal(1, mission.GetProgressAmount());

            mission = Reload("CollectCoins", 0, DateTime.Now.AddHours(5)).GetCurrentMission();
            RunScene.Field("collect Credits");
            RunScene.Field("collect HyperSpaceCoins");
            Assert.Equal(1, mission.GetProgressAmount());
        }

        [Fact]
        public void AnExpiredUnfinishedMissionIsReplacedButAFinishedOneIsKept()
        {
            RunScene.LoadMain();
            var mission = Reload("KillBees", 3, DateTime.Now.AddHours(-1)).GetCurrentMission();
            Assert.NotEqual("KillBees", mission.GetID());
            Assert.Equal(0, mission.GetProgressAmount());
            Assert.True(mission.GetTimeRemaining().TotalHours > 0);

            mission = Reload("KillBees", 20, DateTime.Now.AddHours(-1)).GetCurrentMission();
            Assert.Equal("KillBees", mission.GetID());
        }
    }
}
