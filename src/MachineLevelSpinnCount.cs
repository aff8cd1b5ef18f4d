/*
 * Adds one progress step for each reported spin of the reels.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelSpinnCount : MachineLevel
{
	public override void ReelsSpun()
	{
		currentProgress += 1;
	}
}
