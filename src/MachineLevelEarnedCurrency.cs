/*
 * Adds each earned amount to level progress, so coins count rather than events.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelEarnedCurrency : MachineLevel
{
	public override void CurrencyEarned(int totalEarned)
	{
		currentProgress += totalEarned;
	}
}
