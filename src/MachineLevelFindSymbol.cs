/*
 * Adds one progress step whenever the found symbol equals findSymbol, which defaults to 1.
 */
using UnityEngine;

[System.Serializable]
public class MachineLevelFindSymbol : MachineLevel
{
	[Header("Extra Settings")]
	public int findSymbol;

	public MachineLevelFindSymbol()
	{
		findSymbol = 1;
	}

	public override void FoundSymbol(int symbol)
	{
		if(symbol == findSymbol)
			currentProgress += 1;
	}
}
