using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The slot machine: takes the bet, spins the reels, pays the played lines and the scatters, and
/// reports each event to the level.
/// </summary>
[System.Serializable]
public class MachineController : MonoBehaviour
{
	[Header("Connections")]
	public ReelManager reelManager;
	public MachineLevelController levelController;
	public LevelGUIController levelGUIController;
	public CompanionController companionController;
	public FireworksManager fireworksManager;
	public WinLine[] graphicWinLines;
	public TextMesh betText;
	public TextMesh linesText;
	public TextMesh totalBetText;
	public TextMesh bankText;

	[Header("Bets")]
	public int[] betAmounts;
	public int currentBetIndex;
	public int maxBetIndex;
	public int currentBet;
	public int linePlayCount;
	public int playableLineCount;
	public bool autoPlay;
	public float autoPlayDelay;
	public float bonusGameDelay;

	[Header("Pays")]
	// Row per reel for each payline: 0 top, 1 middle, 2 bottom.
	public int[][] paylines;
	// Times the bet for symbols 1 to 9, and times the total bet for the scatter, symbol 10.
	public int[] threeInARowPays;
	public int[] fourInARowPays;
	public int[] fiveInARowPays;
	public int scatterSymbol;
	public int bonusSymbol;

	private PlayerInfo playerInfo;
	private MachineLevel level;
	private CharacterAnimation companionAnimation;
	private List<SymbolAnimator> playingSymbols = new List<SymbolAnimator>();
	private bool spinning;
	private bool levelComplete;
	private bool bonusGame;
	private bool autoSpinWaiting;

	public MachineController()
	{
		betAmounts = new int[] { 1, 2, 5, 10, 25, 50, 100, 250, 500 };
		paylines = new int[][] {
			new int[] { 1, 1, 1, 1, 1 },
			new int[] { 0, 0, 0, 0, 0 },
			new int[] { 2, 2, 2, 2, 2 },
			new int[] { 0, 1, 2, 1, 0 },
			new int[] { 2, 1, 0, 1, 2 },
			new int[] { 0, 0, 1, 2, 2 },
			new int[] { 2, 2, 1, 0, 0 },
			new int[] { 1, 0, 0, 0, 1 },
			new int[] { 1, 2, 2, 2, 1 }
		};
		playableLineCount = 9;
		threeInARowPays = new int[] { 50, 40, 30, 25, 20, 15, 10, 5, 5, 2 };
		fourInARowPays = new int[] { 200, 150, 100, 75, 50, 40, 30, 20, 15, 10 };
		fiveInARowPays = new int[] { 1000, 500, 300, 250, 200, 150, 100, 75, 50, 50 };
		scatterSymbol = 10;
		bonusSymbol = 11;
		autoPlayDelay = 1;
		bonusGameDelay = 2;
	}

	/// <summary>
	/// Runs before Reel.Start, so the level's strips and the companion's symbols are in place when
	/// the reels build their symbols.
	/// </summary>
	public virtual void Awake()
	{
		playerInfo = PlayerInfo.Get();
		level = levelController.level;
		reelManager.SetReelStrip(0, level.reels.reel1);
		reelManager.SetReelStrip(1, level.reels.reel2);
		reelManager.SetReelStrip(2, level.reels.reel3);
		reelManager.SetReelStrip(3, level.reels.reel4);
		reelManager.SetReelStrip(4, level.reels.reel5);

		CharacterBonus bonus = companionController.LoadCompanion();
		bonus.ApplyBonus(this);
		companionAnimation = bonus.GetComponent<CharacterAnimation>();

		// The max bet is the last amount not above the level's max bet.
		for(int i = 0; i < betAmounts.Length; i++)
		{
			if(betAmounts[i] <= level.maxBet)
				maxBetIndex = i;
		}
		currentBet = level.startBet;
		currentBetIndex = System.Array.IndexOf(betAmounts, currentBet);
		linePlayCount = playableLineCount;

		betText.text = currentBet.ToString("n0");
		linesText.text = linePlayCount.ToString();
		UpdateTotalBet();
		bankText.text = playerInfo.bank.ToString("n0");
		levelGUIController.SetupUI(levelController.Completion(), level.description);
	}

	public virtual int TotalBet()
	{
		return currentBet * linePlayCount;
	}

	public virtual void UpdateTotalBet()
	{
		totalBetText.text = TotalBet().ToString("n0");
	}

	public virtual void ClearWinLines()
	{
		foreach(WinLine line in graphicWinLines)
			line.ShowLine(false);
	}

	/// <summary>
	/// Ignored while the reels turn or once the level is complete. A bank short of the total bet
	/// spins nothing and stops autoplay.
	/// </summary>
	public virtual void SpinnReels()
	{
		if(spinning || levelComplete)
			return;
		int totalBet = TotalBet();
		if(playerInfo.bank < totalBet)
		{
			autoPlay = false;
			return;
		}
		playerInfo.bank -= totalBet;
		playerInfo.Save();
		bankText.text = playerInfo.bank.ToString("n0");

		ClearWinLines();
		foreach(SymbolAnimator symbol in playingSymbols)
			symbol.Stop();
		playingSymbols.Clear();
		fireworksManager.StopCelebration();

		spinning = true;
		levelController.ReelsSpun();
		if(currentBetIndex == maxBetIndex)
			levelController.MaxBetReelsSpun();
		levelController.CurrencySpent(totalBet);
		reelManager.RunReels();
	}

