/*
 * Serializable pool entry keyed by AbilityType, adding nothing to BasePoolData.
 */
using Pelsara.Galaga.Gameplay.Abilities;
using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
    [System.Serializable]
    public class AbilityPoolData : BasePoolData<AbilityType>
    {   
    }
}
