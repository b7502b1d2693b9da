using System;

namespace Pelsara.Galaga.Gameplay.Ship.Player
{
    /// <summary>
    /// The fire rate boost a pickup hands to the player.
    /// </summary>
    [Serializable]
    public class FireRateBoost
    {
    }
}
