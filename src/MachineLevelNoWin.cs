/*
 * Adds one progress step for each spin reported as not winning.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelNoWin : MachineLevel
{
	public override void NonWin()
	{
		currentProgress += 1;
	}
}
