/*
 * Holds one level's progress goal, payout, description and machine settings. It also declares
 * empty virtual hooks for slot events, which the level controller forwards; subclasses override
 * only the hooks that should move currentProgress.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevel : MonoBehaviour
{
	/* Basic Level Infomation */
	[Header("Basic Level Infomation")]
	public int levelProgressGoal = 100;
	/// <summary>
	/// The controller divides this by levelProgressGoal for Completion and restores it on Awake
	/// from the saved fractional progress.
	/// </summary>
	public int currentProgress;
	public int payout;
	public string description;

	/* Machine Information */
	[Header("Machine Infomation")]
	public Reels reels;

	public int maxBet;
	public int startBet;
	[HideInInspector]
	public MachineLevelController levelController;
	
	public virtual void ReelsSpun ()
	{
		
	}
	
	public virtual void MaxBetReelsSpun ()
	{
		
	}
	
	public virtual void NonWin ()
	{
		
	}
	
	public virtual void GoingToBonusGame ()
	{
		
	}
	
	public virtual void CurrencyEarned (int totalEarned)
	{
		
	}
	
	public virtual void CurrencySpent (int totalSpent)
	{
		
	}
	
	public virtual void FoundSymbol (int symbol)
	{
		
	}
	
	public virtual void WinWith (int symbolCount)
	{
		
	}
}
