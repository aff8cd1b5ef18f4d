/*
 * Plays the cannonball mini game reached through a bonus run on the machine. The tests time each
 * drop against where boats are, then check points per ball and the popup. They also check the
 * credit returned to the machine bank and how rare boats spawn and score.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniGameTests : GameTest
{
	// A bonus run at a bet of 2 opens the mini game.
	static CannonBallController OpenFromBonus()
	{
		OpenWithStrips("11", "11", "11", "3", "4");
		// Bet up makes the bet 2, so the spin costs 2 × 9 = 18, which the bank checks subtract.
		Run("click Button_BetUp", "click Button_Spin", "wait 6");
		Assert.Equal("MiniGame", Application.loadedLevelName);
		return Find<CannonBallController>("CannonBallController");
	}

	static Boat[] Boats(float fromX, float toX)
	{
		// Only boats still afloat whose x lies within [fromX, toX] count.
		return Host.Objects.Select(o => o.GetComponent<Boat>()).Where(b => b != null && !b.boatSunk
			&& b.transform.position.x >= fromX && b.transform.position.x <= toX).ToArray();
	}

	// Waits until the boats in that stretch are as wanted, then taps.
	static void DropWhen(float fromX, float toX, bool boatThere)
	{
		// At most 3,600 frames; if the wanted state never occurs the tap still happens.
		for(int frame = 0; frame < 3600 && Boats(fromX, toX).Any() != boatThere; frame++)
			Host.Frame();
		Run("click Trough");
	}

	[Fact]
	public void FiveBallsScoreBoatsOnceAndThePopupCreditsPointsTimesBet()
	{
		CannonBallController controller = OpenFromBonus();
		Assert.Equal("2", Shown("Text_MiniGameBet"));
		// Dropping while a boat is between x 0.8 and 1.3 sinks it, and the first score equals its
		// points.
		DropWhen(0.8f, 1.3f, true);
		Boat target = Boats(-1, 1.5f).First();
		Run("wait 2.5");
		Assert.True(target.boatSunk);
		Assert.Equal(target.pointValue, controller.scores[0]);

		// Dropping while no boat is in the stretch scores 0 for the second ball.
		DropWhen(-1, 3.2f, false);
		Run("wait 2.5");
		Assert.Equal(0, controller.scores[1]);

		for(int i = 0; i < 4; i++)
			Run("click Trough", "wait 0.6");
		Assert.Equal(5, controller.numberOfBallsDropped);
		Run("wait 2");
		int points = controller.scores.Sum();
		Assert.Equal(controller.totalScores, points);
		// Winnings are the summed points times the bet of 2.
		Assert.Equal((points * 2).ToString("n0") + " Coins!", Shown("Text_Winnings"));
		Assert.Contains(AnalyticsManager.events, e => e.StartsWith("MiniGame: Boat 1 Value=" + target.pointValue));

		Run("wait 5");
		Assert.Equal("CPS2_Machine", Application.loadedLevelName);
		Assert.Equal(5000 - 18 + points * 2, PlayerPrefs.GetInt("bank"));
		Assert.Equal((5000 - 18 + points * 2).ToString("n0"), Shown("Text_Bank"));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TheDuckMakesRareBoatsLikelierAndTheyScoreMore()
	{
		Player.companionIndex = 2;
		CannonBallController controller = OpenFromBonus();
		Assert.Equal(0.98f, controller.boatSpawning.rareSpawnPrecentage);
		// With the chance set to 0, a rare boat appears within five seconds; it is worth 25,
		// labelled "x25", at scale 0.75.
		controller.boatSpawning.rareSpawnPrecentage = 0;
		Run("wait 5");
		Boat rare = GameObject.Find("RareBoat(Clone)").GetComponent<Boat>();
		Assert.Equal(new object[] { 25, "x25", 0.75f }, new object[] { rare.pointValue, rare.pointLable.text, rare.pointLable.transform.localScale.x });
	}
}
