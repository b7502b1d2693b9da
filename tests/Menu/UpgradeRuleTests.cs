/*
 * Checks the upgrade rules at three levels: the Upgradeable model against a small fixed four-level
 * table, the upgrade buttons on the menu screen, and the block progress display built from bare
 * game objects. A last test drives localized text through a language service whose second language
 * has one string only, which shows how missing keys fall back. The model tests need no scene. The
 * UI tests either load the main scene or reset the engine first and wire private fields by name
 * with SetField.
 */
using System;
using System.Collections.Generic;
using Pelsara.Framework.Localization;
using Pelsara.Framework.Localization.UI;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Data.Upgradeables;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.UI.Screens;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Locator = Pelsara.Framework.Core.ServiceLocator.ServiceLocator;

namespace Tests.Menu
{
    [Collection("Engine")]
    public class UpgradeRuleTests
    {
        /// <summary>Levels 0..3: cost 0/100/200/300, minutes 0/1/2/3, value 1/2/3/4.</summary>
        private static UpgradeableConfig Table()
        {
            // Each entry is one level, with index equal to the level. The cost and minutes of
            // entry n are what buying level n takes, and the value is what level n gives.
            return (UpgradeableConfig)ConfigLoader.FromJson(typeof(UpgradeableConfig), "{ \"upgradeableEntries\": [" +
                "{ \"cost\": 0, \"timeInMinutes\": 0, \"value\": 1 }, { \"cost\": 100, \"timeInMinutes\": 1, \"value\": 2 }," +
                "{ \"cost\": 200, \"timeInMinutes\": 2, \"value\": 3 }, { \"cost\": 300, \"timeInMinutes\": 3, \"value\": 4 } ] }");
        }

        [Fact]
        public void AnUpgradeCountsOnlyOnceItsTimeIsOverAndCostsTheNextLevel()
        {
            var data = new UpgradeableData();
            var upgradeable = new Upgradeable(Table(), data);
            // With level 0 the cost quoted is entry 1's 100, the price of the next level.
            Assert.Equal(100, upgradeable.GetCost());
            // No upgrade has been bought yet, so there is no time left to wait.
            Assert.True(upgradeable.GetTimeRemaining() <= 0);

            upgradeable.Buy();
            // A bought level does not count until its timer is over, so the level stays 0 and the
            // value stays entry 0's 1.
            Assert.Equal(0, upgradeable.GetCurrentLevel());
            Assert.Equal(100, upgradeable.GetReadyCost());
            // With level 1 pending, the quoted cost moves on to entry 2's 200.
            Assert.Equal(200, upgradeable.GetCost());
            // Entry 1 lasts one minute, so just after buying between 59 and 60 seconds remain.
            Assert.InRange(upgradeable.GetTimeRemaining(), 59, 60);
            Assert.Equal(1f, upgradeable.GetCurrentValue());

            // Moving the bought time three minutes back puts it past the one-minute timer, so
            // level 1 now counts, with value 2.
            data.BoughtTime = DateTime.Now.AddMinutes(-3).Ticks;
            Assert.Equal(1, upgradeable.GetCurrentLevel());
            Assert.Equal(2f, upgradeable.GetCurrentValue());

            upgradeable.Buy();
            // ForceReady finishes level 2 at once, without moving the bought time.
            upgradeable.ForceReady();
            Assert.Equal(2, upgradeable.GetCurrentLevel());
            // Level 2 is below the table's last index of 3, so the upgrade is not maxed out.
            Assert.False(upgradeable.IsMaxedOut());
        }

        [Fact]
        public void AtTheLastLevelTheUpgradeIsMaxedOutAndReadsNoFurtherEntry()
        {
            var upgradeable = new Upgradeable(Table(), new UpgradeableData { Level = 3 });
            Assert.True(upgradeable.IsMaxedOut());
            Assert.Equal(3, upgradeable.GetMaxLevel());
            // At the last level the cost stays at entry 3's 300 instead of reading past the end of
            // the table.
            Assert.Equal(300, upgradeable.GetCost());
            Assert.Equal(4f, upgradeable.GetCurrentValue());
        }

