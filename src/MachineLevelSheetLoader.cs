using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class MachineLevelSheetLoader : MonoBehaviour
{
	[System.NonSerialized]
	public static MachineLevelSheetLoader instance = null;

	/// <summary>
	/// Creates a lasting "SheetLoader" object the first time it is asked for.
	/// </summary>
	public static MachineLevelSheetLoader Get()
	{
		if(!instance)
		{
			instance = new GameObject("SheetLoader").AddComponent<MachineLevelSheetLoader>();
			DontDestroyOnLoad(instance.gameObject);
		}
		return instance;
	}


	public static void LoadGoogleSheet()
	{
	}

	public static void SetDatabase(MachineLevelDatabase database)
	{
	}

	private System.Collections.IEnumerator __LoadGoogleSheet__ () 
	{
		yield break;
	}

	private void ParseSheetData(string csvData)
	{
	}
}
