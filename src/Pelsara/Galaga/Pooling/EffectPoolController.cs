/*
 * Pool controller keyed by EffectPoolType; all of its behaviour comes from BasePoolController.
 */
using Pelsara.Galaga.Gameplay.Abilities;
using UnityEngine;


namespace Pelsara.Galaga.Pooling
{
	public class EffectPoolController : BasePoolController<EffectPoolData, EffectPoolType>
	{

	}
}
