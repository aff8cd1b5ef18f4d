/*
 * Runs the main menu: music, analytics and bank on start, then the daily bonus streak, the timed
 * chest and the debug panel. Each scenario sets the saved player's time fields relative to Now,
 * reopens the menu and reads the saved PlayerPrefs and shown texts. Time ranges allow for seconds
 * passing while a test runs.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	/// <summary>
	/// Current time as a Unix timestamp in seconds, the unit of the saved collect times.
	/// </summary>
	static int Now { get { return TimeUtils.ConvertToUnixTimestamp(DateTime.UtcNow); } }

	[Fact]
	public void MenuOpensWithMusicAnalyticsAndBank()
	{
		AudioSource music = Find<AudioSource>("MusicBox");
		Assert.True(music.isPlaying);
		Assert.Equal("MenuTrack", music.clip.name);
		Assert.Equal(new[] { "GameVersion: 1.0", "SceneSelect: MainMenu" }, AnalyticsManager.events);
		Assert.Equal("5,000", Shown("Text_MenuBank"));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void DailyBonusShowsWhenDueResetsAMissedStreakAndPays()
	{
		// Not due: no panel.
		Player.dayCollectTime = Now + 100;
		Open("Main_Menu");
		Assert.Null(GameObject.Find("DailyPayoutPanel"));

		// More than a day late: the streak starts again at the first day.
		Player.day = 3;
		// 86,400 is one day in seconds; 100 seconds more puts collection past the one-day window.
		Player.dayCollectTime = Now - 86400 - 100;
		Open("Main_Menu");
		Assert.Equal(0, Player.day);
		DailyPayoutManager panel = Find<DailyPayoutManager>("DailyPayoutPanel");
		Assert.Same(panel.bigCubby, panel.dayOne.renderer.sharedMesh);

		Run("ui PayoutManager OnCollectDailyBonus", "wait 1.1");
		// Collecting day one adds 500 to the 5,000 bank, moves day to 1 and sets the next collect
		// about a day ahead.
		Assert.Equal("5,500", Shown("Text_MenuBank"));
		Assert.Equal(1, PlayerPrefs.GetInt("day"));
		Assert.InRange(PlayerPrefs.GetInt("dayCollectTime") - Now, 86390, 86400);
		Assert.Null(GameObject.Find("DailyPayoutPanel"));
		Assert.StartsWith("Daily reminder", NotificationManager.reminders[0]);
		Assert.Contains("DailyBonus: 0", AnalyticsManager.events);

		// The fifth day is the last: it pays again and stays.
		Player.day = 4;
		// A collect time ten seconds past is due but within the window, so the streak is kept.
		Player.dayCollectTime = Now - 10;
		Open("Main_Menu");
		Run("ui PayoutManager OnCollectDailyBonus", "wait 1.1");
		Assert.Equal(4, Player.day);
		// The day counter stays at 4 and the bank ends at 8,500.
		Assert.Equal(8500, PlayerPrefs.GetInt("bank"));
	}

	[Fact]
	public void DueChestOpensWithCoinsThatReachTheBank()
	{
		Assert.NotNull(GameObject.Find("ChestCollectButton"));
		Run("ui PayoutManager CollectChestBonus", "wait 1.1");
		int coins = int.Parse(Shown("Text_ChestCoins").Replace(",", ""));
		// Chest coins fall between 250 and 2,500 and go straight into the saved bank and the shown
		// one.
		Assert.InRange(coins, 250, 2500);
		Assert.Equal(5000 + coins, PlayerPrefs.GetInt("bank"));
		Assert.Equal((5000 + coins).ToString("n0"), Shown("Text_MenuBank"));
		Assert.Contains("Open", Find<Animator>("Chest").triggers);
		// The next chest comes three hours (10,800 s) later; the timer may show up to a few
		// seconds less.
		Assert.InRange(PlayerPrefs.GetInt("nextCollectTime") - Now, 10790, 10800);
		Assert.Null(GameObject.Find("ChestCollectButton"));
		Assert.Matches("^(2:59:5\\d|3:00:00)$", Shown("Text_ChestTimer"));
		Assert.StartsWith("Chest reminder", NotificationManager.reminders[0]);
	}

	[Fact]
	public void DebugPanelHandlersChangeTheSavedPlayer()
	{
		Run("ui DebugPanel TogglePanelClicked");
		Assert.NotNull(GameObject.Find("DebugButtons"));
		Run("ui DebugPanel TogglePanelClicked");
		Assert.Null(GameObject.Find("DebugButtons"));

		Player.levelProgress = 0.5f;
		// NextLevel moves level 1 to 2 and clears progress; at level 10, the sheet's last row, it
		// leaves the level unchanged.
		Run("ui DebugPanel NextLevel");
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(0, PlayerPrefs.GetFloat("levelProgress"));
		Player.level = 10;
		Run("ui DebugPanel NextLevel");
		Assert.Equal(10, PlayerPrefs.GetInt("level"));

		Player.levelProgress = 0.5f;
		Run("ui DebugPanel ResetLevel");
		Assert.Equal(0, PlayerPrefs.GetFloat("levelProgress"));

		Player.bank = 12;
		Player.day = 3;
		// ResetAll restores the new-player bank of 5,000, level 1 and day 0.
		Run("ui DebugPanel ResetAll");
		Assert.Equal(new[] { 5000, 1, 0 }, new[] { PlayerPrefs.GetInt("bank"), PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("day") });
	}

	[Fact]
	public void DebugPanelMakesTheChestAndTheDailyBonusDue()
	{
		// Both rewards are collected first so the debug actions can be seen to make them due
		// again.
		Run("ui PayoutManager CollectChestBonus", "ui PayoutManager OnCollectDailyBonus", "wait 1.1");
		Assert.Null(GameObject.Find("ChestCollectButton"));
		Assert.Null(GameObject.Find("DailyPayoutPanel"));

		Run("ui DebugPanel ResetCollectionTimer", "wait 0.1");
		Assert.InRange(PlayerPrefs.GetInt("nextCollectTime"), Now - 2, Now);
		Assert.NotNull(GameObject.Find("ChestCollectButton"));

		Run("ui DebugPanel ForceDailyPayout");
		Assert.InRange(PlayerPrefs.GetInt("dayCollectTime"), Now - 2, Now);
		DailyPayoutManager panel = Find<DailyPayoutManager>("DailyPayoutPanel");
		// After day one was collected, the forced payout highlights day two.
		Assert.Same(panel.bigCubby, panel.dayTwo.renderer.sharedMesh);
	}
}
