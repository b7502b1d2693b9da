using Pelsara.Galaga.Metagame.Currency;

namespace Pelsara.Galaga.Gameplay.PlayerData
{
    /// <summary>
    /// The player's saved currencies.
    /// </summary>
    public interface IPlayerSaveData
    {
        Currency Coins { get; }

        Currency WarpCapsules { get; }
    }
}
