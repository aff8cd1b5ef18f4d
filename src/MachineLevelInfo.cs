/// <summary>
/// Parses one split row of level data, skipping index 0; the reels column comes before startBet and
/// maxBet, and int.Parse throws on a non-numeric count, payout or bet field.
/// </summary>
[System.Serializable]
public class MachineLevelInfo 
{
	public string action;
	public int count;
	public string extra;
	public int payout;
	public string description;
	public   int maxBet;
	public   int startBet;
	public string reels;

	public MachineLevelInfo(string[] line)
	{
		action      = line [1];
		count       = int.Parse (line [2]);
		extra       = line [3];
		payout       = int.Parse (line [4]);
		description  = line [5];
		reels        = line [6];
		startBet     = int.Parse (line [7]);
		maxBet       = int.Parse (line [8]);
	}
}
