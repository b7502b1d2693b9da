/*
 * Chest visuals for gacha rewards: default, silver and gold.
 */
namespace Pelsara.Galaga.Data.Gacha
{
    public enum GachaVisual
    {
        DefaultChest,
        SilverChest,
        GoldChest
    }
}
