/*
 * Serializable pool entry keyed by EffectPoolType, adding nothing to BasePoolData.
 */
using Pelsara.Galaga.Gameplay.Abilities;
using UnityEngine;
namespace Pelsara.Galaga.Pooling
{
	[System.Serializable]
	public class EffectPoolData : BasePoolData<EffectPoolType>
	{   
	}
}
