/*
 * A ScriptableObject holding transformation rows. Each row pairs a quantity with an enemy type,
 * and the sheet and worksheet names are stored alongside.
 */
using System;
using UnityEngine;

[Serializable]
public class TransformationBalance : UnityEngine.ScriptableObject
{
	public TransformationBalanceData[] dataArray;
	
	#region Spreadsheet Data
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
	/// Swaps a null array for an empty one, so callers can loop without a null check.
	/// </summary>
	void OnEnable()
	{
		if (dataArray == null) {
			dataArray = new TransformationBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// One row: an int quantity and an enemy type, each a private serialized field behind a read/write
/// property.
/// </summary>
[Serializable]
public class TransformationBalanceData
{
	[UnityEngine.SerializeField]
	private int quantity;

	[UnityEngine.SerializeField]
	private Pelsara.Galaga.Gameplay.Ship.Enemy.Enemy.Type enemytype;
	
	[ExposeProperty]
	public int Quantity {
	  get { return this.quantity; }
	  set { this.quantity = value; }
	}
	[ExposeProperty]
	public Pelsara.Galaga.Gameplay.Ship.Enemy.Enemy.Type Enemytype {
	  get { return this.enemytype; }
	  set { this.enemytype = value; }
	}
	}
#endregion
