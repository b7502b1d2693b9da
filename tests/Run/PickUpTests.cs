/*
 * Tests what collecting each pick-up type does during a run. Effects are read from the in-game
 * currency controllers, the maple counts, the coin doubler product status and the run's
 * achievement counts. A second test spawns pick-ups and runs engine time to check how they move
 * and when they expire. Pick-ups are collected with field commands or spawned through the gameplay
 * controller.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Pickups;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.Metagame.Maples;
using Pelsara.Implementation.Achievements;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;
using Xunit;

namespace Tests.Run
{
    [Collection("Engine")]
    public class PickUpTests
    {
        private static Currency InGame<T>() where T : InGameCurrencyController
        {
            // The type argument picks which in-game currency controller is read from the locator.
            return ServiceLocator.Instance.GetService<T>().Currency;
        }

        [Fact]
        public void EachPickUpDoesWhatItsPickedUpSays()
        {
            TestScene.LoadMain();
            TestScene.StartRun();
            var maples = ServiceLocator.Instance.GetService<MapleSpawningService>();
            int maplesBefore = maples.GetAvailableMaples(0);

            RunScene.Field("collect Credits");
            Assert.Equal(1, InGame<InGameCreditsController>().Amount);
            // Collecting credits also uses up one of sector 0's available maples.
            Assert.Equal(maplesBefore - 1, maples.GetAvailableMaples(0));

            RunScene.Field("collect Coins");
            RunScene.Field("collect HyperSpaceCoins");
            // One coin each from Coins and HyperSpaceCoins gives a total of 2.
            Assert.Equal(2, InGame<InGameCoinsController>().Amount);
            TestScene.SaveData.SetProductStatus(ProductID.coin_doubler, ProductStatus.BoughtWithMoney);
            RunScene.Field("collect Coins");
            // With the coin doubler bought, the same Coins pick-up adds 2, so 2 becomes 4.
            Assert.Equal(4, InGame<InGameCoinsController>().Amount);

            var counts = ServiceLocator.Instance.GetService<AchievementsController>().CurrentRunAchievementData;
            // The achievement count covers all three coin-type collections, with the doubled one
            // counted once.
            Assert.Equal(3, counts.AmountOfCollectedPickUpsOfType(PickUpType.Coins, PickUpType.HyperSpaceCoins));
        }

        [Fact]
        public void APickUpNotReachedMovesThenExpiresButCreditsStayInPlace()
        {
            TestScene.LoadMain();
            TestScene.StartRun();
            var controller = RunScene.Gameplay.PickUpController;
            var fireRate = controller.SpawnPickUp(PickUpType.FireRate, Vector3.zero);
            var credits = controller.SpawnPickUp(PickUpType.Credits, Vector3.zero);
            Engine.Run(1f);
            // Within one second the fire rate pick-up has moved down, while the credits stay at
            // their spawn point.
            Assert.True(fireRate.transform.position.y < 0f);
            Assert.Equal(0f, credits.transform.position.y);

            Engine.Run(4.5f);
            // A destroyed Unity object compares equal to null, so this shows the pick-up has
            // expired after 5.5 seconds in total.
            Assert.True(fireRate == null);
            Assert.False(credits == null);
            Engine.Run(3f);
            // Credits last longer: they are gone by 8.5 seconds.
            Assert.True(credits == null);
        }
    }
}
