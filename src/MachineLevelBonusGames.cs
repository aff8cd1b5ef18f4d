/*
 * A level whose progress rises by one each time a bonus game starts.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelBonusGames : MachineLevel 
{
	public override void GoingToBonusGame ()
	{
		currentProgress ++;
	}
}
