/*
 * Stores per-sector balance rows as a serialized Unity asset: the ScriptableObject holds an array
 * of data rows, each a set of private serialized fields behind plain get and set properties marked
 * for the inspector. Rows only hold values; the comma-separated strings stay as text, with no
 * parsing here.
 */
using System;
using UnityEngine;

/// <summary>
/// Asset holding one GridProgressionBalanceData row per sector.
/// </summary>
[Serializable]
public class GridProgressionBalance : UnityEngine.ScriptableObject
{
	public GridProgressionBalanceData[] dataArray;
	
	void OnEnable()
	{
		// OnEnable replaces a missing array with an empty one, so readers can loop over dataArray
		// without a null check.
		if (dataArray == null) {
			dataArray = new GridProgressionBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// The grid and attack pacing of one sector. GridShootPosition holds comma-separated 0/1 flags and
/// MinMaxIntervalBetweenShooters holds "min,max" in seconds.
/// </summary>
[Serializable]
public class GridProgressionBalanceData
{
	/// <summary>
	/// Unity stores these values by field name, so renaming a field leaves the data already saved
	/// in assets unread.
	/// </summary>
	[UnityEngine.SerializeField]
	private string gridname;

	[UnityEngine.SerializeField]
	private int tier;

	[UnityEngine.SerializeField]
	private float intervalBetweenAttacks;

	[UnityEngine.SerializeField]
	private int maxsimultaneosattack;

	[UnityEngine.SerializeField]
	private int transformerspergrid;

	[UnityEngine.SerializeField]
	private string gridShootPosition;

	[UnityEngine.SerializeField]
	private string minMaxIntervalBetweenShooters;
	
	[ExposeProperty]
	public string Gridname {
	  get { return this.gridname; }
	  set { this.gridname = value; }
	}
	[ExposeProperty]
	public int Tier {
	  get { return this.tier; }
	  set { this.tier = value; }
	}
	[ExposeProperty]
	public float IntervalBetweenAttacks {
	  get { return this.intervalBetweenAttacks; }
	  set { this.intervalBetweenAttacks = value; }
	}
	[ExposeProperty]
	public int Maxsimultaneosattack {
	  get { return this.maxsimultaneosattack; }
	  set { this.maxsimultaneosattack = value; }
	}
	[ExposeProperty]
	public int Transformerspergrid {
	  get { return this.transformerspergrid; }
	  set { this.transformerspergrid = value; }
	}
	[ExposeProperty]
	public string GridShootPosition {
	  get { return this.gridShootPosition; }
	  set { this.gridShootPosition = value; }
	}
	[ExposeProperty]
	public string MinMaxIntervalBetweenShooters {
	  get { return this.minMaxIntervalBetweenShooters; }
	  set { this.minMaxIntervalBetweenShooters = value; }
	}
}
#endregion
