/*
 * A ScriptableObject holding wave event rows. Each row gives a key, a spline name, a wave type, a
 * spawn interval, X and Y flip flags, a position string, a loop count and an enemy types string.
 * The sheet and worksheet names are stored alongside.
 */
using System;
using UnityEngine;

using Pelsara.Galaga.Data;

[Serializable]
public class WaveEventBalance : UnityEngine.ScriptableObject
{
	public WaveEventBalanceData[] dataArray;
	
	#region Spreadsheet Data
	/// <summary>
	/// Serialized but hidden in the inspector. It is exposed through the SheetName property.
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
	/// A null array becomes an empty one, so readers can iterate dataArray at once.
	/// </summary>
	void OnEnable()
	{
		if (dataArray == null) {
			dataArray = new WaveEventBalanceData[0];
		}
	}
}

#region Data
/// <summary>
/// One wave event row. Each field is serialized and has a matching read/write property.
/// </summary>
[Serializable]
public class WaveEventBalanceData
{
	[UnityEngine.SerializeField]
	private string key;

	[UnityEngine.SerializeField]
	private string spline;

	[UnityEngine.SerializeField]
	private Pelsara.Galaga.Data.WaveEventConfig.Type wavetype;

	[UnityEngine.SerializeField]
	private float spawinterval;

	[UnityEngine.SerializeField]
	private bool flipx;

	[UnityEngine.SerializeField]
	private bool flipy;

	/// <summary>
	/// This field is public, unlike the others in the row, so code can reach it directly as well as
	/// through the Position property.
	/// </summary>
	[UnityEngine.SerializeField]
	public string position;

	[UnityEngine.SerializeField]
	private int loop;

	[UnityEngine.SerializeField]
	private string enemiestype;
	
	[ExposeProperty]
	public string Key {
	  get { return this.key; }
	  set { this.key = value; }
	}
	[ExposeProperty]
	public string Spline {
	  get { return this.spline; }
	  set { this.spline = value; }
	}
	[ExposeProperty]
	public Pelsara.Galaga.Data.WaveEventConfig.Type WAVETYPE {
	  get { return this.wavetype; }
	  set { this.wavetype = value; }
	}
	[ExposeProperty]
	public float Spawinterval {
	  get { return this.spawinterval; }
	  set { this.spawinterval = value; }
	}
	[ExposeProperty]
	public bool Flipx {
	  get { return this.flipx; }
	  set { this.flipx = value; }
	}
	[ExposeProperty]
	public bool Flipy {
	  get { return this.flipy; }
	  set { this.flipy = value; }
	}
	[ExposeProperty]
	public string Position {
	  get { return this.position; }
	  set { this.position = value; }
	}
	[ExposeProperty]
	public int Loop {
	  get { return this.loop; }
	  set { this.loop = value; }
	}
	[ExposeProperty]
	public string Enemiestype {
	  get { return this.enemiestype; }
	  set { this.enemiestype = value; }
	}
	}
#endregion
