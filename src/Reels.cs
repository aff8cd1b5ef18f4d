/// <summary>
/// Holds five reel strings, one per reel, and the constructor sets all of them together.
/// </summary>
[System.Serializable]
public class Reels {
	
	public string reel1;
	public string reel2;
	public string reel3;
	public string reel4;
	public string reel5;
	
	public Reels(string reel1, string reel2, string reel3, string reel4, string reel5)
	{
		this.reel1 = reel1;
		this.reel2 = reel2;
		this.reel3 = reel3;
		this.reel4 = reel4;
		this.reel5 = reel5;
	}
}
