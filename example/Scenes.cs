// The scenes, built in code as the scene files would hold them: objects, components, tags,
// layers and inspector values. Art and sound are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code when the engine loads it. Start hands Load to Host as the scene
/// loader, and Load then calls Menu or Level, which build the objects, wire button handlers and
/// finish with Fill so the remaining inspector fields are not left null.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Layer indices. Start names them, and Level turns Placement, StartFinish and Wall into bit
	/// masks; for example, 1 &lt;&lt; 9 is 512 for Placement. Turrets are put on QD.
	/// </summary>
	public const int QD = 8, Placement = 9, StartFinish = 10, Wall = 11;
	/// <summary>
	/// 8 by 5 gives 40 tiles. Hex uses Columns - 1, which is 7, as the finish column.
	/// </summary>
	public const int Columns = 8, Rows = 5;
	/// <summary>
	/// Prices in LevelController's table order: 0 RailGun, 1 Laser, 2 AntiMatter, 3 Kelvin, 4
	/// Electro, 5 Quantum. So a RailGun costs 100 of the 300 a level starts with.
	/// </summary>
	public static readonly int[] TurretCost = { 100, 150, 200, 150, 180, 120 };

	// A fresh engine with these scenes registered.
	public static void Start(string saveFolder)
	{
		// Reset runs first, and the layer names, save path and loader below are set on the engine
		// it leaves.
		Host.Reset();
		Host.LayerNames[QD] = "QD";
		Host.LayerNames[Placement] = "Placement";
		Host.LayerNames[StartFinish] = "StartFinish";
		Host.LayerNames[Wall] = "Wall";
		// The save folder from Program becomes the persistent data path, so save data is read from
		// and written to that folder.
		Application.persistentDataPath = saveFolder;
		// From here on, Host.LoadScene(n) builds scene n through Load.
		Host.SceneLoader = Load;
	}

	// 0 splash, 1 menu, 7 to 39 stages 5 to 37, 40 to 43 the tutorials (stages 1 to 4).
	static void Load(int scene)
	{
		// Indices 2 to 6 and anything above 43 build nothing. Worked mapping: scene 7 gives 7 - 2
		// = stage 5, scene 39 gives stage 37, and scene 40 gives 40 - 39 = stage 1.
		if (scene == 0)
		{
			GameObject splash = new GameObject("Splash");
			// Fading starts opaque and fades towards clear, so the splash opens with a fade in.
			splash.AddComponent<TransitionScript>();
			splash.AddComponent<Fading>();
		}
		else if (scene == 1)
			Menu();
		else if (scene >= 7 && scene <= 43)
			Level(scene >= 40 ? scene - 39 : scene - 2);
	}

	/// <summary>
	/// Maps stages 1 to 11 to 1, 12 to 23 to 2, and the rest to 3. The result picks a stage's list
	/// in the menu and the difficulty passed to ReturnMain. Stage 5 gives 1, which is why Program
	/// presses "Easy" before "Stage 5".
	/// </summary>
	public static int Difficulty(int stage)
	{
		return stage <= 11 ? 1 : stage <= 23 ? 2 : 3;
	}

	// A stage's full lives count, as ScoreController.SetAchievements counts a perfect stage.
	static int FullLives(int stage)
	{
		// Worked values: stage 5 gives 15, stages 21 and 30 give 1, and stage 31 gives 5. The
		// value is used both as a level's starting Lives and as ScoreRating's Level_n field.
		return stage == 1 ? 10 : stage == 21 || stage == 30 ? 1 : stage == 31 ? 5 : 15;
	}

	static void Menu()
	{
		// Both the menu and every level get one, tagged so other scripts can find it with
		// FindGameObjectWithTag.
		new GameObject("ScoreController").AddComponent<ScoreController>().tag = "ScoreController";
		// Made before the menu script, so the save file is read before the ratings are shown.
		Fill(new GameObject("LevelScore", typeof(RectTransform)).AddComponent<LevelScore>());
		GameObject menu = new GameObject("Menu", typeof(RectTransform));
		menu.AddComponent<AudioSource>();
		UIManagerScript ui = menu.AddComponent<UIManagerScript>();
		ui.StageGraphic = UI("StageGraphic", menu, typeof(RawImage)).gameObject;
		ui.StageTitle = UI("StageTitle", menu, typeof(Text)).gameObject;
		// The loader's LoadingImage is made here and hidden until a load begins.
		LoadOnClick loader = UI("LoadLevel", menu, typeof(LoadOnClick)).GetComponent<LoadOnClick>();
		loader.LoadingImage = UI("LoadingImage", menu, typeof(Image)).gameObject;
		loader.LoadingImage.SetActive(false);
		ui.LoadLevel = loader.gameObject;
		ScoreRating rating = UI("ScoreRating", menu, typeof(ScoreRating)).GetComponent<ScoreRating>();
		// Reflection sets the public fields Level_1 to Level_37. If any of those names is missing,
		// GetField returns null and SetValue throws.
		for (int stage = 1; stage <= 37; stage++)
			typeof(ScoreRating).GetField("Level_" + stage).SetValue(rating, FullLives(stage));
		Fill(rating);
		ui.ScoreRating = rating.gameObject;
		// Fill runs after StageGraphic, StageTitle, LoadLevel and ScoreRating are set, so it
		// leaves those alone. It creates the buttons and Animator panels that the following lines
		// use, so it has to come before them.
		Fill(ui);
		ui.SettingsButton.onClick.Add(ui.ToggleMenu);
		ui.SoundButton.onClick.Add(ui.SoundToggle);
		ui.SoundButtonOff.onClick.Add(ui.SoundToggle);
		ui.TouchAbove.onClick.Add(ui.TouchToggle);
		ui.TouchNormal.onClick.Add(ui.TouchToggle);
		// This array is indexed as difficulty minus 1, so its order has to stay easy, medium,
		// hard.
		Animator[] lists = { ui.EasyLevels, ui.MediumLevels, ui.HardLevels };
		for (int difficulty = 1; difficulty <= 3; difficulty++)
		{
			// Each lambda gets its own copy. A for loop's variable is shared across iterations, so
			// capturing difficulty directly would make every lambda see 4.
			int d = difficulty;
			Button(new[] { "Easy", "Medium", "Hard" }[d - 1], ui.MainMenu.gameObject, () => ui.DisplayLevelSelect(d));
			Button("Back " + d, lists[d - 1].gameObject, () => ui.CloseLevelSelect(d));
		}
		for (int stage = 1; stage <= 37; stage++)
		{
			int s = stage;
			// Each stage button goes under its difficulty's list. Stage 5 lands in EasyLevels.
			Button("Stage " + s, lists[Difficulty(s) - 1].gameObject, () => ui.DisplayStageConfirm(s));
		}
		Button("Play", ui.LevelConfirm.gameObject, ui.LoadStage);
		Button("Close Confirm", ui.LevelConfirm.gameObject, ui.CloseDisplayConfirm);
		Button("Show Credits", ui.MainMenu.gameObject, ui.DisplayCredits);
		Button("Close Credits", ui.Credits.gameObject, ui.DisplayCredits);
		Button("Show Achievements", ui.MainMenu.gameObject, ui.DisplayAchievements);
		Button("Close Achievements", ui.Achievements.gameObject, ui.DisplayAchievements);
		Button("Facebook", ui.contentPanel.gameObject, ui.VisitFacebook);
		Button("Quit", ui.MainMenu.gameObject, ui.QuitGame);
		// Every panel starts with isHidden set, including the main menu's content panel.
		foreach (Animator panel in new[] { ui.contentPanel, ui.gearImage, ui.EasyLevels, ui.MediumLevels, ui.HardLevels, ui.LevelConfirm, ui.Credits, ui.Achievements })
			panel.SetBool("isHidden", true);
	}

	static void Level(int stage)
	{
		new GameObject("ScoreController").AddComponent<ScoreController>().tag = "ScoreController";
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		// The grid spans x 0 to 75 and z 0 to 36. A camera at x 37.5 and z 18 sits over its
		// middle, 100 units above it.
		cameraObject.transform.position = new Vector3(37.5f, 100, 18);
		cameraObject.AddComponent<Camera>().orthographicSize = 30;
		CameraAdjustment adjustment = cameraObject.AddComponent<CameraAdjustment>();
		adjustment.Width = 16;
		adjustment.Height = 9;

		GameObject grid = new GameObject("Grid");
		GridController gridController = grid.AddComponent<GridController>();
		gridController.GridColumns = Columns;
		gridController.GridRows = Rows;
		// Tiles are named "(col,row)", the name Player.ClickTile looks up.
		for (int col = 0; col < Columns; col++)
		{
			for (int row = 0; row < Rows; row++)
				Hex(grid, col, row);
		}

		GameObject gameController = new GameObject("GameController");
		gameController.tag = "GameController";
		gameController.AddComponent<AudioSource>();
		LevelController level = gameController.AddComponent<LevelController>();
		WaveController waves = gameController.AddComponent<WaveController>();
		// All four arrays have length 3, and level.Wave below is set from AlphaCount's length.
		waves.AlphaCount = new[] { 3, 2, 1 };
		waves.BetaCount = new[] { 0, 1, 1 };
		waves.GammaCount = new[] { 0, 0, 1 };
		waves.NeutronCount = new[] { 0, 0, 1 };
		waves.SpawnDelay = 1.5f;
		waves.WaveDelay = 3f;
		PoolingSystem pool = gameController.AddComponent<PoolingSystem>();
		// Arguments are health, speed, score and cash. An alpha atom has 40 health, moves at 10,
		// and gives 10 score and 15 cash.
		pool.AlphaParticle = AtomPrefab("AlphaParticle", 40, 10, 10, 15);
		pool.BetaParticle = AtomPrefab("BetaParticle", 60, 12, 15, 20);
		pool.GammaParticle = AtomPrefab("GammaParticle", 80, 8, 20, 25);
		pool.NeutronParticle = AtomPrefab("NeutronParticle", 100, 9, 25, 30);
		pool.Explosion = Effect("Explosion", true);
		pool.AtomSplit = Effect("AtomSplit", false);
		// AntiMatterTurretScript takes these orbs from the pool and calls AntiMatterOrb.Fire on
		// them.
		pool.AntiMatterAmmo = Shot("AntiMatterAmmo", 1.5f, typeof(AntiMatterOrb));

		level.CurrentLevel = stage;
		level.Grid = grid;
		level.Money = 300;
		level.Lives = FullLives(stage);
		level.Multiplier = 1;
		level.Wave = waves.AlphaCount.Length;
		// Cloned, so a level works on its own table and the shared static array stays the same
		// across scene loads.
		level.TurretCost = (int[])TurretCost.Clone();
		// Each upgrade table has six entries, one per turret type in TurretCost's order, all zero.
		level.UpgradeToLevelTwo = new int[6];
		level.UpgradeToLevelThree = new int[6];
		level.UpgradeToLevelFour = new int[6];
		level.UpgradeToMax = new int[6];
		// The tutorials unlock the turrets one by one; stages 5 to 37 have all six.
		level.RailGunActive = true;
		level.LaserActive = stage >= 2;
		level.AntiMatterActive = stage >= 3;
		level.ElectroActive = stage >= 4;
		// A chained assignment that sets both flags from the same test.
		level.KelvinActive = level.QuantumActive = stage >= 5;
		// Worked masks: Placement gives 512, Wall gives 2048 and StartFinish gives 1024.
		level.PlacementMask = 1 << Placement;
		level.WallMask = 1 << Wall;
		level.StartFinish = 1 << StartFinish;
		level.Level2Turret = new Color(0, 1, 0);
		level.Level3Turret = new Color(0, 0, 1);
		level.Level4Turret = new Color(1, 0, 1);
		level.Level5Turret = new Color(1, 0.8f, 0);
		level.LevelCamera = cameraObject.GetComponent<Camera>();
		level.HexagonCursor = new GameObject("HexagonCursor");
		level.HexagonCursor.AddComponent<MeshRenderer>();
		GameObject dot = new GameObject("UpgradeDot");
		dot.tag = "UpgradeGraphic";
		dot.AddComponent<SpriteRenderer>();
		// The dot is tagged "UpgradeGraphic" and stored only as a prefab.
		level.HexagonUpgradeGraphic = Host.MakePrefab(dot);

		// Turret's arguments are name, tag, range and damage. The RailGun reaches 30 and deals 20.
		GameObject railGun = Turret<RailGun>("RailGun", "TurretRailGun", 30, 20);
		RailGun gun = railGun.GetComponent<RailGun>();
		gun.MainGun = Child("MainGun", railGun).transform;
		gun.MainGun.localPosition = new Vector3(0, 3, 0);
		// The barrel turns with the main gun itself. The muzzle sits 3 units ahead of it, and the
		// gun sits 3 units above the turret.
		gun.BarrelFace = gun.MainGun;
		gun.MuzzleLocation = Child("Muzzle", gun.MainGun.gameObject).transform;
		gun.MuzzleLocation.localPosition = new Vector3(0, 0, 3);
		Child("Laser", gun.MainGun.gameObject).AddComponent<RailgunLaser>();
		gun.SuperFireRateMultiplier = 2;
		gun.Ammo = Shot("RailGunAmmo", 3, typeof(Projectile));
		level.RailGun = railGun;
		level.PlasmaLaser = Turret<PlasmaLaserScript>("PlasmaLaser", "TurretLaser", 25, 10);
		// PlasmaLaserScript.Awake finds its beam with GetComponentInChildren<LineRenderer>, so
		// this child is the beam it uses.
		Child("Beam", level.PlasmaLaser).AddComponent<LineRenderer>();
		level.AntiMatterGenerator = Turret<AntiMatterTurretScript>("AntiMatterGenerator", "TurretAntiMatter", 30, 15);
		// Kelvin and Quantum deal no damage of their own.
		level.KelvinGun = Turret<AbsoluteKelvinScript>("AbsoluteKelvin", "TurretKelvin", 25, 0);
		level.ElectromagneticWeapon = Turret<ElectroScript>("ElectromagneticGenerator", "TurretElectro", 20, 10);
		level.QuantumComputer = Turret<QuantumComputerScript>("QuantumComputer", "TurretQuantum", 30, 0);
		QuantumComputerScript quantum = level.QuantumComputer.GetComponent<QuantumComputerScript>();
		quantum.QuantumComputerLocation = level.QuantumComputer.transform;
		quantum.PipeTime = 2;
		Child("Pipe", level.QuantumComputer).AddComponent<LineRenderer>();
		GameObject quantumSuper = new GameObject("QuantumSuper");
		// A scene-level object, not a child of any turret, found by its tag.
		quantumSuper.tag = "QuantumSuper";
		quantumSuper.AddComponent<ParticleSystem>();

		GameObject hud = new GameObject("HUD", typeof(RectTransform));
		// Program reads these five texts by name every frame to print the HUD.
		UI("Cash", hud, typeof(Text), typeof(CashManager));
		UI("Lives", hud, typeof(Text), typeof(LivesManager));
		UI("Score", hud, typeof(Text), typeof(ScoreManager));
		UI("Multiplier", hud, typeof(Text), typeof(MultiplierManager));
		UI("Wave", hud, typeof(Text), typeof(WaveManager));

		// PrimaryUI reads its first six buttons as the turret buttons, in this order.
		level.PrimaryUI = new GameObject("PrimaryUI", typeof(RectTransform));
		// CountDown sits on PrimaryUI. Its cooldown flags are what SuperManager reads.
		level.PrimaryUI.AddComponent<CountDown>();
		level.PrimaryUI.AddComponent<PrimaryUI>();
		level.PurchaseMenu = UI("PurchaseMenu", level.PrimaryUI).gameObject;
		// A foreach variable is fresh in each iteration, so every lambda passes its own turret
		// name. "Buy RailGun" passes "RailGun".
		foreach (string turret in new[] { "RailGun", "PlasmaLaser", "AntiMatter", "Electromagnetic", "KelvinGun", "QuantumComputer" })
			Button("Buy " + turret, level.PurchaseMenu, () => level.PurchaseTurret(turret));
		CountDownUpgrade upgradeCounters = level.PurchaseMenu.AddComponent<CountDownUpgrade>();
		// The six Text counters are UpgradeCounter0 to UpgradeCounter5, indexed by turret type as
		// CountDownUpgrade expects.
		upgradeCounters.UpgradeCounters = Enumerable.Range(0, 6).Select(i => UI("UpgradeCounter" + i, level.PurchaseMenu, typeof(Text)).GetComponent<Text>()).ToArray();
		level.CommandMenu = UI("CommandMenu", level.PrimaryUI).gameObject;
		SuperManager supers = level.CommandMenu.AddComponent<SuperManager>();
		// The kinds follow CountDown's order, with Kelvin at 3 before Electro at 4. This differs
		// from the purchase order above.
		foreach (string kind in new[] { "Railgun", "Laser", "AntiMatter", "Kelvin", "Electro", "Quantum" })
		{
			GameObject panel = UI(kind + "SuperUI", level.CommandMenu).gameObject;
			// Field names come from the kind. For example, "Laser" fills LaserSuperUI,
			// LaserSuperCounter and LaserSuper.
			typeof(SuperManager).GetField(kind + "SuperUI").SetValue(supers, panel);
			typeof(SuperManager).GetField(kind + "SuperCounter").SetValue(supers, UI(kind + "SuperCounter", panel, typeof(Text)).GetComponent<Text>());
			// The anti-matter button's field is spelled AntimatterSuper, so that kind's name is
			// given separately.
			typeof(SuperManager).GetField(kind == "AntiMatter" ? "AntimatterSuper" : kind + "Super").SetValue(supers, Button("Super " + kind, panel, level.SuperAbility));
		}
		level.UpgradeButton = Button("Upgrade", level.CommandMenu, level.TurretUpgrade).gameObject;
		UI("Cost", level.UpgradeButton, typeof(Text));
		level.UpgradeButton.AddComponent<UpgradeManager>();
		level.RangeButton = Button("Range", level.CommandMenu, level.DisplayRange).gameObject;
		level.RangeButton.AddComponent<RangeManager>();
		Button("Sell", level.CommandMenu, level.TurretRemoval);
		Button("Close", level.CommandMenu, level.MenuCancel);
		// Starts inactive. GameObject.Find skips inactive objects, so "Upgrade" can only be
		// pressed once the game shows this menu.
		level.CommandMenu.SetActive(false);

		GameObject pauseObject = new GameObject("PauseNavigation", typeof(RectTransform));
		pauseObject.AddComponent<AudioSource>();
		PauseNavigation pause = pauseObject.AddComponent<PauseNavigation>();
		pause.LevelControl = gameController;
		pause.GUIMenu = UI("GUIMenu", pauseObject).gameObject;
		Button("Pause", pause.GUIMenu, pause.PauseActivate);
		pause.pausePanel = UI("PausePanel", pauseObject).gameObject;
		Button("Resume", pause.pausePanel, pause.PauseDeactivate);
		Button("Restart", pause.pausePanel, pause.RestartLevel);
		// The lambda captures stage. For stage 5, Difficulty returns 1.
		Button("Main Menu", pause.pausePanel, () => pause.ReturnMain(Difficulty(stage)));
		pause.GameWin = UI("GameWin", pauseObject, typeof(Animator)).gameObject;
		Button("Win Main Menu", pause.GameWin, () => pause.ReturnMain(Difficulty(stage)));
		pause.GameLose = UI("GameLose", pauseObject, typeof(Animator)).gameObject;
		Button("Lose Restart", pause.GameLose, pause.RestartLevel);
		Button("Lose Main Menu", pause.GameLose, () => pause.ReturnMain(Difficulty(stage)));
		// Both panels start inactive. Program's loop finds them by name, so they count only once
		// the game activates them.
		pause.GameWin.SetActive(false);
		pause.GameLose.SetActive(false);
		pause.LoadingImage = UI("LoadingImage", pauseObject, typeof(Image)).gameObject;
		pause.LoadingImage.SetActive(false);
		// Fill runs after every panel above is set, so it only fills fields that are still null.
		Fill(pause);
		level.UIReference = pauseObject;
		GameObject achievements = new GameObject("Achievements", typeof(RectTransform));
		achievements.tag = "Achievements";
		achievements.AddComponent<Animator>();
		achievements.AddComponent<AudioSource>();
		Fill(achievements.AddComponent<Achievements>());
		// Fill(level) runs last, once every field has been set. GameController has no
		// RectTransform, so only art, sound and ParticleSystem fields get placeholders.
		Fill(level);
	}

	// A tile named "(column,row)": the start, finish, wall and special tiles sit on fixed places,
	// and the path from start to finish runs along row 2.
	static void Hex(GameObject grid, int col, int row)
	{
		GameObject hex = Child("(" + col + "," + row + ")", grid);
		// Even rows are shifted half a tile. Worked positions: (3,1) is at x 30, z 9, and (3,2) is
		// at x 35, z 18.
		hex.transform.position = new Vector3(col * 10 + (row % 2 == 0 ? 5 : 0), 0, row * 9);
		hex.tag = "Placement_Open";
		hex.layer = Placement;
		hex.AddComponent<MeshRenderer>();
		// A 10 by 9 box matches the tile spacing, so neighbouring tiles meet.
		hex.AddComponent<BoxCollider>().size = new Vector3(10, 1, 9);
		HexagonComponent tile = hex.AddComponent<HexagonComponent>();
		// Start is (0,2) and finish is (7,2). The wall is (4,4), and regeneration, speed and
		// splitting are (1,0), (3,0) and (5,0). Program's RailGun at (3,1) sits beside the path.
		tile.StartHex = col == 0 && row == 2;
		tile.TargetDestination = col == Columns - 1 && row == 2;
		tile.Wall = col == 4 && row == 4;
		tile.RegenerationHex = col == 1 && row == 0;
		tile.SpeedHex = col == 3 && row == 0;
		tile.SplittingHex = col == 5 && row == 0;
		tile.RegenPercentage = 0.1f;
		tile.RegenTick = 0.5f;
	}

	static GameObject Turret<T>(string name, string tag, float range, int damage) where T : Turret
	{
		GameObject turret = new GameObject(name);
		turret.tag = tag;
		turret.layer = QD;
		// The body collider comes first: the Quantum Computer tells turrets by their first collider.
		turret.AddComponent<BoxCollider>().size = new Vector3(6, 6, 6);
		// The trigger sphere is the range. ElectroScript reads its radius for a pulse, and
		// AbsoluteKelvinScript.SellSpeedRestore disables it.
		turret.AddComponent<SphereCollider>().isTrigger = true;
		turret.AddComponent<AudioSource>();
		GameObject disc = Child("Range", turret);
		// The range disc carries the turret's tag too.
		disc.tag = tag;
		disc.AddComponent<MeshRenderer>();
		disc.AddComponent<TurretRange>();
		GameObject selection = Child("Selection", turret);
		selection.AddComponent<SpriteRenderer>();
		selection.AddComponent<TowerSelection>();
		GameObject progress = Child("UpgradeGraphic", turret);
		progress.AddComponent<SpriteRenderer>();
		// The child has no RectTransform, so Fill only adds art and sound here.
		Fill(progress.AddComponent<UpgradeDisplay>());
		T script = turret.AddComponent<T>();
		script.Range = range;
		script.DamageValue = damage;
		script.SuperActiveTime = 5;
		// The super range of 60 is twice the longest normal range set here, which is 30.
		script.SuperRange = 60;
		script.UpgradeGraphic = progress;
		Fill(script);
		// Level's turret fields hold these prefabs, not scene objects.
		return Host.MakePrefab(turret);
	}

	static GameObject AtomPrefab(string name, float health, float speed, int score, int cash)
	{
		GameObject atomObject = new GameObject(name);
		atomObject.tag = "Atom";
		CapsuleCollider body = atomObject.AddComponent<CapsuleCollider>();
		body.isTrigger = true;
		body.radius = 2;
		body.height = 4;
		atomObject.AddComponent<Animator>();
		atomObject.AddComponent<AudioSource>();
		Atom atom = atomObject.AddComponent<Atom>();
		// Health starts full, and speed starts equal to OriginalSpeed, so a new atom is not
		// slowed.
		atom.startingHealth = atom.currentHealth = health;
		atom.Speed = atom.OriginalSpeed = speed;
		atom.scoreValue = score;
		atom.CashValue = cash;
		// AntiMatterTurretScript reads and binds atoms through this PathFinder.
		atomObject.AddComponent<PathFinder>();
		GameObject display = Child("Health", atomObject);
		display.AddComponent<SpriteRenderer>();
		Fill(display.AddComponent<HealthDisplay>());
		return Host.MakePrefab(atomObject);
	}

	static GameObject Effect(string name, bool multiplier)
	{
		GameObject effect = new GameObject(name);
		effect.AddComponent<AudioSource>();
		Fill(effect.AddComponent<AtomExplosion>());
		if (multiplier)
			Fill(Child("Multiplier", effect).AddComponent<MultiplierDisplay>());
		return Host.MakePrefab(effect);
	}

	static GameObject Shot(string name, float radius, Type script)
	{
		GameObject shot = new GameObject(name);
		shot.tag = "Projectile";
		SphereCollider body = shot.AddComponent<SphereCollider>();
		body.isTrigger = true;
		body.radius = radius;
		// The non-generic AddComponent is used because the script type is chosen at run time.
		shot.AddComponent(script);
		return Host.MakePrefab(shot);
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		// A child starts at its parent's origin until it is moved, as MainGun and Muzzle are.
		child.transform.localPosition = Vector3.zero;
		return child;
	}

	static Transform UI(string name, GameObject parent, params Type[] components)
	{
		// Every UI object gets a RectTransform, which Fill checks to tell UI objects apart. The
		// position is left as made.
		GameObject child = new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray());
		child.transform.parent = parent.transform;
		return child.transform;
	}

	static Button Button(string name, GameObject parent, Action onClick)
	{
		Button button = UI(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
		// Player.Press triggers these handlers through Button.Click.
		button.onClick.Add(onClick);
		return button;
	}

	// Fills a script's unset art and sound fields with blank placeholders, and on a UI object its
	// unset UI fields with blank children, as a scene file fills them.
	static T Fill<T>(T script) where T : Component
	{
		// Only on UI objects does Fill create GameObject, Button and engine Behaviour fields.
		bool ui = script.transform is RectTransform;
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			object value = field.GetValue(script);
			Type type = field.FieldType;
			// This test comes before the null check, because an empty array is not null. It gets
			// ten clips, such as SoundList0 to SoundList9, which covers the SoundList[0] and
			// SoundList[1] that turrets play.
			if (type == typeof(AudioClip[]) && ((Array)value).Length == 0)
				field.SetValue(script, Enumerable.Range(0, 10).Select(i => new AudioClip(field.Name + i)).ToArray());
			else if (value != null)
				continue;
			else if (type == typeof(Sprite))
				field.SetValue(script, new Sprite(field.Name));
			else if (type == typeof(Texture))
				field.SetValue(script, new Texture(field.Name));
			else if (type == typeof(Material))
				field.SetValue(script, new Material { name = field.Name });
			else if (type == typeof(GameObject) && ui)
				field.SetValue(script, UI(field.Name, script.gameObject).gameObject);
			else if (type == typeof(Button) && ui)
				field.SetValue(script, Button(field.Name, script.gameObject, () => { }));
			else if (type == typeof(ParticleSystem) || ui && type.Assembly == typeof(Component).Assembly && typeof(Behaviour).IsAssignableFrom(type))
				field.SetValue(script, UI(field.Name, script.gameObject, type).gameObject.GetComponent(type));
		}
		// Returning the script lets calls nest, as in Fill(obj.AddComponent<T>()).
		return script;
	}
}
