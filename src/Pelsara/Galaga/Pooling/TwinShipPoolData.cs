/*
 * Serializable BasePoolData keyed by PlayerShipType, used as TwinShipPoolController's data type.
 */
using Pelsara.Galaga.Gameplay.Ship.Player;

namespace Pelsara.Galaga.Pooling
{
    [System.Serializable]
    public class TwinShipPoolData : BasePoolData<PlayerShipType> {}
}
