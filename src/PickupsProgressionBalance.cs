/*
 * A ScriptableObject that holds rows of balance data for pickups, one
 * PickupsProgressionBalanceData per row. It records the sheet and worksheet names the rows are
 * tied to.
 */
using System;
using UnityEngine;

[Serializable]
public class PickupsProgressionBalance : UnityEngine.ScriptableObject
{
	public PickupsProgressionBalanceData[] dataArray;
	
	#region Spreadsheet Data
	/// <summary>
	/// These names are hidden from the inspector but still serialized. They are reached through the
	/// exposed SheetName and WorksheetName properties.
	/// </summary>
	[UnityEngine.HideInInspector]
	[UnityEngine.SerializeField]
	public string sheetName = string.Empty;

	[UnityEngine.HideInInspector]
	[UnityEngine.SerializeField]
	public string worksheetName = string.Empty;

	[ExposeProperty]
	public string SheetName {
	  get { return this.sheetName; }
	  set { this.sheetName = value; }
	}

	[ExposeProperty]
	public string WorksheetName {
	  get { return this.worksheetName; }
	  set { this.worksheetName = value; }
	}
	#endregion
	
	/// <summary>
	/// Replaces a null array with an empty one, so callers can loop over dataArray without a null
	/// check.
	/// </summary>
	void OnEnable()
	{
		if (dataArray == null) {
			dataArray = new PickupsProgressionBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// One pickup row: type, tier, chance per dead enemy, cooldown and maximum simultaneous count. Each
/// is a private serialized field behind a matching read/write property.
/// </summary>
[Serializable]
public class PickupsProgressionBalanceData
{
	[UnityEngine.SerializeField]
	private Pelsara.Galaga.Gameplay.Pickups.PickUpType pickuptype;

	[UnityEngine.SerializeField]
	private int tier;

	[UnityEngine.SerializeField]
	private float chanceperdeadenemy;

	[UnityEngine.SerializeField]
	private float cooldown;

	[UnityEngine.SerializeField]
	private int maxsimultaneous;
	
	[ExposeProperty]
	public Pelsara.Galaga.Gameplay.Pickups.PickUpType PICKUPTYPE {
	  get { return this.pickuptype; }
	  set { this.pickuptype = value; }
	}
	[ExposeProperty]
	public int Tier {
	  get { return this.tier; }
	  set { this.tier = value; }
	}
	[ExposeProperty]
	public float Chanceperdeadenemy {
	  get { return this.chanceperdeadenemy; }
	  set { this.chanceperdeadenemy = value; }
	}
	[ExposeProperty]
	public float Cooldown {
	  get { return this.cooldown; }
	  set { this.cooldown = value; }
	}
	[ExposeProperty]
	public int Maxsimultaneous {
	  get { return this.maxsimultaneous; }
	  set { this.maxsimultaneous = value; }
	}
	}
#endregion
