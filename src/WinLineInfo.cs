/*
 * Describes one win. Each constructor sets the win type: a Basic win with a line number and match
 * count, a Scatter win with a list of positions, or a Bonus win with a line number and a list.
 * Basic leaves extraInfo unset, and Scatter leaves lineNumber at its default.
 */
using UnityEngine;
using System.Collections.Generic;

//Individual win line info
[System.Serializable]
public class WinLineInfo
{
	public LineType lineType = LineType.Basic;
	
	public int lineNumber;
	public int matchCount;
	public List <int> extraInfo;
	
	public enum LineType
	{
		Basic,
		Scatter,
		Bonus
	}
	
	public WinLineInfo(int ln, int mc)
	{
		lineType = LineType.Basic;
		lineNumber = ln;
		matchCount = mc;
	}
	
	public WinLineInfo(List <int> scatterPoints)
	{
		lineType = LineType.Scatter;
		extraInfo = scatterPoints;
	}
	
	public WinLineInfo(int ln, List <int> bonusPoints)
	{
		lineType = LineType.Bonus;
		lineNumber = ln;
		extraInfo = bonusPoints;
	}
}
