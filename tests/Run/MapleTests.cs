/*
 * Tests when maples spawn during a run and how their daily per-sector counts reset. The run tests
 * replace the sector data with one sector of two stages and start a run, with the credits tutorial
 * completed or not. They then check the planned spawn count and whether a maple enemy is on the
 * field. The last test moves the save's reset window into the past and reloads, so the counts come
 * back.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Metagame.Maples;
using UnityEngine;
using Xunit;

namespace Tests.Run
{
    [Collection("Engine")]
    public class MapleTests
    {
        private static MapleSpawningService Maples
        {
            get { return ServiceLocator.Instance.GetService<MapleSpawningService>(); }
        }

        private static bool MapleOnField()
        {
            return RunScene.Gameplay.EnemyManager.Enemies.Exists(enemy => enemy.Type == Enemy.Type.Maple);
        }

        /// <summary>A run through a sector of two stages: a maple may come only at the second.</summary>
        private static void StartTwoStageRun(bool creditsUnlocked)
        {
            // With the credits tutorial in the save, credits count as unlocked. A null save starts
            // fresh and leaves them locked.
            TestScene.LoadMain(creditsUnlocked ? "{ \"completedTutorials\": [\"CreditsTutorial\"] }" : null);
            // The sector data is replaced before StartRun so the run uses these two stages.
            RunScene.Gameplay.SectorController.SetField("sectorData", new List<SectorData>
            {
                new SectorData { GameplayEvents = new List<GameplayEvent> { GameplayEvent.Stage, GameplayEvent.Stage } }
            });
            TestScene.StartRun();
        }

        [Fact]
        public void WithCreditsUnlockedAMapleSpawnsAtTheLastStageNeverTheFirst()
        {
            StartTwoStageRun(true);
            // One maple is planned for the run, and it may only appear at the second stage.
            Assert.Equal(1, Maples.MapleRunData.PotentialMapleSpawnCountTotal);
            // Five seconds of the first stage pass without a maple.
            Engine.Run(5f);
            Assert.False(MapleOnField());

            RunScene.Field("kill all");
            Engine.Run(3.5f);
            Assert.True(MapleOnField());
            RunScene.Field("kill Maple");
            Assert.False(MapleOnField());
        }

        [Fact]
        public void WithCreditsLockedNoMapleIsPlanned()
        {
            StartTwoStageRun(false);
            RunScene.Field("kill all");
            Engine.Run(5f);
            // With credits locked, no maple is planned for the run, even at the last stage.
            Assert.Equal(0, Maples.MapleRunData.PotentialMapleSpawnCountTotal);
            Assert.False(MapleOnField());
        }

        [Fact]
        public void TheDailyCountsComeBackWhenTheWindowHasEnded()
        {
            TestScene.LoadMain();
            var sectorData = TestScene.SaveData.MapleSectorData;
            // The window runs from today's midnight to the next midnight plus one second.
            Assert.Equal(DateTime.Now.Date.Ticks, sectorData.StartTime);
            Assert.Equal(DateTime.Now.Date.AddDays(1).AddSeconds(1).Ticks, sectorData.EndTime);
            int full = Maples.GetAvailableMaples(0);
            sectorData.MaplesAvailablePerSector[0]--;
            Assert.Equal(full - 1, Maples.GetAvailableMaples(0));

            // An end time a minute in the past makes the window over by the next load.
            sectorData.EndTime = DateTime.Now.AddMinutes(-1).Ticks;
            TestScene.SaveService.Save();
            TestScene.SaveService.Load();
            // Saving and loading with an ended window restores the full count for sector 0 and
            // opens a new window in the future.
            Assert.Equal(full, Maples.GetAvailableMaples(0));
            Assert.True(Maples.GetTimeUntilReset().TotalHours > 0);
        }
    }
}
