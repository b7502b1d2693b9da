/*
 * Pool controller keyed by AbilityType; all of its behaviour comes from BasePoolController.
 */
using Pelsara.Galaga.Gameplay.Abilities;
using UnityEngine;


namespace Pelsara.Galaga.Pooling
{
	public class AbilityPoolController : BasePoolController<AbilityPoolData, AbilityType>
	{

	}
}
