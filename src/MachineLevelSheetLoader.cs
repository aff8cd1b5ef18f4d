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


	/// <summary>
	/// Where the level sheet is read from; by default the copy shipped in StreamingAssets.
	/// </summary>
	public string sheetUrl;
	public MachineLevelDatabase database;

	public virtual void Awake()
	{
		if(string.IsNullOrEmpty(sheetUrl))
			sheetUrl = "file://" + Application.streamingAssetsPath + "/Levels.csv";
	}

	public static void LoadGoogleSheet()
	{
		Get().StartCoroutine(Get().DownloadGoogleSheet());
	}

	public static void SetDatabase(MachineLevelDatabase database)
	{
		Get().database = database;
	}

	private System.Collections.IEnumerator DownloadGoogleSheet() 
	{
		WWW sheet = new WWW(sheetUrl);
		yield return sheet;
		// A failed download leaves the levels as they were.
		if(!string.IsNullOrEmpty(sheet.error))
		{
			Debug.LogError("Level sheet not loaded from " + sheetUrl + ": " + sheet.error);
			yield break;
		}
		ParseSheetData(sheet.text);
	}

	/// <summary>
	/// One level a data row, in order; the header row and blank lines are skipped.
	/// </summary>
	private void ParseSheetData(string csvData)
	{
		List<MachineLevelInfo> levels = new List<MachineLevelInfo>();
		string[] rows = csvData.Split('\n');
		for(int i = 1; i < rows.Length; i++)
		{
			if(rows[i].Trim().Length > 0)
				levels.Add(new MachineLevelInfo(rows[i].Trim().Split(',')));
		}
		database.levelsInfo = levels.ToArray();
	}
}
