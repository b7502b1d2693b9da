/*
 * Extra option button offered only when the player's coins cover at least one ability upgrade for
 * the selected ship. A click moves to the Upgrades screen, then clears the UI manager's screen
 * stack and adds Menu to it.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.Abilities;
using Pelsara.Galaga.Gameplay.PlayerData;

namespace Pelsara.Galaga.UI.Screens
{
    public class UpgradeShipExtraOption : ExtraOption
    {
        private ServiceReference<AbilityUpgradeFactory> abilityUpgradeFactory = new ServiceReference<AbilityUpgradeFactory>();
        private ServiceReference<IPlayerSaveDataService> playerSaveDataService = new ServiceReference<IPlayerSaveDataService>();
        private ServiceReference<GameDataController> gameDataController = new ServiceReference<GameDataController>();

        public override bool CanBeDisplayed
        {
            get { return CanUpgradeShip(); }
        }

        private bool CanUpgradeShip()
        {
            PlayerSaveData saveData = playerSaveDataService.Reference.PlayerSaveData;
            var gameData = gameDataController.Reference.GameData;
            var selectedPlayerShip = gameData.SelectedPlayerShip;

            // The abilities are those of the selected ship's type. The loop returns true at the
            // first cost the coin balance covers, so an empty list gives false.
            var abilities = abilityUpgradeFactory.Reference.GetAbilities(selectedPlayerShip.PlayerShipType);
            
            foreach ( var ability in abilities) {
  
                if (saveData.Coins.HasAmount(ability.GetCost()))
                {
                    return true;
                }
            }

            return false;
        }

        protected override void OnClickOnButton()
        {
            base.OnClickOnButton();
            gameOverScreen.TransiteTo("Upgrades");
            uiManagerService.Reference.ClearScreenStack();
            uiManagerService.Reference.AddScreenToStack("Menu");
        }
    }
}
