/*
 * Runs the upgrades screen for the selected ship. It builds one UpgradeEntryUI row per ability
 * plus one for the general upgrade, keeps the rows refreshed and blinking, and plays a
 * shader-and-particle effect on the player ship model when a row reports a purchase. Show builds
 * the rows and starts a loop that refreshes them and toggles blink every half second. Hide
 * destroys the rows and stops both the effect and the loop. OnScreenInitialize must run first,
 * since it creates the particle instance and finds the shader.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Localization.UI;
using Pelsara.Framework.Routines;
using Pelsara.Galaga.Data;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Effect;
using Pelsara.Galaga.Gameplay.Player;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Ship.Player;
using Pelsara.Galaga.Gameplay.Visuals;
using Pelsara.Galaga.UI.Widgets;
using System;
using System.Collections;
using Pelsara.Galaga.Notifications;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Pelsara.Galaga.UI.Screens
{
    public class UpgradesPanelUI : UIBaseScreen, IOnScreenInitialize
    {
        private const string DEFAULT_PLAYERSHIP_SHADERNAME = "Shader Forge/PlayerShip";
        private const string UPGRADE_PLAYERSHIP_SHADERNAME = "Shader Forge/ElectricUpgradeShader";
        /// <summary>
        /// The ship keeps the upgrade shader and particles for this many seconds.
        /// </summary>
        private const float UPGRADE_FX_DURATION = 0.5f;
        /// <summary>
        /// Half of one blink cycle, so a full on-off cycle lasts 1 second and refreshes the rows
        /// once.
        /// </summary>
        private const float BLINK_DURATION = 0.5f;

        [SerializeField]
        TextLocalization shipNameLocalization = null;

        [SerializeField]
        UpgradeEntryUI upgradeEntry = null;

        [SerializeField]
        ParticleController particleControllerPrefab = null;

        ServiceReference<ConfigService> configService;
        ServiceReference<NotificationController> notificationService;
        ServiceReference<IPlayerSaveDataService> playerSaveDataService;
        ServiceReference<GameDataController> gameDataController;
        ServiceReference<GameplayController> gameplayController;

        Routine updateUpgradesRoutine;
        Routine upgradeFXRoutine;

        PlayerSaveData userData;

        /// <summary>
        /// Rows built by Populate; Reset destroys and clears them on Hide.
        /// </summary>
        List<UpgradeEntryUI> upgrades = new List<UpgradeEntryUI>();

        ParticleController particleController;
        Transform upgradeEffectParent;
        RenderersController playerShipRenderersController;
        Shader upgradePlayershipShader;

        /// <summary>
        /// Uses only the first player ship. The particle instance is not parented to the ship but
        /// follows it in Update.
        /// </summary>
        public void OnScreenInitialize(UIBaseScreen baseScreen)
        {
            particleController = UnityEngine.Object.Instantiate(particleControllerPrefab.gameObject).GetComponent<ParticleController>();

            upgradePlayershipShader = Shader.Find(UPGRADE_PLAYERSHIP_SHADERNAME);
            upgradeEffectParent = gameplayController.Reference.Player.PlayerShips[0].PlayerShipModel.transform;
        }

        public override void Show()
        {
            base.Show();

            // Read on each Show, so the effect targets the ship as it is at that time.
            playerShipRenderersController = gameplayController.Reference.Player.PlayerShips[0].RenderersController;

            Populate();

            // Stopping any earlier loop keeps a repeated Show from running two loops at once.
            if (updateUpgradesRoutine != null)
                updateUpgradesRoutine.Stop();

            updateUpgradesRoutine = Routine.Start(UpdateUpgradesRoutine(), this);

            shipNameLocalization.SetParametersHandler(ShipNameParameter);
        }

        public override void Hide()
        {
            base.Hide();

            Reset();

            if (updateUpgradesRoutine != null)
                updateUpgradesRoutine.Stop();
        }

        string[] ShipNameParameter()
        {
            string shipNameLoc = gameDataController.Reference.GameData.SelectedPlayerShip.Name;
            return new string[] { localizationService.Reference.GetString(shipNameLoc) };
        }

        /// <summary>
        /// Copies position and rotation, but not scale, from the ship model every frame while the
        /// model exists.
        /// </summary>
        void Update()
        {
            if (upgradeEffectParent == null)
                return;

            particleController.transform.position = upgradeEffectParent.position;
            particleController.transform.rotation = upgradeEffectParent.rotation;
        }

        /// <summary>
        /// The template is active only while cloning, so the clones come out active, and it is
        /// hidden again afterwards. Rows are appended to the list, so Hide must clear them before
        /// the next Show.
        /// </summary>
        void Populate()
        {
            upgradeEntry.gameObject.SetActive(true);
            PlayerShipConfig playerShipConfig = gameDataController.Reference.GameData.SelectedPlayerShip;

            for (int i = 0; i < playerShipConfig.AbilityTypes.Length; i++)
            {
                UpgradeEntryUI entry = UpgradeEntryUI.Clone(upgradeEntry);
                upgrades.Add(entry);

                entry.Initialize(playerShipConfig.PlayerShipType, playerShipConfig.AbilityTypes[i], this);
            }

            UpgradeEntryUI generalEntry = UpgradeEntryUI.Clone(upgradeEntry);
            upgrades.Add(generalEntry);

            generalEntry.Initialize(playerShipConfig.PlayerShipType, playerShipConfig.GeneralUpgradeAbility, this);

            upgradeEntry.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs until Show or Hide stops it. Each pass refreshes the rows, then keeps blink on for
        /// BLINK_DURATION and off for BLINK_DURATION.
        /// </summary>
        IEnumerator UpdateUpgradesRoutine()
        {
            while (true)
            {
                UpdateAllUpgradeEntries();

                UpdateBlink(true);
                Routine waitRoutine = Routine.WaitForSeconds(BLINK_DURATION);
                yield return new LinkToStopRoutine(waitRoutine);
                yield return waitRoutine;

                UpdateBlink(false);
                waitRoutine = Routine.WaitForSeconds(BLINK_DURATION);
                yield return new LinkToStopRoutine(waitRoutine);
                yield return waitRoutine;
            }
        }

        IEnumerator UpgradeFXEnumerator()
        {
            playerShipRenderersController.ChangeShadersTo(upgradePlayershipShader);
            particleController.Play();

            yield return new WaitForSeconds(UPGRADE_FX_DURATION);

            ResetUpgradeEffect();
        }

        /// <summary>
        /// Resetting first stops any effect already playing, so quick repeat purchases restart the
        /// effect instead of overlapping.
        /// </summary>
        public void ShowUpgradeEffect()
        {
            ResetUpgradeEffect();

            upgradeFXRoutine = Routine.Start(UpgradeFXEnumerator());
        }

        /// <summary>
        /// The null checks allow calls from Hide before Show or OnScreenInitialize has set these
        /// fields.
        /// </summary>
        void ResetUpgradeEffect()
        {
            if (playerShipRenderersController != null)
                playerShipRenderersController.ResetMaterials();

            if (particleController != null)
                particleController.Stop();

            if (upgradeFXRoutine != null)
            {
                upgradeFXRoutine.Stop();
            }
        }

        /// <summary>
        /// Rows call this after a purchase so that every row sees the ship-wide upgrade lock at
        /// once.
        /// </summary>
        public void UpdateAllUpgradeEntries()
        {
            for (int i = 0; i < upgrades.Count; i++)
                upgrades[i].UpdateProgress();
        }

        public void UpdateBlink(bool blink)
        {
            for (int i = 0; i < upgrades.Count; i++)
                upgrades[i].UpdateBlink(blink);
        }

        /// <summary>
        /// Destroys rows from back to front, then clears the list and stops the ship effect.
        /// </summary>
        void Reset()
        {
            for (int i = upgrades.Count - 1; i >= 0; i--)
            {
                Destroy(upgrades[i].gameObject);
            }

            upgrades.Clear();

            ResetUpgradeEffect();
        }
    }
}
