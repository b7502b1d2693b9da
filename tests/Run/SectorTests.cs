/*
 * Tests the order of gameplay events across sectors, using two small sectors that replace the
 * sector data before the run starts. Field commands clear each event, and the checks read the play
 * state type and the sector controller's sector, stage index and stage count. A second test uses
 * the default data to check when the boss flyby animation shows.
 */
using System.Collections.Generic;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.StateMachine.Play;
using UnityEngine;
using Xunit;

namespace Tests.Run
{
    [Collection("Engine")]
    public class SectorTests
    {
        private static SectorData Sector(params GameplayEvent[] events)
        {
            return new SectorData { GameplayEvents = new List<GameplayEvent>(events) };
        }

        [Fact]
        public void EventsRunInOrderIntoTheNextSectorAndTheLastSectorRepeats()
        {
            TestScene.LoadMain();
            var sectors = RunScene.Gameplay.SectorController;
            sectors.SetField("sectorData", new List<SectorData>
            {
                Sector(GameplayEvent.Stage, GameplayEvent.Hyperspace, GameplayEvent.Stage, GameplayEvent.Boss),
                Sector(GameplayEvent.Stage)
            });
            TestScene.StartRun();
            var play = RunScene.PlayStateMachine;
            // StageCount counts only the stage events of the current sector: the first sector has
            // two among its four events.
            Assert.Equal(2, sectors.StageCount);
            Assert.Equal(0, sectors.StageIndex);

            RunScene.Field("kill all");
            // An extra frame lets the play state move on to Hyperspace.
            Engine.RunFrame();
            Assert.IsType<HyperspacePlayState>(play.CurrentState);
            // Hyperspace lasts no more than seven seconds before the next stage begins and the
            // stage index moves to 1.
            Engine.Run(7f);
            Assert.IsType<StagePlayState>(play.CurrentState);
            Assert.Equal(1, sectors.StageIndex);

            RunScene.Field("kill all");
            Assert.IsType<BossPlayState>(play.CurrentState);
            RunScene.Field("kill all");
            // After the boss the run moves into the second sector, with one stage and the stage
            // index back at 0.
            Assert.Equal(1, sectors.Sector);
            Assert.Equal(1, sectors.StageCount);
            Assert.Equal(0, sectors.StageIndex);

            RunScene.Field("kill all");
            Assert.Equal(1, sectors.Sector);
            // The second sector is the last, so it repeats: the sector stays 1 while the stage
            // index counts on to 1.
            Assert.Equal(1, sectors.StageIndex);
            Assert.NotEmpty(RunScene.Gameplay.EnemyManager.Enemies);
        }

        [Fact]
        public void TheBossFlybyPlaysInSectorOneAtEventIndexOne()
        {
            TestScene.LoadMain();
            TestScene.StartRun();
            // Inactive objects are included in the search, because the flyby stays inactive until
            // its event.
            var flyby = System.Array.Find(RunScene.Gameplay.GetComponentsInChildren<Animation>(true), animation => animation.name == "FlybyBoss");
            Assert.False(flyby.gameObject.activeSelf);

            RunScene.Field("kill all");
            Assert.Equal(1, RunScene.Gameplay.SectorController.CurrentGameplayEventIndex);
            // Clearing the first stage in the default data reaches event index 1 of sector one,
            // where the flyby turns on.
            Assert.True(flyby.gameObject.activeSelf);
        }
    }
}
