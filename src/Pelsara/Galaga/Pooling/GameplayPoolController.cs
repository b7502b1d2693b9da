/*
 * Pool controller keyed by GameplayPoolType; all of its behaviour comes from BasePoolController.
 */
using Pelsara.Galaga.Gameplay.Abilities;
using UnityEngine;


namespace Pelsara.Galaga.Pooling
{
	public class GameplayPoolController : BasePoolController<GameplayPoolData, GameplayPoolType>
	{

	}
}
