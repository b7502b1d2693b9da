using System;

namespace Pelsara.Galaga.Gameplay.Ship.Player
{
    /// <summary>
    /// The fire rate boost a pickup hands to the player. How fast the ships fire is play, which the
    /// stand-in does not simulate, so the boost carries no rate here.
    /// </summary>
    [Serializable]
    public class FireRateBoost
    {
    }
}
