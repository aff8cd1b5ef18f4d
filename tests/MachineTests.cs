/*
 * Drives the slot machine scene through its buttons and the command runner, then reads the saved
 * PlayerPrefs, on-screen texts and scene objects. OpenWithStrips fixes the five reel strips so a
 * spin's outcome is known in advance. Spin clicks and waits long enough for the reels to stop and
 * pay. Most bank checks start from the new player's 5,000 and subtract the total bet charged per
 * spin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MachineTests : GameTest
{
	static void Spin()
	{
		// Four seconds covers the reels spinning and stopping, so callers can read results right
		// after.
		Run("click Button_Spin", "wait 4");
	}

	[Fact]
	public void MachineOpensOnThePlayersLevelWithTheCompanionsBonus()
	{
		Player.level = 3;
		Player.companionIndex = 1;
		Open("CPS2_Machine");
		MachineController machine = Find<MachineController>("MachineController");
		// At level 3 the machine shows a bet of 2 on 9 lines, a total bet of 2 × 9 = 18, the
		// starting bank and the level's mission text.
		Assert.Equal(new[] { "2", "9", "18", "5,000", "Find the captain 5 times" },
			new[] { Shown("Text_Bet"), Shown("Text_Lines"), Shown("Text_TotalBet"), Shown("Text_Bank"), Shown("Text_Mission") });
		Assert.Equal(3, machine.maxBetIndex);
		// The monkey adds a scatter to the end of the first three strips of the 0.9 reels.
		int[] first = machine.reelManager.reels[0].reelSymbolOrder;
		// The strip starts with the sheet's "6,2,8" and its final entry, index 47, is 10, the
		// scatter the companion appends.
		Assert.Equal(48, first.Length);
		Assert.Equal(new[] { 6, 2, 8 }, first.Take(3));
		Assert.Equal(10, first[47]);
		Assert.Equal(51, machine.reelManager.reels[3].reelSymbolOrder.Length);
		// Only a few of the 48 strip entries hold a placed symbol.
		Assert.Equal(48, machine.reelManager.reels[0].GetSymbolMeshFilters().Length);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void BetAndLineButtonsStepAndWrapWithTheTotalBet()
	{
		// The machine opens at a bet of 1 on 9 lines; each step below is checked against the one
		// before.
		Open("CPS2_Machine");
		// Bet down from 1 wraps to 5, so the total is 5 × 9 = 45; bet up from 5 wraps back to 1.
		Run("click Button_BetDown");
		Assert.Equal(new[] { "5", "45" }, new[] { Shown("Text_Bet"), Shown("Text_TotalBet") });
		Run("click Button_BetUp");
		Assert.Equal(new[] { "1", "9" }, new[] { Shown("Text_Bet"), Shown("Text_TotalBet") });
		// Lines up from 9 wraps to 1, giving a total of 1 × 1 and leaving only the first win line
		// drawn; lines down from 1 wraps back to 9.
		Run("click Button_LinesUp");
		Assert.Equal(new[] { "1", "1" }, new[] { Shown("Text_Lines"), Shown("Text_TotalBet") });
		Assert.True(Find<WinLine>("WinLine1").GetComponent<Renderer>().enabled);
		Assert.False(Find<WinLine>("WinLine2").GetComponent<Renderer>().enabled);
		Run("click Button_LinesDown");
		Assert.Equal(new[] { "9", "9" }, new[] { Shown("Text_Lines"), Shown("Text_TotalBet") });

		MachineButtonManager buttons = Find<MachineButtonManager>("MachineButtonManager");
		Run("click Button_Auto");
		Assert.True(buttons.machine.autoPlay);
		Assert.Same(buttons.runningAutoMesh, buttons.autoButton.mesh);
		Run("click Button_Auto");
		Assert.False(buttons.machine.autoPlay);

		// Opened from the machine, the pay table's back button returns to the machine, not the
		// menu, as backToMenu stays false.
		Run("click Button_PayTable");
		Assert.Equal("How_To_Play", Application.loadedLevelName);
		Assert.False(PayTableController.backToMenu);
		Run("ui PayTableController BackButtonPressed");
		Assert.Equal("CPS2_Machine", Application.loadedLevelName);
		Run("click Button_Exit");
		Assert.Equal("Main_Menu", Application.loadedLevelName);
		Assert.Contains("SceneSelect: Main Menu", AnalyticsManager.events);
	}

	[Fact]
	public void SpinChargesTheBankAndPaysTheRunFromTheLeft()
	{
		MachineController machine = OpenWithStrips("1", "1", "1", "2", "1");
		// Lines go from 9 to 1 and the bet from 1 to 2, so the spin costs 2.
		Run("click Button_LinesUp", "click Button_BetUp");
		Spin();
		// Three of symbol 1 on the one played line: 50 times the bet of 2.
		Assert.Equal(5000 - 2 + 100, PlayerPrefs.GetInt("bank"));
		Assert.Equal("5,098", Shown("Text_Bank"));
		Assert.True(Find<WinLine>("WinLine1").GetComponent<Renderer>().enabled);
		DataMessenger data = Find<DataMessenger>("DataMessenger");
		Assert.Equal(new[] { 2, 100, 1 }, new[] { data.currentBet, data.totalWin, data.lastWinLines.Count });
		Assert.Equal(3, data.lastWinLines[0].matchCount);
		Assert.Contains("Cheer", Find<Animator>("Parrot(Clone)").triggers);
		Assert.True(machine.reelManager.reels[0].GetSymboleObjectAtSlot(1).running);
		// One spin moves level 1's progress to 0.1.
		Assert.Equal(0.1f, PlayerPrefs.GetFloat("levelProgress"));
	}

	[Fact]
	public void ShortBankSpinsNothingAndStopsAutoplay()
	{
		// A bank of 8 is one short of the default total bet, 1 × 9.
		Player.bank = 8;
		MachineController machine = OpenWithStrips("1", "1", "1", "1", "1");
		Run("click Button_Auto");
		Spin();
		Assert.Equal(8, PlayerPrefs.GetInt("bank"));
		Assert.False(machine.autoPlay);
		// Null stop numbers show the reels were never given a result, so no spin took place.
		Assert.Null(machine.reelManager.stopNumbers);
	}

	[Fact]
	public void ScattersPayTheTotalBetAndNoLine()
	{
		OpenWithStrips("10", "10", "10", "10", "10");
		Spin();
		// Fifteen scatters pay as five: 50 times the total bet of 9.
		Assert.Equal(5000 - 9 + 450, PlayerPrefs.GetInt("bank"));
		DataMessenger data = Find<DataMessenger>("DataMessenger");
		// Single asserts the scatter is the only win, with no payline win alongside it.
		Assert.Equal(WinLineInfo.LineType.Scatter, data.lastWinLines.Single().lineType);
		Assert.Equal(15, data.lastWinLines[0].extraInfo.Count);
	}

	[Fact]
	public void BonusRunTakesTheBetToTheMiniGame()
	{
		// Level 7 is the bonus-games row of the sheet.
		Player.level = 7;
		OpenWithStrips("11", "11", "11", "3", "4");
		Spin();
		// Right after the spin the machine scene is still loaded; the mini game follows two
		// seconds later.
		Assert.Equal("CPS2_Machine", Application.loadedLevelName);
		// The bonus game was this level's mission.
		Assert.Equal(8, PlayerPrefs.GetInt("level"));
		Run("wait 2");
		Assert.Equal("MiniGame", Application.loadedLevelName);
		Assert.Equal("10", Shown("Text_MiniGameBet"));
	}

	[Fact]
	public void MissionProgressReachesTheFuseAndCompletionPaysOnce()
	{
		Player.levelProgress = 0.9f;
		// Strips alternate 2 and 3, and the checks below show the spin pays nothing, so only the
		// mission payout changes the bank.
		OpenWithStrips("2", "3", "2", "3", "2");
		LevelGUIController gui = Find<LevelGUIController>("LevelGUI");
		Assert.Equal(0.9f, gui.value, 3);
		Run("click Button_Spin", "wait 5");
		Assert.Equal(1f, gui.value);
		Assert.NotNull(GameObject.Find("LevelCompletePanel"));
		Assert.Equal("500 Coins!", Shown("Text_GoldEarned"));
		// Bank is 5,000 less the 9 spent plus the 500 reward; the level advances from 1 to 2 and
		// progress resets to 0.
		Assert.Equal(new[] { 5000 - 9 + 500, 2 }, new[] { PlayerPrefs.GetInt("bank"), PlayerPrefs.GetInt("level") });
		Assert.Equal(0f, PlayerPrefs.GetFloat("levelProgress"));
		Assert.Contains("SlotMissionCompleted: 1", AnalyticsManager.events);

		// The bank is unchanged by a further spin: no second reward and no new charge.
		Spin();
		Assert.Equal(5000 - 9 + 500, PlayerPrefs.GetInt("bank"));
		Run("ui MachineLevelController OnCompleteButtonClick", "wait 3");
		Assert.Equal("Level_Map", Application.loadedLevelName);
	}

	[Fact]
	public void AutoplaySpinsOnUntilTurnedOff()
	{
		MachineController machine = OpenWithStrips("2", "3", "2", "3", "2");
		// Turned on at an idle machine, autoplay spins on its own, again after each stop.
		Run("click Button_Auto", "wait 1.5");
		Assert.Equal(5000 - 9, PlayerPrefs.GetInt("bank"));
		Run("wait 5");
		Assert.Equal(5000 - 18, PlayerPrefs.GetInt("bank"));
		// Once autoplay is off, ten seconds pass with no further charge.
		Run("click Button_Auto", "wait 10");
		Assert.Equal(5000 - 18, PlayerPrefs.GetInt("bank"));
	}

	[Fact]
	public void EachMissionKindCountsOnlyItsOwnEvent()
	{
		// Progress per level in sheet order: the earned and spent kinds add their amounts, 30 and
		// 20. The find-symbol level counts symbol 1 only, the free-play level counts nothing, and
		// the rest count 1.
		int[] expected = { 1, 30, 1, 1, 1, 20, 1, 1, 1, 0 };
		for(int n = 1; n <= expected.Length; n++)
		{
			MachineLevel level = MachineLevelDatabase.GetLevel(n);
			// Every level receives the same ten events in the same order, so any count above
			// expected means a kind reacted to another kind's event.
			level.ReelsSpun();
			level.MaxBetReelsSpun();
			level.NonWin();
			level.GoingToBonusGame();
			level.CurrencyEarned(30);
			level.CurrencySpent(20);
			level.FoundSymbol(1);
			level.FoundSymbol(2);
			level.WinWith(4);
			level.WinWith(5);
			Assert.Equal(expected[n - 1], level.currentProgress);
		}
	}
}
