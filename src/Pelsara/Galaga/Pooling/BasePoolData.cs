/*
 * One pool entry set in the inspector: a prefab, its enum key and a preload count, exposed through
 * read-only properties. BasePoolController caches entries by Type, skipping names equal to none
 * and repeated keys, and preloads PreloadAmount copies of every entry's prefab.
 */
using System;
using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
	[System.Serializable]
	public abstract class BasePoolData<T> where T : struct, IConvertible
	{
		#region Properties

		[SerializeField]
		GameObject prefab;

		[SerializeField]
		T type;

		[SerializeField]
		int preloadAmount;

		#endregion

		#region Public

		public GameObject Prefab
		{
			get
			{
				return prefab;
			}
		}

		public T Type
		{
			get
			{
				return type;
			}
		}

		public int PreloadAmount
		{
			get
			{
				return preloadAmount;
			}
		}

		#endregion

	}
}
