/*
 * Adds one progress step for each win whose symbol count equals requirement exactly.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelInARowWin : MachineLevel
{
	public int requirement;

	public override void WinWith(int symbolCount)
	{
		if(symbolCount == requirement)
			currentProgress += 1;
	}
}
