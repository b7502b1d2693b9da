using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
	/// <summary>
	/// Registers itself with SimplePool under TEnum, caches the inspector entries by type and
	/// preloads each entry's prefab on Awake.
	/// </summary>
	public abstract class BasePoolController<TData, TEnum> : MonoBehaviour, IPoolController where TData : BasePoolData<TEnum> where TEnum : struct, IConvertible
	{
		#region Properties

		[SerializeField]
		List<TData> data;

		Dictionary<TEnum, TData> dataDictionary;

		public int Length
		{
			get
			{
				return dataDictionary.Count;
			}
		}

		#endregion

		#region Monobehaviour

		private void Awake()
		{	
			SimplePool.RegisterPoolController<TEnum>(this);
			dataDictionary = new Dictionary<TEnum, TData>();

			//First we cache the data
			foreach (TData d in data)
			{
				// Types that print as "none" in any case, and repeated types, stay out of the
				// lookup, but their prefabs are still preloaded.
				if (d.Type.ToString().ToLower() != "none" && !dataDictionary.ContainsKey(d.Type))
					dataDictionary.Add(d.Type, d);

				//And now we preload the prefabs into the pool
				SimplePool.AddObjectsToPool(d.Prefab, d.PreloadAmount);
			}
		}

		#endregion

		#region Methods

		public GameObject GetPrefab<T>(T type) where T : struct, IConvertible
		{
			//Then we use the Type to get the prefab
			TData typeData;
			// The cast through object unboxes T as TEnum and throws if T is a different enum.
			bool found = dataDictionary.TryGetValue((TEnum)(object)type, out typeData);

			return found ? typeData.Prefab : null;
		}

		public GameObject GetPrefab(int index)
		{
			// Index must be in 0 to Length - 1, or ElementAt throws.
			return dataDictionary.ElementAt(index).Value.Prefab;
		}

		#endregion

		#region Monobehaviour

		private void OnDestroy()
		{
			SimplePool.UnregisterPoolController<TEnum>();
		}

		#endregion
	}
}