        [Fact]
        public void UpgradeButtonsAreOffWithTooFewCoinsAndWhileAnotherUpgradeOfTheShipRuns()
        {
            TestScene.LoadMain("{ \"coins\": { \"amount\": 150 } }");
            TestScene.Click("Upgrades");
            // With 150 coins, every row's first level is affordable in this save.
            Assert.All(TestScene.Active<Button>("Upgrade"), button => Assert.True(button.interactable));

            TestScene.Click("Upgrade", 0);

            // Row 0's first level costs 100, leaving 50 coins.
            Assert.Equal(50, TestScene.SaveData.Coins.Amount);
            // With 50 coins and an upgrade of the ship already running, every Upgrade button is
            // off, and Ready is off as well because its cost is more than 50.
            Assert.All(TestScene.Active<Button>("Upgrade"), button => Assert.False(button.interactable));
            Assert.False(TestScene.Active<Button>("Ready")[0].interactable);

            TestScene.SaveData.Coins.AddAmount(1000);
            // The screen is left and reopened, so the buttons below are read as the screen sets
            // them on opening with 1050 coins.
            TestScene.Click("Menu");
            TestScene.Click("Upgrades");
            // Even with enough coins, the running upgrade keeps every other Upgrade button off,
            // while Ready can now be paid for.
            Assert.All(TestScene.Active<Button>("Upgrade"), button => Assert.False(button.interactable));
            Assert.True(TestScene.Active<Button>("Ready")[0].interactable);
        }

        [Fact]
        public void ProgressBlocksFillUpToTheLevelAndTheProjectedOneBlinks()
        {
            // This test builds its own objects instead of loading a scene, so the engine is reset
            // first.
            UnityEngine.Engine.Reset();
            var display = new GameObject("Progress");
            var block = new GameObject("Block");
            block.AddComponent<Image>();
            block.transform.SetParent(display.transform, false);
            var effect = new GameObject("Effect").AddComponent<Pelsara.Galaga.Gameplay.Effect.ParticleController>();
            var progress = display.AddComponent<UpgradeProgressDisplayUI>()
                .SetField("spriteObject", block)
                .SetField("defaultSprite", Sprite.Create("dark")).SetField("defaultLightSprite", Sprite.Create("light"))
                .SetField("progressSprite", Sprite.Create("full")).SetField("projectedProgressSprite", Sprite.Create("next"))
                .SetField("upgradeEffectPrefab", effect).SetField("readyEffectPrefab", effect);

            // Worked layout: of five blocks, the first two take the progress sprite, and the third
            // is the projected level that switches between the projected sprite and the dark one
            // as blinking turns on and off.
            progress.SetBlockAmount(5);
            progress.SetProgress(2);
            progress.SetProjectedProgress(3);
            progress.Blink(true);
            Assert.Equal(new[] { "full", "full", "next", "light", "dark" }, Sprites(display));
            progress.Blink(false);
            // Only the projected block changes with Blink. The fourth block keeps the light sprite
            // either way.
            Assert.Equal(new[] { "full", "full", "dark", "light", "dark" }, Sprites(display));
        }

        private static string[] Sprites(GameObject display)
        {
            var names = new List<string>();
            // GetComponentsInChildren returns the images in hierarchy order, so the names line up
            // with the block positions.
            foreach (Image image in display.GetComponentsInChildren<Image>())
            {
                names.Add(image.sprite.name);
            }
            return names.ToArray();
        }

        [Fact]
        public void ALocalizedTextFillsInItsParametersAndFollowsTheLanguage()
        {
            TestScene.Reset();
            var languages = ScriptableObject.CreateInstance<LanguagesConfig>()
                .SetField("languages", new[] { "English", "Test" }).SetField("defaultLanguage", "English");
            var service = new LocalizationService(languages, new FakeLanguages());
            Locator.Instance.RegisterInstance<ILocalizationService>(service);
            var text = new GameObject("Time").AddComponent<Text>();
            // The key names the localized string, and its parameters are supplied later through a
            // handler.
            var localization = text.gameObject.AddComponent<TextLocalization>().SetField("key", "UpgradeTime");
            // One frame runs so the component is live before its handler is set.
            UnityEngine.Engine.RunFrame();

            // Setting the handler fills the {0} placeholder at once, without running another
            // frame.
            localization.SetParametersHandler(() => new[] { "00:01:00" });
            Assert.Equal("READY IN 00:01:00", text.text);

            service.SetLanguage("Test");
            // Switching the language re-renders the text with the same handler, now through the
            // Test language's format.
            Assert.Equal("00:01:00 LEFT", text.text);
            // The Test language has no MenuUpgrades key, so the result shows the lookup falling
            // back to the English string.
            Assert.Equal("UPGRADES", service.GetString("MenuUpgrades"));
            // A key found in neither language comes back as the key itself.
            Assert.Equal("Missing", service.GetString("Missing"));
        }

        private class FakeLanguages : ILanguageDataFactory
        {
            public LanguageData LoadLanguageData(string language)
            {
                // English loads the real resource file. Every other language gets a single string,
                // so lookups for any other key have to fall back.
                return language == "English"
                    ? LoadLanguageData(Resources.Load<TextAsset>("Localization/English"))
                    : new LanguageData(new Dictionary<string, string> { { "UpgradeTime", "{0} LEFT" } });
            }

            public LanguageData LoadLanguageData(TextAsset asset)
            {
                return new ResourcesLanguageDataFactory().LoadLanguageData(asset);
            }
        }
    }
}
