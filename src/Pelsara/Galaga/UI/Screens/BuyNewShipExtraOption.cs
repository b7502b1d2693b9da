namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Offers a new ship.
    /// </summary>
    public class BuyNewShipExtraOption : ExtraOption
    {
    }
}