	/// <summary>
	/// Pays what the window shows once every reel has stopped, then moves the level on.
	/// </summary>
	public virtual void ReelsStopped()
	{
		spinning = false;
		Reel[] reels = reelManager.reels;
		// Row r of reel i, as GetSymboleObjectAtSlot(r) shows it.
		int[,] window = new int[reels.Length, 3];
		for(int i = 0; i < reels.Length; i++)
			for(int r = 0; r < 3; r++)
				window[i, r] = reels[i].reelSymbolOrder[reels[i].LoopArrayNumber(r - 1)];

		List<WinLineInfo> winLines = new List<WinLineInfo>();
		int totalWin = 0;
		int longestRun = 0;
		bonusGame = false;

		for(int l = 0; l < linePlayCount; l++)
		{
			int symbol = window[0, paylines[l][0]];
			int count = 1;
			while(count < reels.Length && window[count, paylines[l][count]] == symbol)
				count++;
			if(count < 3 || symbol == scatterSymbol)
				continue;

			List<int> points = new List<int>();
			for(int i = 0; i < count; i++)
			{
				points.Add(i * 3 + paylines[l][i]);
				PlaySymbol(i, paylines[l][i]);
			}
			graphicWinLines[l].ShowLine(true);
			longestRun = Mathf.Max(longestRun, count);
			if(symbol == bonusSymbol)
			{
				bonusGame = true;
				winLines.Add(new WinLineInfo(l, points));
			}
			else
			{
				totalWin += Pay(symbol, count) * currentBet;
				winLines.Add(new WinLineInfo(l, count));
				levelController.WinWith(count);
			}
		}

		// Scatters pay anywhere in the window.
		List<int> scatterPoints = new List<int>();
		for(int i = 0; i < reels.Length; i++)
			for(int r = 0; r < 3; r++)
				if(window[i, r] == scatterSymbol)
					scatterPoints.Add(i * 3 + r);
		if(scatterPoints.Count >= 3)
		{
			int count = Mathf.Min(scatterPoints.Count, 5);
			totalWin += Pay(scatterSymbol, count) * TotalBet();
			winLines.Add(new WinLineInfo(scatterPoints));
			foreach(int point in scatterPoints)
				PlaySymbol(point / 3, point % 3);
			longestRun = Mathf.Max(longestRun, count);
		}

		for(int i = 0; i < reels.Length; i++)
			for(int r = 0; r < 3; r++)
				levelController.FoundSymbol(window[i, r]);

		if(totalWin > 0)
		{
			playerInfo.bank += totalWin;
			playerInfo.Save();
			bankText.text = playerInfo.bank.ToString("n0");
			levelController.CurrencyEarned(totalWin);
			fireworksManager.Fire(longestRun);
			companionAnimation.TriggerPositiveAnimation();
		}
		else
		{
			levelController.NonWin();
			companionAnimation.TriggerNegativeAnimation();
		}

		GameObject messengerObject = GameObject.Find("DataMessenger");
		DataMessenger dataMessenger = messengerObject ? messengerObject.GetComponent<DataMessenger>() : new GameObject("DataMessenger").AddComponent<DataMessenger>();
		dataMessenger.currentBet = currentBet;
		dataMessenger.totalWin = totalWin;
		dataMessenger.lastWinLines = winLines;

		if(bonusGame)
			levelController.GoingToBonusGame();
		UpdateLevel();

		if(bonusGame)
			StartCoroutine(GoToBonusGame());
	}

	public virtual int Pay(int symbol, int count)
	{
		if(count == 3)
			return threeInARowPays[symbol - 1];
		if(count == 4)
			return fourInARowPays[symbol - 1];
		return fiveInARowPays[symbol - 1];
	}

	public virtual void PlaySymbol(int reel, int row)
	{
		SymbolAnimator symbol = reelManager.reels[reel].GetSymboleObjectAtSlot(row);
		symbol.Play(false);
		playingSymbols.Add(symbol);
	}

	/// <summary>
	/// Saves the level's completion and shows it; reaching 1 completes the level once.
	/// </summary>
	public virtual void UpdateLevel()
	{
		float completion = Mathf.Min(levelController.Completion(), 1);
		playerInfo.levelProgress = completion;
		playerInfo.Save();
		StartCoroutine(levelGUIController.UpdateUI(completion));
		if(completion >= 1 && !levelComplete)
		{
			levelComplete = true;
			StartCoroutine(levelGUIController.CompletionAnimation());
			levelController.LevelCompleted();
		}
	}

	public virtual IEnumerator GoToBonusGame()
	{
		// The pause shows the bonus line before the mini game opens.
		yield return new WaitForSeconds(bonusGameDelay);
		Application.LoadLevel("MiniGame");
	}

	/// <summary>
	/// Autoplay spins on whenever the machine is idle.
	/// </summary>
	public virtual void Update()
	{
		if(autoPlay && !spinning && !levelComplete && !bonusGame && !autoSpinWaiting)
			StartCoroutine(AutoSpinn());
	}

	public virtual IEnumerator AutoSpinn()
	{
		autoSpinWaiting = true;
		yield return new WaitForSeconds(autoPlayDelay);
		autoSpinWaiting = false;
		if(autoPlay)
			SpinnReels();
	}
}
