/*
 * A ScriptableObject holding rows of wave lists. Each row maps a key to a waves string and an
 * interval string, and the sheet and worksheet names are stored alongside.
 */
using System;
using UnityEngine;

[Serializable]
public class WavesBalance : UnityEngine.ScriptableObject
{
	public WavesBalanceData[] dataArray;
	
	#region Spreadsheet Data
	/// <summary>
	/// Hidden in the inspector but serialized. It is read and written through SheetName.
	/// </summary>
	[UnityEngine.SerializeField]
	[UnityEngine.HideInInspector]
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
	/// Replaces a null array with an empty one, so lookups can iterate without a null check.
	/// </summary>
	void OnEnable()
	{
		if (dataArray == null) {
			dataArray = new WavesBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// One row of a key, a waves string and an interval string. The strings are stored as they are,
/// with no parsing here.
/// </summary>
[Serializable]
public class WavesBalanceData
{
	[UnityEngine.SerializeField]
	private string key;

	[UnityEngine.SerializeField]
	private string waves;

	[UnityEngine.SerializeField]
	private string intervalbetweenwaves;
	
	[ExposeProperty]
	public string Key {
	  get { return this.key; }
	  set { this.key = value; }
	}
	[ExposeProperty]
	public string Waves {
	  get { return this.waves; }
	  set { this.waves = value; }
	}
	[ExposeProperty]
	public string Intervalbetweenwaves {
	  get { return this.intervalbetweenwaves; }
	  set { this.intervalbetweenwaves = value; }
	}
	}
#endregion
