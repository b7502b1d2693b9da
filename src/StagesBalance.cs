/*
 * A ScriptableObject that stores stage rows. Each row gives a name, a stage type, the waves and
 * exclusions as strings, the delay before the attack phase, and the conditions for when the stage
 * becomes available. The sheet and worksheet names are stored alongside.
 */
using System;
using UnityEngine;

[Serializable]
public class StagesBalance : UnityEngine.ScriptableObject
{
	public StagesBalanceData[] dataArray;
	
	#region Spreadsheet Data

	/// <summary>
	/// Serialized but hidden in the inspector. It is read and written through the exposed SheetName
	/// property.
	/// </summary>
	[UnityEngine.HideInInspector]
	[UnityEngine.SerializeField]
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
	/// Ensures dataArray is an empty array rather than null, so consumers can iterate it right
	/// away.
	/// </summary>
	void OnEnable()
	{
		if (dataArray == null) {
			dataArray = new StagesBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// One stage row. Every field is private and serialized, and each has a matching read/write
/// property.
/// </summary>
[Serializable]
public class StagesBalanceData
{
	[UnityEngine.SerializeField]
	private string name;

	[UnityEngine.SerializeField]
	private Pelsara.Galaga.Gameplay.Stage.Stage.Type type;

	/// <summary>
	/// Waves, exclude and onlyAvailableWhenStage are stored as plain strings. Nothing here splits
	/// or checks them.
	/// </summary>
	[UnityEngine.SerializeField]
	private string waves;

	[UnityEngine.SerializeField]
	private string exclude;

	[UnityEngine.SerializeField]
	private float attackPhaseStartDelay;

	[UnityEngine.SerializeField]
	private string onlyAvailableWhenStage;

	[UnityEngine.SerializeField]
	private int availableAfterStage;
	
	[ExposeProperty]
	public string Name {
	  get { return this.name; }
	  set { this.name = value; }
	}
	[ExposeProperty]
	public Pelsara.Galaga.Gameplay.Stage.Stage.Type TYPE {
	  get { return this.type; }
	  set { this.type = value; }
	}
	[ExposeProperty]
	public string Waves {
	  get { return this.waves; }
	  set { this.waves = value; }
	}
	[ExposeProperty]
	public string Exclude {
	  get { return this.exclude; }
	  set { this.exclude = value; }
	}
	[ExposeProperty]
	public float AttackPhaseStartDelay {
	  get { return this.attackPhaseStartDelay; }
	  set { this.attackPhaseStartDelay = value; }
	}
	[ExposeProperty]
	public string OnlyAvailableWhenStage {
	  get { return this.onlyAvailableWhenStage; }
	  set { this.onlyAvailableWhenStage = value; }
	}
	[ExposeProperty]
	public int AvailableAfterStage {
	  get { return this.availableAfterStage; }
	  set { this.availableAfterStage = value; }
	}
	}
#endregion
