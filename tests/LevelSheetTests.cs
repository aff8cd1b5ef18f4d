/*
 * Checks that the level sheet read when the menu starts fills the level database. The checks cover
 * which level class each row becomes and the fields a row carries. They also check that a sheet
 * that cannot be read leaves the loaded levels in place.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelSheetTests : GameTest
{
	[Fact]
	public void MenuStartLoadsEachRowOfTheSheet()
	{
		// One entry per sheet row in row order, so level n must be an instance of kinds[n - 1];
		// the count check below ties the sheet's row count to this array.
		Type[] kinds = { typeof(MachineLevelSpinnCount), typeof(MachineLevelEarnedCurrency), typeof(MachineLevelFindSymbol),
			typeof(MachineLevelMaxBetSpinnCount), typeof(MachineLevelNoWin), typeof(MachineLevelSpentCurrency),
			typeof(MachineLevelBonusGames), typeof(MachineLevelInARowWin), typeof(MachineLevelSpinnCount), typeof(MachineLevelFreePlay) };
		Assert.Equal(kinds.Length, MachineLevelDatabase.Get().levelsInfo.Length);
		for(int n = 1; n <= kinds.Length; n++)
			Assert.IsType(kinds[n - 1], MachineLevelDatabase.GetLevel(n));

		// Level 3 is the find-symbol row, so its parsed goal, payout, text, start bet, max bet and
		// first reel strip are checked field by field.
		MachineLevel findSymbol = MachineLevelDatabase.GetLevel(3);
		Assert.Equal(1, ((MachineLevelFindSymbol)findSymbol).findSymbol);
		Assert.Equal(new object[] { 5, 1000, "Find the captain 5 times", 2, 10 },
			new object[] { findSymbol.levelProgressGoal, findSymbol.payout, findSymbol.description, findSymbol.startBet, findSymbol.maxBet });
		Assert.StartsWith("6,2,8,4", findSymbol.reels.reel1);
		Assert.Equal(4, ((MachineLevelInARowWin)MachineLevelDatabase.GetLevel(8)).requirement);
	}

	[Fact]
	public void UnreadableSheetKeepsTheLevelsAndLogsTheError()
	{
		MachineLevelInfo[] levels = MachineLevelDatabase.Get().levelsInfo;
		MachineLevelSheetLoader.Get().sheetUrl = "file:///no/such/Levels.csv";
		MachineLevelDatabase.UpdateLevels();
		// One frame gives the failed load time to report before the database is compared;
		// Assert.Same proves the old array object was kept, not just equal contents.
		Host.Frame();
		Assert.Same(levels, MachineLevelDatabase.Get().levelsInfo);
		Assert.Contains(Debug.errors, e => e.Contains("no/such/Levels.csv"));
	}
}
