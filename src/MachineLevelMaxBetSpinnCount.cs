/*
 * Adds one progress step for each spin reported as made at max bet.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelMaxBetSpinnCount : MachineLevel
{
	public override void MaxBetReelsSpun()
	{
		currentProgress += 1;
	}
}
