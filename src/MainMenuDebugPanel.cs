/*
 * Debug actions for the main menu that edit the saved player info directly and save it: a level
 * skip, progress and full resets, and making the chest and daily payouts ready now.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuDebugPanel : MonoBehaviour {
	public GameObject panel;
	public MachineLevelDatabase levelDatabase;
	public PayoutManager payoutManager;
	
	public virtual void TogglePanelClicked()
	{
		panel.SetActive(!panel.activeSelf);
	}
	
	public virtual void NextLevel()
	{
		PlayerInfo playerInfo = PlayerInfo.Get();
		// Stops at the last level of the database.
		if(playerInfo.level < levelDatabase.levelsInfo.Length)
			playerInfo.level++;
		playerInfo.levelProgress = 0;
		playerInfo.Save();
	}
	
	public virtual void ResetAll()
	{
		// Load runs against the wiped prefs, and Save then writes the reloaded values back.
		PlayerPrefs.DeleteAll();
		PlayerInfo.Get().Load();
		PlayerInfo.Get().Save();
	}
	
	public virtual void ResetLevel()
	{
		PlayerInfo.Get().levelProgress = 0;
		PlayerInfo.Get().Save();
	}
	
	public virtual void ResetCollectionTimer()
	{
		PlayerInfo playerInfo = PlayerInfo.Get();
		// Setting the time to now lets PayoutManager's countdown reach zero, so its next Update
		// shows the collect button.
		playerInfo.nextCollectTime = TimeUtils.ConvertToUnixTimestamp(System.DateTime.UtcNow);
		payoutManager.chestNextCollectTime = playerInfo.nextCollectTime;
		playerInfo.Save();
	}
	
	public virtual void ForceDailyPayout()
	{
		PlayerInfo playerInfo = PlayerInfo.Get();
		playerInfo.dayCollectTime = TimeUtils.ConvertToUnixTimestamp(System.DateTime.UtcNow);
		playerInfo.Save();
		payoutManager.payoutPanel.gameObject.SetActive(true);
		payoutManager.payoutPanel.SetupDay(playerInfo.day);
	}
}
