using UnityEngine;

/// <summary>
/// The player's saved state. One instance for the game, read from PlayerPrefs on its first Get.
/// </summary>
[System.Serializable]
public class PlayerInfo {
	[System.Serializable]
	public class ReelStops {
		public int reelOne;
		public int reelTwo;
		public int reelThree;
		public int reelFour;
		public int reelFive;
	}
	
	private static PlayerInfo instance;
	public static int startingBank = 5000;
	
	public int bank;
	public int level;
	// Fraction of the level's goal, 0 to 1.
	public float levelProgress;
	public int companionIndex;
	public ReelStops reelStops = new ReelStops();
	// Unix times when the chest and the daily bonus are next due.
	public int nextCollectTime;
	public int dayCollectTime;
	public int day;
	
	public static PlayerInfo Get()
	{
		if(instance == null)
		{
			instance = new PlayerInfo();
			instance.Load();
		}
		return instance;
	}
	
	/// <summary>
	/// A new player starts on level 1 with the starting bank, and the daily bonus and chest due.
	/// </summary>
	public virtual void Load()
	{
		bank = PlayerPrefs.GetInt("bank", startingBank);
		level = PlayerPrefs.GetInt("level", 1);
		levelProgress = PlayerPrefs.GetFloat("levelProgress", 0);
		companionIndex = PlayerPrefs.GetInt("companionIndex", 0);
		reelStops.reelOne = PlayerPrefs.GetInt("reelOne", 0);
		reelStops.reelTwo = PlayerPrefs.GetInt("reelTwo", 0);
		reelStops.reelThree = PlayerPrefs.GetInt("reelThree", 0);
		reelStops.reelFour = PlayerPrefs.GetInt("reelFour", 0);
		reelStops.reelFive = PlayerPrefs.GetInt("reelFive", 0);
		nextCollectTime = PlayerPrefs.GetInt("nextCollectTime", 0);
		dayCollectTime = PlayerPrefs.GetInt("dayCollectTime", 0);
		day = PlayerPrefs.GetInt("day", 0);
	}
	
	public virtual void Save()
	{
		PlayerPrefs.SetInt("bank", bank);
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetFloat("levelProgress", levelProgress);
		PlayerPrefs.SetInt("companionIndex", companionIndex);
		PlayerPrefs.SetInt("reelOne", reelStops.reelOne);
		PlayerPrefs.SetInt("reelTwo", reelStops.reelTwo);
		PlayerPrefs.SetInt("reelThree", reelStops.reelThree);
		PlayerPrefs.SetInt("reelFour", reelStops.reelFour);
		PlayerPrefs.SetInt("reelFive", reelStops.reelFive);
		PlayerPrefs.SetInt("nextCollectTime", nextCollectTime);
		PlayerPrefs.SetInt("dayCollectTime", dayCollectTime);
		PlayerPrefs.SetInt("day", day);
		PlayerPrefs.Save();
	}
}
