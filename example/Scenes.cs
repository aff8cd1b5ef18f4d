/*
 * Builds every scene in code and registers one builder per scene name with Host, which calls the
 * builder when that scene is loaded. Each builder makes bare GameObjects through Obj, attaches
 * components through Add and the other small helpers, then fills the components' inspector fields,
 * often pointing components at one another. Panels that start hidden are built whole and then
 * deactivated with Inactive. The same helpers also dress the objects Host.Prefab returns, so
 * symbols, companions, boats and cannonballs are prepared here alongside the scene objects that
 * reference them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five scenes, built in code as the Unity editor would have saved them: objects, components
/// and inspector values. Art and sound are blank placeholders; no game rule lives here.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Scene names must match the strings used elsewhere: "Main_Menu" is what Program loads first,
	/// MachineController loads "MiniGame", and Machine sets mapLevelName to "Level_Map".
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Main_Menu", MainMenu);
		Host.RegisterScene("Level_Map", LevelMap);
		Host.RegisterScene("CPS2_Machine", Machine);
		Host.RegisterScene("How_To_Play", HowToPlay);
		Host.RegisterScene("MiniGame", MiniGame);
	}

	/// <summary>
	/// The position is a world position, even for a child, so a child given its parent's position
	/// sits exactly on the parent rather than offset from it.
	/// </summary>
	static GameObject Obj(string name, Vector3 position, GameObject parent = null)
	{
		GameObject obj = new GameObject(name);
		if(parent != null)
			obj.transform.parent = parent.transform;
		obj.transform.position = position;
		return obj;
	}

	/// <summary>
	/// Every call creates a fresh object holding just this one component.
	/// </summary>
	static T Add<T>(string name, Vector3 position, GameObject parent = null) where T : Component
	{
		return Obj(name, position, parent).AddComponent<T>();
	}

	/// <summary>
	/// UI texts always sit at the origin; only their text and parent matter here.
	/// </summary>
	static Text UIText(string name, string text, GameObject parent = null)
	{
		Text ui = Add<Text>(name, Vector3.zero, parent);
		ui.text = text;
		return ui;
	}

	/// <summary>
	/// The MeshRenderer lets Program.Show honour the renderer check, so a label whose renderer is
	/// turned off is not listed.
	/// </summary>
	static TextMesh Label(string name, Vector3 position, GameObject parent = null)
	{
		TextMesh label = Add<TextMesh>(name, position, parent);
		label.gameObject.AddComponent<MeshRenderer>();
		return label;
	}

	static AudioSource Audio(GameObject obj)
	{
		return obj.AddComponent<AudioSource>();
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The "MainCamera" tag is what Camera.main finds, and Program.Click converts object positions
	/// through Camera.main, so each scene builder calls this once.
	/// </summary>
	static GameObject Camera(Vector3 position)
	{
		GameObject camera = Obj("Main Camera", position);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>
	/// Managers are handed this GameObject rather than the AnalyticsManager component.
	/// </summary>
	static GameObject Analytics()
	{
		GameObject analytics = Obj("analyticsManager", Vector3.zero);
		analytics.AddComponent<AnalyticsManager>();
		return analytics;
	}

	/// <summary>
	/// Returns the same object so that deactivation can happen inside an assignment.
	/// </summary>
	static GameObject Inactive(GameObject obj)
	{
		obj.SetActive(false);
		return obj;
	}

	static void MainMenu()
	{
		GameObject camera = Camera(new Vector3(0, 1, -10));
		CameraAspectFix aspectFix = camera.AddComponent<CameraAspectFix>();
		aspectFix.fourByThreePostion = new Vector3(0, 1, -12);
		camera.AddComponent<Accelermeter_Test>();
		GameObject analytics = Analytics();
		Obj("NotificationManager", Vector3.zero).AddComponent<NotificationManager>();
		GameObject canvas = Obj("Canvas", Vector3.zero);
		// This one text is shared by BankManager and PayoutManager.
		Text bankText = UIText("Text_MenuBank", "", canvas);

		MainMenuManager menu = Add<MainMenuManager>("MainMenuManager", Vector3.zero);
		menu.levelDatabase = MachineLevelDatabase.Get();
		menu.analyticsManager = analytics;
		Add<BankManager>("BankManager", Vector3.zero).bankText = bankText;

		DailyPayoutManager panel = Add<DailyPayoutManager>("DailyPayoutPanel", Vector3.zero, canvas);
		// The same array labels the five days and becomes PayoutManager.payouts, so the labels and
		// the amounts stay in step only if both are edited through this array.
		int[] payouts = { 500, 1000, 1500, 2000, 3000 };
		DailyPayoutObject[] days = new DailyPayoutObject[5];
		for(int i = 0; i < 5; i++)
		{
			// x = i * 2 - 4 gives -4, -2, 0, 2, 4, centring the five days on the panel.
			GameObject day = Obj("Day" + (i + 1), new Vector3(i * 2 - 4, 0, 0), panel.gameObject);
			days[i] = new DailyPayoutObject { renderer = day.AddComponent<SkinnedMeshRenderer>() };
			days[i].dayText = UIText("Text_Day" + (i + 1), "Day " + (i + 1), day).gameObject;
			days[i].payoutText = UIText("Text_DayPayout" + (i + 1), payouts[i].ToString("n0"), day).gameObject;
		}
		panel.dayOne = days[0];
		panel.dayTwo = days[1];
		panel.dayThree = days[2];
		panel.dayFour = days[3];
		panel.dayFive = days[4];
		panel.smallCubby = new Mesh { name = "SmallCubby" };
		panel.bigCubby = new Mesh { name = "BigCubby" };
		panel.dayTextPosition = new Vector3(0, 0.6f, 0);
		panel.payoutTextPosition = new Vector3(0, -0.2f, 0);
		panel.payoutScale = 1.25f;
		// The panel is filled before it is deactivated; its children are then inactive in the
		// hierarchy, so Show skips them until the panel is turned on.
		Inactive(panel.gameObject);

		PayoutManager payout = Add<PayoutManager>("PayoutManager", Vector3.zero);
		payout.payoutPanel = panel;
		payout.payouts = payouts;
		payout.bankText = bankText;
		payout.analyticsManager = analytics;
		payout.chestCollectButton = Obj("ChestCollectButton", Vector3.zero, canvas);
		payout.chestCollectCountdown = Obj("ChestCountdown", Vector3.zero, canvas);
		payout.chestCollectTimer = UIText("Text_ChestTimer", "", payout.chestCollectCountdown);
		// A chest pays an amount drawn from 250 to 2500.
		payout.chestPayout = new RandomInt { min = 250, max = 2500 };
		payout.chestAnimator = Add<Animator>("Chest", new Vector3(3, 0, 0));
		ChestCoins chestCoins = payout.chestAnimator.gameObject.AddComponent<ChestCoins>();
		chestCoins.payoutManager = payout;
		// ChestCoins lives on the chest's animator object, and its label is a child of that
		// object.
		chestCoins.coinsText = Label("Text_ChestCoins", new Vector3(3, 1, 0), payout.chestAnimator.gameObject);

		MainMenuDebugPanel debug = Add<MainMenuDebugPanel>("DebugPanel", Vector3.zero, canvas);
		// The debug buttons start hidden under an active debug panel.
		debug.panel = Inactive(Obj("DebugButtons", Vector3.zero, debug.gameObject));
		debug.levelDatabase = MachineLevelDatabase.Get();
		debug.payoutManager = payout;

		BoatConveyor conveyor = Add<BoatConveyor>("BoatConveyor", Vector3.zero);
		conveyor.boat = Obj("MenuBoat", Vector3.zero);
		conveyor.startPoint = Obj("BoatStart", new Vector3(-8, 0, 5)).transform;
		conveyor.endPoint = Obj("BoatEnd", new Vector3(8, 0, 5)).transform;

		GameObject water = Obj("Water", new Vector3(0, -1, 0));
		water.AddComponent<MeshRenderer>().material = new Material { name = "Water" };
		water.GetComponent<Renderer>().material.SetVector("_WaveAndDistance", new Vector4(0, 0, 1, 1));
		water.AddComponent<WaveAndDistanceShader>();
	}

	static void LevelMap()
	{
		GameObject pivot = Obj("CameraPivot", Vector3.zero);
		GameObject camera = Camera(new Vector3(0, 10, -10));
		// Parenting keeps the camera's world position; a 45 degree turn about x tilts it down
		// toward the pivot at the origin.
		camera.transform.parent = pivot.transform;
		camera.transform.rotation = Quaternion.Euler(45, 0, 0);
		// Both prefabs are shared by all eleven lines.
		GameObject dot = Host.Prefab("Waypoint");
		GameObject xMark = Host.Prefab("XMark");

		LevelMapManager map = Add<LevelMapManager>("LevelMapManager", Vector3.zero);
		map.cameraPivot = pivot;
		map.maxBet = UIText("Text_MaxBet", "", Obj("Canvas", Vector3.zero));
		// One path to each of the ten islands, and one more past the last.
		map.islandWaypoints = new TravelingLine[11];
		// Island i stands at (i * 10, 0, (i % 2) * 4), and the path starts at the previous
		// island's spot; ((i + 1) % 2) gives the same value as ((i - 1) % 2) without C#'s negative
		// remainder at i = 0. For i = 1 the path runs from (0,0,0) to (10,0,4); for i = 0 it
		// starts at (-10,0,4).
		for(int i = 0; i < map.islandWaypoints.Length; i++)
		{
			GameObject island = Obj("Island" + (i + 1), new Vector3(i * 10, 0, (i % 2) * 4));
			Vector3 from = new Vector3((i - 1) * 10, 0, ((i + 1) % 2) * 4);
			SplineTool.SplineWindow window = island.AddComponent<SplineTool.SplineWindow>();
			// Three points: start, a midpoint pushed 2 units along +z, and the island. For i = 1
			// the midpoint is (5,0,2) + (0,0,2) = (5,0,4).
			window.spline.points = new Vector3[] { from, Vector3.Lerp(from, island.transform.position, 0.5f) + Vector3.forward * 2, island.transform.position };
			TravelingLine line = island.AddComponent<TravelingLine>();
			line.splineWindow = window;
			line.waypointPrefab = dot;
			line.xMarkPrefab = xMark;
			map.islandWaypoints[i] = line;
		}
	}

	// Companions by the player's companionIndex: none, one that adds a scatter to the first three
	// reels, and the duck that makes rare boats likelier.
	static CompanionController Companion(Vector3 position)
	{
		// Each call builds its own database, so the machine and the mini game do not share
		// companions.
		CompanionDatabase database = ScriptableObject.CreateInstance<CompanionDatabase>();
		database.companions = new CharacterBonus[] {
			CompanionPrefab<CharacterNoneBonus>("Parrot"),
			CompanionPrefab<CharacterAddToReelBonus>("Monkey"),
			CompanionPrefab<IncressDuckBonus>("Duck")
		};
		// Index 1 is the Monkey; its added symbol 10 equals MachineController.scatterSymbol.
		CharacterAddToReelBonus monkey = (CharacterAddToReelBonus)database.companions[1];
		monkey.symbolToAdd = 10;
		monkey.addToReelOne = monkey.addToReelTwo = monkey.addToReelThree = true;

		CompanionController companion = Add<CompanionController>("CompanionController", position);
		companion.database = database;
		return companion;
	}

	static T CompanionPrefab<T>(string name) where T : CharacterBonus
	{
		GameObject prefab = Host.Prefab(name);
		// Every companion gets the same cheer and sulk, each with its own clip and a 0.25 second
		// delay.
		CharacterAnimation animation = prefab.AddComponent<CharacterAnimation>();
		animation.audioSource = Audio(prefab);
		animation.animator = prefab.AddComponent<Animator>();
		animation.positiveAnimations = new AudioAndTrigger[] { new AudioAndTrigger { trigger = "Cheer", audio = Clip("Cheer"), delay = 0.25f } };
		animation.negativeAnimations = new AudioAndTrigger[] { new AudioAndTrigger { trigger = "Sulk", audio = Clip("Sulk"), delay = 0.25f } };
		// The bonus is added after CharacterAnimation, so MachineController.Awake can find the
		// animation through the bonus component.
		return prefab.AddComponent<T>();
	}

	static void Machine()
	{
		Camera(new Vector3(0, 0, -10));
		GameObject analytics = Analytics();
		GameObject canvas = Obj("Canvas", Vector3.zero);

		MachineLevelController levelController = Add<MachineLevelController>("MachineLevelController", Vector3.zero);
		// The gold text is built inside the hidden level complete panel.
		levelController.levelCompletePanel = Inactive(Obj("LevelCompletePanel", Vector3.zero, canvas));
		levelController.goldEarnedText = UIText("Text_GoldEarned", "", levelController.levelCompletePanel);
		levelController.coinParticles = Add<ParticleSystem>("CoinParticles", Vector3.zero);
		levelController.mapLevelName = "Level_Map";
		levelController.analyticsManager = analytics;

		LevelGUIController levelGUI = Add<LevelGUIController>("LevelGUI", new Vector3(0, 3.5f, 0));
		levelGUI.sparks = Add<ParticleSystem>("Sparks", Vector3.zero, levelGUI.gameObject);
		levelGUI.explosionParticles = Inactive(Obj("Explosion", Vector3.zero, levelGUI.gameObject));
		// Obj places children in world space, so the fuse shares its parent's height of 3.5.
		levelGUI.fuse = Add<MeshRenderer>("Fuse", new Vector3(0, 3.5f, 0), levelGUI.gameObject);
		levelGUI.fuse.material = new Material { name = "Fuse" };
		levelGUI.description = UIText("Text_Mission", "", canvas);
		levelGUI.speaker = Audio(levelGUI.gameObject);
		levelGUI.coinShowerSpeaker = Audio(levelGUI.gameObject);
		levelGUI.fuseSound = Clip("Fuse");
		levelGUI.cannonSound = Clip("Cannon");
		// As the curves run from 0 to 1 the fuse moves along x from -4 to 4 while y stays 3.5 and
		// z stays 0; by symmetry x is 0 at 0.5.
		levelGUI.xFusePosition = new AnimationCurve(new Keyframe(0, -4), new Keyframe(1, 4));
		levelGUI.yFusePosition = new AnimationCurve(new Keyframe(0, 3.5f), new Keyframe(1, 3.5f));
		levelGUI.zFusePosition = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

		ReelManager reelManager = Add<ReelManager>("ReelManager", Vector3.zero);
		reelManager.reelMotionBlurMaterial = new Material { name = "ReelBlur" };
		reelManager.spinReelOneAudio = Audio(reelManager.gameObject);
		reelManager.spinReelTwoAudio = Audio(reelManager.gameObject);
		reelManager.spinReelThreeAudio = Audio(reelManager.gameObject);
		reelManager.spinReelFourAudio = Audio(reelManager.gameObject);
		reelManager.spinReelFiveAudio = Audio(reelManager.gameObject);
		reelManager.stopReelsAudio = Audio(reelManager.gameObject);
		// Indices 0 to 10 hold symbols 1 to 11; symbol 10 is the scatter and 11 the bonus, which
		// has no entry in the ten-long pay tables.
		reelManager.symbols = new SymbolAnimator[11];
		for(int i = 0; i < 11; i++)
		{
			GameObject prefab = Host.Prefab("Symbol" + (i + 1));
			SymbolAnimator symbol = prefab.AddComponent<SymbolAnimator>();
			symbol.symbolAnimation = prefab.AddComponent<Animation>();
			symbol.audioSource = Audio(prefab);
			symbol.particles = Inactive(Obj("Particles", Vector3.zero, prefab));
			symbol.childObject = Obj("Face", Vector3.zero, prefab);
			reelManager.symbols[i] = symbol;
		}
		// The pool sits at y -20 and holds 10 clones of each symbol.
		SymbolPool pool = Add<SymbolPool>("SymbolPool", new Vector3(0, -20, 0));
		pool.reelManager = reelManager;
		pool.numberOfClones = 10;
		reelManager.reels = new Reel[5];
		for(int i = 0; i < 5; i++)
		{
			// x = (i - 2) * 2.2 gives -4.4, -2.2, 0, 2.2, 4.4; reelNumber is zero-based, the same
			// index MachineController.Awake passes to SetReelStrip.
			Reel reel = Add<Reel>("Reel" + (i + 1), new Vector3((i - 2) * 2.2f, 0, 3.35f));
			reel.reelNumber = i;
			reel.reelManager = reelManager;
			reel.symbolPool = pool;
			reel.blurCover = Obj("BlurCover", reel.transform.position, reel.gameObject);
			reel.blurCover.AddComponent<MeshFilter>().mesh = new Mesh(88);
			reel.blurCover.AddComponent<MeshRenderer>();
			reelManager.reels[i] = reel;
		}

		CompanionController companion = Companion(new Vector3(-6, -2, 0));
		FireworksManager fireworks = Add<FireworksManager>("FireworksManager", Vector3.zero);
		fireworks.particle = Host.Prefab("Firework").AddComponent<ParticleSystem>();
		fireworks.speaker = Audio(fireworks.gameObject);

		// MachineController.Awake reads the level, reels, companion and text fields, so all of
		// them must be filled here.
		MachineController machine = Add<MachineController>("MachineController", Vector3.zero);
		machine.reelManager = reelManager;
		machine.levelController = levelController;
		machine.levelGUIController = levelGUI;
		machine.companionController = companion;
		machine.fireworksManager = fireworks;
		machine.betText = Label("Text_Bet", new Vector3(-3, -3, -1));
		machine.linesText = Label("Text_Lines", new Vector3(-1, -3, -1));
		machine.totalBetText = Label("Text_TotalBet", new Vector3(1, -3, -1));
		machine.bankText = Label("Text_Bank", new Vector3(3, -3, -1));
		// playableLineCount is 9 from the MachineController constructor, giving one WinLine per
		// payline; ReelsStopped indexes graphicWinLines by line number.
		machine.graphicWinLines = new WinLine[machine.playableLineCount];
		for(int i = 0; i < machine.graphicWinLines.Length; i++)
		{
			WinLine line = Add<WinLine>("WinLine" + (i + 1), new Vector3(0, 0, -0.5f));
			// A line and its number start with their renderers off, so Show does not list the line
			// numbers.
			line.gameObject.AddComponent<MeshRenderer>().enabled = false;
			line.number = Label("Text_WinLine" + (i + 1), new Vector3(-5.5f, 0, -0.5f), line.gameObject);
			line.number.text = (i + 1).ToString();
			line.number.GetComponent<Renderer>().enabled = false;
			machine.graphicWinLines[i] = line;
		}
		// These back references close the loop between the machine, the reels and the level.
		reelManager.machineController = machine;
		levelController.machineController = machine;

		MachineButtonManager buttons = Add<MachineButtonManager>("MachineButtonManager", Vector3.zero);
		buttons.machine = machine;
		buttons.defaultAutoMesh = new Mesh { name = "AutoButton" };
		buttons.runningAutoMesh = new Mesh { name = "AutoButtonRunning" };
		buttons.spinButton = Clip("Spin");
		buttons.increaseButton = Clip("Increase");
		buttons.decreaseButton = Clip("Decrease");
		buttons.menuButton = Clip("Menu");
		buttons.buttonAudio = Audio(buttons.gameObject);
		buttons.analyticsManager = analytics;
		// buttonTag is the index into this list, so reordering names changes what each button
		// does; x runs from -5.25 to 5.25 in steps of 1.5.
		string[] names = { "Button_Spin", "Button_BetDown", "Button_BetUp", "Button_LinesDown", "Button_LinesUp", "Button_Auto", "Button_PayTable", "Button_Exit" };
		for(int i = 0; i < names.Length; i++)
		{
			// The button moves in local space, so it sits at the origin of a holder.
			GameObject holder = Obj(names[i] + "_Holder", new Vector3(-5.25f + i * 1.5f, -4.5f, -2));
			// Created at its holder's position as a child, the button's local position starts at
			// zero.
			MachineButton button = Add<MachineButton>(names[i], holder.transform.position, holder);
			button.buttonTag = i;
			button.menuController = buttons;
			button.analyticsManager = analytics;
			// Index 5 is Button_Auto, the only button given a MeshFilter, which starts with the
			// default auto mesh.
			if(i == 5)
			{
				buttons.autoButton = button.gameObject.AddComponent<MeshFilter>();
				buttons.autoButton.mesh = buttons.defaultAutoMesh;
			}
		}
	}

	static void HowToPlay()
	{
		Camera(new Vector3(0, 0, -10));
		GameObject canvas = Obj("Canvas", Vector3.zero);
		PayTableController payTable = Add<PayTableController>("PayTableController", Vector3.zero);
		string[] pages = { "Line pays", "Scatter pays", "Bonus game" };
		payTable.pageObjects = new PayTablePage[pages.Length];
		for(int i = 0; i < pages.Length; i++)
		{
			PayTablePage page = new PayTablePage();
			page.parentObject = Obj("Page" + (i + 1), Vector3.zero);
			page.uiParentObject = Obj("PageUI" + (i + 1), Vector3.zero, canvas);
			UIText("Text_Page" + (i + 1), pages[i], page.uiParentObject);
			// Only the first page and its UI start active.
			page.parentObject.SetActive(i == 0);
			page.uiParentObject.SetActive(i == 0);
			payTable.pageObjects[i] = page;
		}
	}

	static void MiniGame()
	{
		Camera(new Vector3(0, 2, -12));
		GameObject analytics = Analytics();
		GameObject canvas = Obj("Canvas", Vector3.zero);

		// One Waves component is shared by ripples, buoy, boats and the controller.
		Waves waves = Add<Waves>("Waves", Vector3.zero);
		Add<Ripples>("Ripple1", new Vector3(-3, 0, 1)).waves = waves;
		Add<Ripples>("Ripple2", new Vector3(4, 0, 2)).waves = waves;
		Add<WaveFloat>("Buoy", new Vector3(-6, 0, 1)).waves = waves;

		GameObject trough = Obj("Trough", new Vector3(0, 5, 0));
		// This object carries the "Trough" tag.
		trough.tag = "Trough";
		trough.AddComponent<BoxCollider>().size = new Vector3(1, 1, 1);
		GameObject spawnPoint = Obj("CannonBallSpawn", new Vector3(0, 6, 0));
		GameObject splashEffect = Host.Prefab("SplashEffect");
		splashEffect.AddComponent<ParticleSystem>();
		Splash splash = Add<Splash>("Splash", new Vector3(0, -0.4f, 0));
		BoxCollider splashCollider = splash.gameObject.AddComponent<BoxCollider>();
		// The splash trigger is a thin slab 40 wide just below the water line at y -0.4.
		splashCollider.size = new Vector3(40, 0.2f, 10);
		splashCollider.isTrigger = true;
		splash.splash = splashEffect;
		splash.cannonBallSplash = Audio(splash.gameObject);

		GameObject killFloor = Obj("KillFloor", new Vector3(-14, 0, 0));
		killFloor.AddComponent<KillFloor>();
		killFloor.AddComponent<BoxCollider>().size = new Vector3(1, 10, 10);

		GameObject ball = Host.Prefab("CannonBall");
		CannonBall cannonBall = ball.AddComponent<CannonBall>();
		cannonBall.ballRolling = Audio(ball);
		cannonBall.waterSplash = Audio(ball);
		ball.AddComponent<SphereCollider>().radius = 0.25f;
		// The cannonball prefab falls under gravity, unlike the boats.
		ball.AddComponent<Rigidbody>().useGravity = true;

		CompanionController companion = Companion(new Vector3(-6, 1, 0));
		WinPopup popup = Add<WinPopup>("WinPopup", Vector3.zero, canvas);
		popup.winningsLine = UIText("Text_Winnings", "", popup.gameObject);
		popup.popupBody = UIText("Text_PopupBody", "You sank the fleet!", popup.gameObject);
		// The winnings and body texts start hidden, so Show does not list them.
		popup.winningsLine.gameObject.SetActive(false);
		popup.popupBody.gameObject.SetActive(false);
		popup.popupGeo = Inactive(Obj("PopupGeo", Vector3.zero, popup.gameObject));
		popup.miniPopupAudio = Audio(popup.gameObject);

		CannonBallController controller = Add<CannonBallController>("CannonBallController", Vector3.zero);
		// This debug text is a GUIText, which Show prints as well.
		controller.scoreText = Add<GUIText>("Text_Debug", Vector3.zero);
		controller.winPopup = popup;
		controller.companionController = companion;
		controller.connonballPrefab = cannonBall;
		controller.cannonballSpawnPoint = spawnPoint.transform;
		controller.waves = waves;
		controller.analyticsManager = analytics;
		controller.boatSpawning = new BoatSpawning();
		controller.boatSpawning.boatPrefab = BoatPrefab("Boat", controller, waves);
		controller.boatSpawning.rareBoatPrefab = BoatPrefab("RareBoat", controller, waves);
		controller.boatSpawning.boatSpawnPoint = Obj("BoatSpawn", new Vector3(12, 0, 0)).transform;

		InterFaceObjects ui = new InterFaceObjects();
		ui.ballOne = Add<Animator>("Ball1", Vector3.zero, canvas);
		ui.ballTwo = Add<Animator>("Ball2", Vector3.zero, canvas);
		ui.ballThree = Add<Animator>("Ball3", Vector3.zero, canvas);
		ui.ballFour = Add<Animator>("Ball4", Vector3.zero, canvas);
		ui.ballFive = Add<Animator>("Ball5", Vector3.zero, canvas);
		ui.ballOneScore = UIText("Text_Ball1", "", ui.ballOne.gameObject);
		ui.ballTwoScore = UIText("Text_Ball2", "", ui.ballTwo.gameObject);
		ui.ballThreeScore = UIText("Text_Ball3", "", ui.ballThree.gameObject);
		ui.ballFourScore = UIText("Text_Ball4", "", ui.ballFour.gameObject);
		ui.ballFiveScore = UIText("Text_Ball5", "", ui.ballFive.gameObject);
		ui.betText = UIText("Text_MiniGameBet", "", canvas);
		ui.scoreText = UIText("Text_Score", "0", canvas);
		ui.hintText = Add<CanvasGroup>("Hint", Vector3.zero, canvas);
		// Alpha 0 makes the hint invisible while it stays active.
		ui.hintText.alpha = 0;
		controller.interFaceObjects = ui;

		GameObject floor = Obj("CannonBall_KillFloor", new Vector3(0, -4, 0));
		floor.AddComponent<CannonBall_KillFloor>().controller = controller;
		// A slab 60 wide at y -4 catches balls that fall below the water.
		floor.AddComponent<BoxCollider>().size = new Vector3(60, 1, 10);

		UIObjectFallower follower = Add<UIObjectFallower>("CannonLabel", Vector3.zero, canvas);
		follower.trackingObject = spawnPoint;
		// The label follows the spawn point one unit above it.
		follower.localOffset = new Vector3(0, 1, 0);
	}

	/// <summary>
	/// Both boat prefabs share this setup: a 2.5 wide collider, a Rigidbody without gravity, and a
	/// points label one unit up.
	/// </summary>
	static Boat BoatPrefab(string name, CannonBallController controller, Waves waves)
	{
		GameObject prefab = Host.Prefab(name);
		Boat boat = prefab.AddComponent<Boat>();
		boat.pointLable = Label("Text_Points", Vector3.up, prefab);
		boat.expostion = Host.Prefab("BoatExplosion");
		boat.boatCollision = Audio(prefab);
		boat.controller = controller;
		boat.waves = waves;
		prefab.AddComponent<BoxCollider>().size = new Vector3(2.5f, 1, 1);
		prefab.AddComponent<Rigidbody>().useGravity = false;
		return boat;
	}
}
