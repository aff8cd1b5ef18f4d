/*
 * Keeps the level table and the reel strip sets, and turns a 1-based level number into a
 * configured level component. Get finds or creates the single instance, and Awake fills the strip
 * sets under string keys. UpdateLevels hands this instance to MachineLevelSheetLoader, whose
 * coroutine later replaces levelsInfo with the parsed rows. GetLevel reads one row, adds the
 * matching MachineLevel subclass to a new GameObject and copies the row's settings onto it. A
 * level requested before a reload finishes is built from the previous table.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MachineLevelDatabase : MonoBehaviour
{
	[System.NonSerialized]
	private static MachineLevelDatabase instance = null;
	[SerializeField]
	public MachineLevelInfo[] levelsInfo;
	/// <summary>
	/// Strip sets by key. Each row's reels value must match a key filled in Awake, or the
	/// dictionary lookup in _GetLevel throws.
	/// </summary>
	private Dictionary<string, Reels> reels = new Dictionary<string, Reels>();

	public static MachineLevelDatabase Get()
	{
		if(!instance)
		{
			// A copy found in the scene is used as it is. Only a copy built from the Resources
			// prefab is kept across scene loads.
			instance = GameObject.FindObjectOfType(typeof(MachineLevelDatabase)) as MachineLevelDatabase;
			if(!instance)
			{
				instance = GameObject.Instantiate(Resources.Load("MachineLevelDatabase", typeof(MachineLevelDatabase)) as MachineLevelDatabase);
				DontDestroyOnLoad(instance.gameObject);
			}
		}
		return instance;
	}

	public virtual void  Awake()
	{
		// Each key gets a Reels built from five comma lists. Because Awake fills this dictionary,
		// a level can be built only after Awake has run on this instance.
		reels["0.7"] = (new Reels("9,5,1,7,9,6,10,9,4,6,3,7,8,2,9,11,5,7,4,9,3,7,6,9,4,7,3,4,9,7,8,9,7,1,10,5,7,9,11,8,7,6,9,7", "7,5,1,10,8,7,3,8,6,9,10,4,7,10,3,8,5,7,8,2,10,8,7,4,6,11,3,9,7,2,11,3,5,8,9,7,10,1,2,8,6,7,8,4,5,8", "10,4,5,1,9,4,6,5,11,9,6,5,10,11,9,8,6,9,2,10,9,3,8,10,7,9,10,5,4,9,7,3,4,2,9,6,5,9,2,6,5,10,8,7,9,3,6,8", "9,3,7,2,8,6,2,8,3,5,8,2,6,8,2,4,7,8,3,9,11,6,8,1,3,8,9,2,10,8,2,4,3,8,1,9,4,3,9,5,3,8,5,2,8,1,6,9,11,8,2,6,7,2,8,9,6,8,2,1,7,3,8", "11,9,3,2,7,5,9,1,7,9,11,10,4,5,8,10,4,5,6,7,2,3,5,7,2,6,9,3,5,6,7,8,5,10,3,6,7,5,8,9,4,7,8,9,6,8,9,4,2,1,9,3,6"));
		reels["0.8"] = (new Reels("9,7,2,9,10,4,3,6,7,2,9,5,4,7,9,11,6,9,8,7,11,9,4,7,9,10,1,5,8,1,6,9,7,2,6,7,3,2,7,9,8,7,5,3,9,4,7", "11,9,8,4,7,8,2,9,5,8,1,7,3,8,7,10,8,2,9,8,5,7,10,3,11,10,6,4,10,3,8,2,3,7,8,6,7,8,4,5,10,6,7,1,5,7", "5,3,11,1,7,2,4,6,3,10,9,5,10,9,2,6,9,8,6,5,4,6,9,10,5,7,9,3,10,2,9,5,6,9,4,8,10,9,4,8,9,6,7,5,11,8,9,10", "8,3,9,8,11,3,8,7,9,8,4,9,6,4,9,8,5,6,7,2,8,7,2,8,6,3,5,6,1,3,7,8,3,1,4,10,3,5,1,3,2,9,6,8,9,11,3,9,6,8,1", "6,7,3,8,6,5,11,9,4,5,2,9,7,10,8,6,4,3,8,2,3,7,1,5,2,7,9,6,3,5,7,3,9,5,8,6,9,2,8,4,6,9,5,11,4,7,9,5,7,9,1"));
		reels["0.9"] = (new Reels("6,2,8,4,6,10,4,2,8,5,9,8,1,6,7,3,2,4,9,3,4,7,11,10,7,5,11,7,8,9,7,5,6,1,7,4,3,6,5,9,6,2,4,8,5,3,9", "8,10,1,6,2,8,7,5,3,6,10,7,2,1,10,9,5,10,4,3,7,9,8,5,4,9,8,7,3,8,11,9,4,5,11,3,2,7,10,8,9,6,2,4,7,6", "5,9,7,4,10,8,3,5,7,6,3,7,10,11,9,6,10,7,2,8,3,7,9,8,1,11,10,9,6,4,5,3,9,4,6,8,2,5,8,4,2,10,3,5,10,9,5,6", "4,8,6,5,9,3,4,6,10,2,5,3,2,1,6,9,8,4,5,7,2,9,3,8,7,9,6,7,1,5,8,1,5,9,4,11,8,1,9,2,7,9,8,6,7,3,9,11,7,6,5", "6,8,9,2,4,6,11,1,6,5,9,7,5,6,3,9,8,4,5,9,4,7,3,9,7,11,9,8,2,5,3,4,5,3,8,2,5,7,8,6,7,8,1,5,6,7,9,10,6,2,3"));
		reels["1.0"] = (new Reels("7,5,8,3,11,8,6,7,8,9,6,1,7,4,2,10,3,6,9,2,10,6,9,1,2,4,7,8,3,11,4,5,6,4,3,2,9,3,7,8,5,4,2,5,9,7,5", "11,9,8,6,4,8,7,4,10,8,9,7,2,9,4,3,5,1,6,8,5,10,6,4,8,10,4,7,6,9,7,10,3,2,11,5,3,7,5,2,7,8,10,2,9,1,3,2", "9,3,5,9,7,5,6,8,10,7,9,3,4,6,11,10,7,1,4,5,11,9,3,10,5,2,10,8,6,2,7,10,4,8,2,5,6,8,4,6,3,8,5,10,9,7,3,9", "1,5,2,4,6,3,2,9,5,7,9,2,8,3,6,7,1,9,8,7,6,4,5,2,9,1,6,8,9,4,11,6,7,8,4,11,3,8,5,7,8,9,7,5,6,9,1,3,9,10,5", "7,9,3,11,8,1,9,6,3,4,7,11,6,8,3,5,4,3,5,4,2,9,6,8,5,7,6,5,2,8,7,5,9,2,8,6,9,2,8,1,5,10,9,5,3,6,7,9,6,7,4"));
	}

	public static void UpdateLevels()
	{
		Get()._UpdateLevels();
	}

	private void _UpdateLevels()
	{
		// The loader must know its target before the load starts, because ParseSheetData writes
		// straight into database.levelsInfo when the download completes.
		MachineLevelSheetLoader.SetDatabase(this);
		MachineLevelSheetLoader.LoadGoogleSheet();
	}

	public static MachineLevel GetLevel(int level)
	{
		return Get()._GetLevel(level);
	}

	private MachineLevel _GetLevel(int level)
	{
	// level is 1-based, so level 3 reads levelsInfo[2]. Every call creates a new GameObject, and
	// nothing here destroys it.
	var levelObject = new GameObject("Level_" + level);
		MachineLevel machineLevel = null;
		// The action text picks the subclass and must match exactly, including case and spacing.
		// For example, a row whose action is "Earn Coins" yields MachineLevelEarnedCurrency.
		if(levelsInfo[(level-1)].action == "Bonus Games")
			machineLevel = levelObject.AddComponent<MachineLevelBonusGames>();
		else if(levelsInfo[(level-1)].action == "Earn Coins")
			machineLevel = levelObject.AddComponent<MachineLevelEarnedCurrency>();
		else if(levelsInfo[(level-1)].action == "Find a Symbol")
		{
			// Only the two actions that read extra need it to hold an integer, or int.Parse
			// throws. For "Find a Symbol" it is the symbol number compared in FoundSymbol.
			machineLevel = levelObject.AddComponent<MachineLevelFindSymbol>();
			(machineLevel as MachineLevelFindSymbol).findSymbol = int.Parse(levelsInfo[(level-1)].extra); //this designed for num symbol to be found
		}
		else if(levelsInfo[(level-1)].action == "Max Bet Spinn Count")
			machineLevel = levelObject.AddComponent<MachineLevelMaxBetSpinnCount>();
		else if(levelsInfo[(level-1)].action == "Not Winning")
			machineLevel = levelObject.AddComponent<MachineLevelNoWin>();
		else if(levelsInfo[(level-1)].action == "Spend Gold")
			machineLevel = levelObject.AddComponent<MachineLevelSpentCurrency>();
		else if(levelsInfo[(level-1)].action == "Spinn Count")
			machineLevel = levelObject.AddComponent<MachineLevelSpinnCount>();
		else if(levelsInfo[(level-1)].action == "Win Symbol Count")
		{
			machineLevel = levelObject.AddComponent<MachineLevelInARowWin>();
			(machineLevel as MachineLevelInARowWin).requirement = int.Parse(levelsInfo[(level-1)].extra);
		}
		else if(levelsInfo[(level-1)].action == "Free Play")
			machineLevel = levelObject.AddComponent<MachineLevelFreePlay>();
		// Shared settings are copied after the subclass is chosen. The row's count becomes the
		// goal that currentProgress counts toward.
		machineLevel.levelProgressGoal = levelsInfo[(level-1)].count;
		machineLevel.payout = levelsInfo[(level-1)].payout;
		machineLevel.description = levelsInfo[(level-1)].description;
		machineLevel.maxBet = levelsInfo[(level-1)].maxBet;
		machineLevel.startBet = levelsInfo[(level-1)].startBet;
		machineLevel.reels = reels[levelsInfo[(level-1)].reels];
		return machineLevel;
	}
}
