/*
 * On Awake, loads the player's current level, parents it under this object and restores its
 * progress from the saved fraction. Slot events are passed unchanged to that level. On completion
 * it pays out, then advances and saves the player. The complete button runs a coroutine that
 * counts the bank up, drains the payout text and loads the map scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class MachineLevelController : MonoBehaviour
{	
	[HideInInspector]
	public MachineLevel level;
	[HideInInspector]
	public PlayerInfo playerInfo;
	public GameObject levelCompletePanel;   
	public ParticleSystem coinParticles;
	public Text goldEarnedText;
	public MachineController machineController;
	public string mapLevelName;
	public GameObject analyticsManager;
	public float talliedCompletion;

	public virtual void Awake () 
	{
		playerInfo = PlayerInfo.Get();

		level = MachineLevelDatabase.GetLevel(playerInfo.level);
		level.transform.parent = transform;
		// Saved progress is a fraction of the goal: 0.37 of 100 gives 37, and the cast truncates.
		level.currentProgress = (int)(level.levelProgressGoal * playerInfo.levelProgress);
	}

	public virtual float Completion()
	{
		// Multiplying by 1.0f forces float division, so 50 of 100 gives 0.5 rather than integer 0.
		return level.currentProgress / (level.levelProgressGoal * 1.0f);
	}

	public virtual void LevelCompleted ()
	{
		analyticsManager.SendMessage ("SlotMissionCompleted", playerInfo.level);

		playerInfo.bank += level.payout;
		playerInfo.level++;
		playerInfo.levelProgress = 0;

		playerInfo.Save();

		coinParticles.Play();	

		levelCompletePanel.SetActive(true);
		goldEarnedText.text = level.payout.ToString("n0") + " Coins!";
	}

	public virtual IEnumerator AddPoints ()
	{
		float currentTime = 0;

		// LevelCompleted has already added the payout, so subtracting it recovers the bank before
		// the reward.
		int start = playerInfo.bank - level.payout;
		int end = playerInfo.bank;

		while(currentTime < 1.0f)
		{
			machineController.bankText.text = Mathf.Lerp(start, end, currentTime).ToString("n0");

			goldEarnedText.text = Mathf.Lerp(level.payout, 0, currentTime).ToString("n0") + " Coins!";

			// Dividing by 1.5 stretches the count-up to about one and a half seconds.
			currentTime += Time.deltaTime /1.5f;

			yield return null;
		}

		// The loop exits before currentTime lands exactly on 1, so the final values are set here.
		machineController.bankText.text = end.ToString("n0");
		goldEarnedText.text = "0 Coins!";

		yield return 
			new WaitForSeconds (1);

		Application.LoadLevel (mapLevelName);
	}


	public virtual void OnCompleteButtonClick ()
	{
		StartCoroutine (AddPoints ());
	}

	public virtual void ReelsSpun ()
	{
		level.ReelsSpun();
	}
	
	public virtual void MaxBetReelsSpun ()
	{
		level.MaxBetReelsSpun();
	}
	
	public virtual void NonWin ()
	{
		level.NonWin();
	}
	
	public virtual void GoingToBonusGame ()
	{
		level.GoingToBonusGame();
	}
	
	public virtual void CurrencyEarned (int totalEarned)
	{
		level.CurrencyEarned(totalEarned);
	}
	
	public virtual void CurrencySpent (int totalSpent)
	{
		level.CurrencySpent(totalSpent);
	}
	
	public virtual void FoundSymbol (int symbol)
	{
		level.FoundSymbol(symbol);
	}
	
	public virtual void WinWith (int symbolCount)
	{
		level.WinWith(symbolCount);
	}
}
