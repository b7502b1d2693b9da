/*
 * Pool controller specialised by TwinShipPoolData entries keyed by PlayerShipType.
 */
using Pelsara.Galaga.Gameplay.Ship.Player;
using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
    public class TwinShipPoolController : BasePoolController<TwinShipPoolData, PlayerShipType> { }
}
