/*
 * Serializable pool entry keyed by GameplayPoolType, adding nothing to BasePoolData.
 */
using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
	[System.Serializable]
	public class GameplayPoolData : BasePoolData<GameplayPoolType>
	{   
	}
}
