using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on the main menu, for a new player kept in a temporary
/// file; the engine's state is static, so the tests run one at a time.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "PlayerPrefs.tests.txt");
		Host.Reset();
		PlayerPrefs.DeleteAll();
		PlayerInfo.Get().Load();
		AnalyticsManager.events.Clear();
		NotificationManager.reminders.Clear();
		Random.InitState(7);
		Scenes.Register();
		Host.LoadScene("Main_Menu");
		// The level sheet arrives a frame after the menu starts.
		Host.Run(0.05f);
	}

	protected static PlayerInfo Player { get { return PlayerInfo.Get(); } }

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Shown(string name)
	{
		GameObject obj = GameObject.Find(name);
		if(obj.GetComponent<TextMesh>() != null)
			return obj.GetComponent<TextMesh>().text;
		if(obj.GetComponent<GUIText>() != null)
			return obj.GetComponent<GUIText>().text;
		return obj.GetComponent<UnityEngine.UI.Text>().text;
	}

	// Saves the player's changes and opens a scene as a SceneChangerDelayed button does.
	protected static void Open(string scene)
	{
		Player.Save();
		Program.Run("ui MainMenuManager SceneChangerDelayed " + scene);
		Host.Run(0.5f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	// Gives the player's level these reel strips, then opens the machine on it.
	protected static MachineController OpenWithStrips(params string[] strips)
	{
		Reels reels = MachineLevelDatabase.GetLevel(Player.level).reels;
		reels.reel1 = strips[0];
		reels.reel2 = strips[1];
		reels.reel3 = strips[2];
		reels.reel4 = strips[3];
		reels.reel5 = strips[4];
		Open("CPS2_Machine");
		return Find<MachineController>("MachineController");
	}

	protected static void Run(params string[] commands)
	{
		foreach(string command in commands)
			Program.Run(command);
	}
}
