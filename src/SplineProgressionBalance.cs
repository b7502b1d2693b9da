/*
 * A ScriptableObject that holds spline progression rows. Each row gives a spline name, a tier,
 * strings for active shooting, diving and speed points, an enemy count, and caps on how many
 * enemies dive or shoot. The sheet and worksheet names are stored alongside.
 */
using System;
using UnityEngine;

[Serializable]
public class SplineProgressionBalance : UnityEngine.ScriptableObject
{
	public SplineProgressionBalanceData[] dataArray;
	
	#region Spreadsheet Data

	/// <summary>
	/// Hidden in the inspector yet serialized. Access goes through the exposed SheetName and
	/// WorksheetName properties.
	/// </summary>
	[UnityEngine.SerializeField]
	[UnityEngine.HideInInspector]
	public string sheetName = string.Empty;

	[UnityEngine.SerializeField]
	[UnityEngine.HideInInspector]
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
	/// A null array becomes an empty one, so readers never need to check dataArray for null.
	/// </summary>
	void OnEnable()
	{
		if (dataArray == null) {
			dataArray = new SplineProgressionBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// One spline row. Each private serialized field is paired with a read/write property of the same
/// meaning.
/// </summary>
[Serializable]
public class SplineProgressionBalanceData
{
	[UnityEngine.SerializeField]
	private string name;

	[UnityEngine.SerializeField]
	private int tier;

	/// <summary>
	/// The three point fields are kept as raw strings. Any parsing of them happens elsewhere.
	/// </summary>
	[UnityEngine.SerializeField]
	private string activeshootingpoints;

	[UnityEngine.SerializeField]
	private string activedivingpoints;

	[UnityEngine.SerializeField]
	private string activespeedpoints;

	[UnityEngine.SerializeField]
	private int enemyamount;

	[UnityEngine.SerializeField]
	private int maxEnemiesDiveAmount;

	[UnityEngine.SerializeField]
	private int maxEnemiesShootAmount;
	
	[ExposeProperty]
	public string Name {
	  get { return this.name; }
	  set { this.name = value; }
	}
	[ExposeProperty]
	public int Tier {
	  get { return this.tier; }
	  set { this.tier = value; }
	}
	[ExposeProperty]
	public string Activeshootingpoints {
	  get { return this.activeshootingpoints; }
	  set { this.activeshootingpoints = value; }
	}
	[ExposeProperty]
	public string Activedivingpoints {
	  get { return this.activedivingpoints; }
	  set { this.activedivingpoints = value; }
	}
	[ExposeProperty]
	public string Activespeedpoints {
	  get { return this.activespeedpoints; }
	  set { this.activespeedpoints = value; }
	}
	[ExposeProperty]
	public int Enemyamount {
	  get { return this.enemyamount; }
	  set { this.enemyamount = value; }
	}
	[ExposeProperty]
	public int MaxEnemiesDiveAmount {
	  get { return this.maxEnemiesDiveAmount; }
	  set { this.maxEnemiesDiveAmount = value; }
	}
	[ExposeProperty]
	public int MaxEnemiesShootAmount {
	  get { return this.maxEnemiesShootAmount; }
	  set { this.maxEnemiesShootAmount = value; }
	}
	}
#endregion
