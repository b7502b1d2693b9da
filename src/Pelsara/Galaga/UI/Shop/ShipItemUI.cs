namespace Pelsara.Galaga.UI.Shop
{
    /// <summary>
    /// Shop entry for a ship, which can be selected once bought.
    /// </summary>
    public class ShipItemUI : ShopItemUI
    {
        public void SelectShip()
        {
            // TODO ShipItemUI.SelectShip: make the item's ship the selected one.
            throw new System.NotImplementedException();
        }
    }
}
