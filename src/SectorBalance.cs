/*
 * A ScriptableObject that stores one SectorBalanceData row per sector. Each row holds a sector
 * number and its warp and enemy score multipliers, along with the sheet and worksheet names it is
 * tied to.
 */
using System;
using UnityEngine;

[Serializable]
public class SectorBalance : UnityEngine.ScriptableObject
{
	public SectorBalanceData[] dataArray;
	
	#region Spreadsheet Data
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
	/// Swaps a null array for an empty one, so code that reads it can iterate without a null check.
	/// </summary>
	void OnEnable()
	{
		if (dataArray == null) {
			dataArray = new SectorBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// One sector row. The sector number and two float multipliers are private serialized fields, each
/// exposed by a read/write property.
/// </summary>
[Serializable]
public class SectorBalanceData
{
	[UnityEngine.SerializeField]
	private int sector;

	[UnityEngine.SerializeField]
	private float warpmultiplier;

	[UnityEngine.SerializeField]
	private float enemyscoremultiplier;
	
	[ExposeProperty]
	public int Sector {
	  get { return this.sector; }
	  set { this.sector = value; }
	}
	[ExposeProperty]
	public float Warpmultiplier {
	  get { return this.warpmultiplier; }
	  set { this.warpmultiplier = value; }
	}
	[ExposeProperty]
	public float Enemyscoremultiplier {
	  get { return this.enemyscoremultiplier; }
	  set { this.enemyscoremultiplier = value; }
	}
	}
#endregion
