/*
 * Adds each spent amount to level progress, so the amount spent counts rather than events.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelSpentCurrency : MachineLevel
{
	public override void CurrencySpent(int totalSpent)
	{
		currentProgress += totalSpent;
	}
}
