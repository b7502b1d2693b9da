/*
 * Tests the enemy grid's slot assignment and the parsing of the shooter interval. Each grid test
 * builds three slots by hand, with one Butterfly slot and two Bee slots, and attaches ships in a
 * fixed order. They check which slot each ship gets: first a slot of its own type, then any free
 * slot, and on a full grid an eviction. The culture test switches the current culture so the
 * interval has to be parsed with a period as the decimal point.
 */
using System.Globalization;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay.GridSystem;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;
using Xunit;
using Grid = Pelsara.Galaga.Gameplay.GridSystem.Grid;

namespace Tests.Run
{
    [Collection("Engine")]
    public class GridTests
    {
        private static EnemyShip Ship(Enemy.Type type)
        {
            // SetField writes the ship's type directly, so no prefab or spawn is needed.
            return new GameObject(type.ToString()).AddComponent<EnemyShip>().SetField("type", type);
        }

        /// <summary>A grid whose slots take Butterfly, Bee, Bee.</summary>
        private static Grid BuildGrid()
        {
            var gameObject = new GameObject("Grid");
            var slots = new GridSlot[3];
            // Values 1 and 0 stand for Butterfly and Bee, as in the summary above.
            int[] types = { 1, 0, 0 };
            for (int i = 0; i < slots.Length; i++)
            {
                slots[i] = new GameObject("Slot" + i).AddComponent<GridSlot>();
                slots[i].SetEnemiesType(types[i]);
            }
            var grid = gameObject.AddComponent<Grid>().SetField("slots", slots);
            // Default configs are enough for slot assignment.
            grid.Initialize(ScriptableObject.CreateInstance<GridStageConfig>(), new GridDifficultyConfig());
            return grid;
        }

        [Fact]
        public void ShipsTakeSlotsOfTheirTypeThenAnyFreeSlotThenEvictASameTypeShipToAttack()
        {
            // The engine is reset because these tests build bare objects instead of loading a
            // scene.
            Engine.Reset();
            var grid = BuildGrid();
            var butterfly = Ship(Enemy.Type.Butterfly);
            Assert.Same(grid.Slots[0], grid.AttachEnemyToSlot(butterfly));

            var bee = Ship(Enemy.Type.Bee);
            Assert.Same(grid.Slots[1], grid.AttachEnemyToSlot(bee));
            var secondButterfly = Ship(Enemy.Type.Butterfly);
            // No Butterfly slot is free, so the second butterfly takes the remaining free Bee
            // slot.
            Assert.Same(grid.Slots[2], grid.AttachEnemyToSlot(secondButterfly));

            var secondBee = Ship(Enemy.Type.Bee);
            // With the grid full, the new bee evicts the bee in slot 1, a ship of its own type,
            // and not the butterfly in slot 2.
            Assert.Same(grid.Slots[1], grid.AttachEnemyToSlot(secondBee));
            Assert.Same(secondBee, grid.Slots[1].CurrentShip);

            // The evicted ship no longer holds a slot: its destruction leaves the new occupant in place.
            bee.Remove(Enemy.RemoveCause.DestroyedByPlayer);
            Assert.Same(secondBee, grid.Slots[1].CurrentShip);
            secondBee.Remove(Enemy.RemoveCause.DestroyedByPlayer);
            Assert.True(grid.Slots[1].IsFree());
        }

        [Fact]
        public void AFullGridWithNoShipOfTheNewTypeSendsAnotherShipToMakeRoom()
        {
            Engine.Reset();
            var grid = BuildGrid();
            for (int i = 0; i < grid.Slots.Length; i++)
            {
                grid.AttachEnemyToSlot(Ship(Enemy.Type.Butterfly));
            }

            var bee = Ship(Enemy.Type.Bee);
            // Three butterflies fill every slot and no bee is present, so another ship is sent out
            // to make room and the bee still gets a slot.
            GridSlot slot = grid.AttachEnemyToSlot(bee);
            Assert.Same(bee, slot.CurrentShip);
        }

        [Fact]
        public void ShooterIntervalsReadThePeriodAsTheDecimalPointInAnyCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // In de-DE the decimal separator is a comma. Here the comma separates the two bounds,
            // and each bound uses a period.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var config = new GridDifficultyConfig();
                config.SetIntervalBetweenShooter("0.5,1.5");
                float interval = config.GetIntervalBetweenShooters();
                // The interval is a value drawn between the two bounds, so only its range is
                // checked.
                Assert.InRange(interval, 0.5f, 1.5f);
            }
            finally
            {
                // The culture is restored in finally so the other tests of the collection run
                // under the original culture.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
