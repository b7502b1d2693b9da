/*
 * Runs the menu's upgrade screen inside a loaded main scene. Each test seeds save data as JSON,
 * clicks named UI elements, and then checks the coins, the upgrade's state, the visible buttons
 * and texts, and the save file on disk. The helper reads upgrades from the service locator, so the
 * test sees the same objects the screen has changed. Two further tests cover the save data round
 * trip through a fresh service and the back button's return to the stacked screen.
 */
using System;
using System.IO;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.UI;
using Pelsara.Implementation.InAppPurchases.Products;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.Menu
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never in parallel, because they
    /// share the scene, the service locator and the save file.
    /// </summary>
    [Collection("Engine")]
    public class UpgradeJobTests
    {
        private static AbilityUpgrade Upgrade(AbilityType ability)
        {
            // The upgrade is always read for one fixed ship type, which is the ship the upgrade
            // screen acts on in these tests.
            return ServiceLocator.Instance.GetService<AbilityUpgradeFactory>().GetAbility(PlayerShipType.Galaga, ability);
        }

        [Fact]
        public void BuyingAnUpgradeTakesItsCostStartsTheTimerAndShowsTheReadyButton()
        {
            TestScene.LoadMain("{ \"coins\": { \"amount\": 1000 } }");
            Assert.Equal("1000", TestScene.TextOf("Coins"));
            // Clicking the Upgrades entry prints a line for the click sound, which the test
            // captures from the printed output.
            Assert.Contains("Audio: play ButtonClick", TestScene.Printed(() => TestScene.Click("Upgrades")));
            Assert.Equal(new[] { "LASER", "SHIELD", "THREE CANNONS", "FIRE RATE" }, TestScene.Texts("Name"));

            // Index 1 is the second row, SHIELD, following the name order asserted just above.
            TestScene.Click("Upgrade", 1);
            Material shipMaterial = UnityEngine.Object.FindObjectOfType<PlayerShip>().PlayerShipModel.GetComponent<MeshRenderer>().material;
            Assert.Equal("Shader Forge/ElectricUpgradeShader", shipMaterial.shader.name);
            // The electric shader is expected to end within 0.6 seconds of engine time, after
            // which the ship's normal shader is back.
            UnityEngine.Engine.Run(0.6f);
            Assert.Equal("Shader Forge/PlayerShip", shipMaterial.shader.name);

            // The purchase takes 100 coins from the seeded 1000.
            Assert.Equal(900, TestScene.SaveData.Coins.Amount);
            Assert.True(Upgrade(AbilityType.Shield).IsUpgrading());
            Assert.Single(TestScene.Active<Button>("Ready"));
            // The Ready cost equals the 100 just paid.
            Assert.Equal("100", TestScene.TextOf("ReadyCost"));
            // The timer text starts with "READY IN 00:0", so less than ten minutes remain.
            Assert.StartsWith("READY IN 00:0", TestScene.TextOf("Time"));
            // The reduced balance is already in the save file on disk, with no explicit save call
            // in between.
            Assert.Contains("\"amount\": 900", File.ReadAllText(TestScene.SaveFile));
        }

        [Fact]
        public void ReadyCompletesTheRunningUpgradeNowForItsReadyCost()
        {
            TestScene.LoadMain("{ \"coins\": { \"amount\": 1000 } }");
            TestScene.Click("Upgrades");
            TestScene.Click("Upgrade", 1);

            TestScene.Click("Ready");

            AbilityUpgrade shield = Upgrade(AbilityType.Shield);
            // Worked total: 1000 minus the 100 upgrade cost minus the 100 Ready cost leaves 800.
            Assert.Equal(800, TestScene.SaveData.Coins.Amount);
            Assert.False(shield.IsUpgrading());
            Assert.Equal(1, shield.GetCurrentLevel());
            Assert.Empty(TestScene.Active<Button>("Ready"));
            // Once the upgrade finishes, the row moves on to level 2, whose description and cost
            // of 250 now show.
            Assert.Equal("NEXT: DURATION +20%", TestScene.TextOf("NextUpgrade", 1));
            Assert.Equal("250", TestScene.TextOf("UpgradeCost", 1));
        }

        [Fact]
        public void AFinishedUpgradeShowsTheCalloutOnceAndOpeningItsRowClearsIt()
        {
            // A bought time far in the past means level 1's timer has long since run out when the
            // scene loads.
            long finishedLongAgo = new DateTime(2020, 1, 1).Ticks;
            TestScene.LoadMain("{ \"abilityUpgrades\": [ { \"playerShipType\": \"Galaga\", \"abilityType\": \"Laser\", " +
                "\"upgradeableData\": { \"level\": 1, \"boughtTime\": " + finishedLongAgo + " } } ] }");
            // A finished upgrade that has not been seen yet raises the menu callout at load.
            Assert.Equal("UPGRADE READY!", TestScene.TextOf("CalloutText"));

            TestScene.Click("Upgrades");
            // Opening the Upgrades screen marks the finished upgrade as seen, so the notification
            // count drops to 0.
            Assert.Equal(0, ServiceLocator.Instance.GetService<AbilityNotificationChecker>().GetAbilityNotificationCount());
            TestScene.Click("Menu");
            Assert.Empty(TestScene.Active<Text>("CalloutText"));
            Assert.Equal(1, Upgrade(AbilityType.Laser).GetCurrentLevel());
        }

        [Fact]
        public void SaveDataIsCreatedOnTheFirstStartAndLoadedWithEverythingAfter()
        {
            TestScene.LoadMain();
            var service = ServiceLocator.Instance.GetService<IPlayerSaveDataService>();
            // A first start with no save file reports NewlyCreated rather than Loaded.
            Assert.Equal(PlayerSaveDataStatus.NewlyCreated, service.Status);
            PlayerSaveData saveData = service.PlayerSaveData;
            saveData.Coins.AddAmount(1234);
            saveData.WarpCapsules.AddAmount(3);
            saveData.SetProductStatus(ProductID.coin_doubler, ProductStatus.BoughtWithMoney);
            saveData.GetUpgradeableData(PlayerShipType.Xevius, AbilityType.PelletShot).Level = 2;
            saveData.MissionData.MissionID = "KillBees";
            service.Save();

            // A separate service instance loads the file from disk, so each value below has come
            // through the save and not through shared memory.
            var loaded = new PlayerSaveDataService();
            bool loadedEvent = false;
            // The handler must be attached before Load, because the event fires during Load.
            loaded.OnPlayerDataLoaded += () => loadedEvent = true;
            loaded.Load();

            Assert.True(loadedEvent);
            Assert.Equal(PlayerSaveDataStatus.Loaded, loaded.Status);
            PlayerSaveData data = loaded.PlayerSaveData;
            Assert.Equal(1234, data.Coins.Amount);
            Assert.Equal(3, data.WarpCapsules.Amount);
            Assert.Equal(ProductStatus.BoughtWithMoney, data.GetProductStatus(ProductID.coin_doubler));
            // A single product bought with money is enough for this check to hold.
            Assert.True(data.HasPurchasedAnythingWithMoney());
            Assert.Equal(2, data.GetUpgradeableData(PlayerShipType.Xevius, AbilityType.PelletShot).Level);
            Assert.Equal("KillBees", data.MissionData.MissionID);
            // InstallDate is written on creation and read back unchanged.
            Assert.Equal(saveData.InstallDate, data.InstallDate);
            Assert.NotNull(data.MapleSectorData.MaplesAvailablePerSector);
        }

        [Fact]
        public void TheBackButtonReturnsToTheStackedScreenUnlessBlocked()
        {
            TestScene.LoadMain();
            var uiManager = ServiceLocator.Instance.GetService<UIManager>();
            uiManager.ChangeScreenTo("Upgrades");

            // While the back button is blocked, Escape leaves the stacked Upgrades screen open.
            uiManager.BlockBackButton();
            Input.PressKey(KeyCode.Escape);
            // Key presses are handled on a frame, so one frame has to run before the screens are
            // checked.
            UnityEngine.Engine.RunFrame();
            Assert.True(uiManager.GetScreenByName("Upgrades").gameObject.activeSelf);

            uiManager.AllowBackButton();
            Input.PressKey(KeyCode.Escape);
            UnityEngine.Engine.RunFrame();
            Assert.True(uiManager.GetScreenByName("Menu").gameObject.activeSelf);
            Assert.False(uiManager.GetScreenByName("Upgrades").gameObject.activeSelf);
        }
    }
}
