/*
 * Drives a level scene through whole play-throughs: each test calls Play.Start first, advances
 * time with Host.Run, Host.Step or Play.Until, acts through Player clicks or direct calls on the
 * level, then checks the scene's objects, UI text and saved score. Most tests end by asserting
 * that Host.Errors is empty. The tests read static state such as WaveManager, Time.timeScale and
 * ScoreController.ScoreControl.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	[Fact]
	public void WavesLeaveTheStartAndFollowThePath()
	{
		Play.Start(7);
		Atom atom = Play.FirstAtom();
		// Scene 7 starts on the first of three waves.
		Assert.Equal(1, WaveManager.Wave);
		Assert.Equal(3, WaveManager.WaveTotal);
		PathFinder path = atom.GetComponent<PathFinder>();
		// The last entry of the atom's computed path is its goal, tile (7,2), and the atom starts
		// within 3 units of tile (0,2).
		Path goal = path.PathFinal[path.PathFinal.Count - 1];
		Assert.Equal((7, 2), (goal.CurrentCol, goal.CurrentRow));
		Assert.True(Vector3.Distance(atom.transform.position, Play.Hex(0, 2).transform.position) < 3);
		// After Host.Run(3) the atom must have reached column 2 or beyond and stand on a tile its
		// path contains.
		Host.Run(3);
		HexagonComponent on = path.LastHex.GetComponent<HexagonComponent>();
		Assert.True(on.Column >= 2);
		Assert.Contains(path.PathFinal, p => p.CurrentCol == on.Column && p.CurrentRow == on.Row);
		HashSet<string> kinds = new HashSet<string>();
		// Collects distinct atom names with the Particle(Clone) suffix removed and stops once four
		// kinds have appeared, with 30 as the limit; by then the third wave must be running.
		Play.Until(() =>
		{
			foreach (GameObject a in GameObject.FindGameObjectsWithTag("Atom"))
				kinds.Add(a.name.Replace("Particle(Clone)", ""));
			return kinds.Count == 4;
		}, 30);
		Assert.Equal(3, WaveManager.Wave);
		// One more 0.02 step lets the scene's update write the wave label before it is read.
		Host.Step(0.02f);
		Assert.Equal("3 / 3", Play.Text("Wave"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AnAtomAtTheFinishCostsALifeAndTheLastOneLosesTheLevel()
	{
		Play.Start(7);
		// With two lives, the first atom to reach the finish leaves one and the second ends the
		// level.
		Play.Level.Lives = 2;
		Play.Until(() => Play.Level.Lives == 1, 20);
		Host.Step(0.02f);
		Assert.Equal("1", Play.Text("Lives"));
		Assert.Null(GameObject.Find("GameLose"));
		Play.Until(() => GameObject.Find("GameLose") != null, 20);
		Assert.True(Play.Level.GetComponent<WaveController>().LevelFail);
		// Reloading the save shows that a lost stage is stored as not complete, with 0 lives in
		// the stage 5 slot.
		ScoreController.ScoreControl.LoadScore();
		Assert.False(ScoreController.ScoreControl.CompleteStage);
		Assert.Equal(0, ScoreController.ScoreControl.Level_5_Lives);
		// No more atoms come, and the end is not repeated.
		int wave = WaveManager.Wave;
		Host.Run(30);
		Assert.Equal(wave, WaveManager.Wave);
		Assert.Null(GameObject.Find("GameWin"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DestroyingEveryWaveWinsAndSavesTheScoreAndLives()
	{
		Play.Start(7);
		Play.Until(() =>
		{
			foreach (GameObject a in GameObject.FindGameObjectsWithTag("Atom"))
				a.GetComponent<Atom>().TakeDamage(1000, a.transform.position);
			return GameObject.Find("GameWin") != null;
		}, 60);
		int score = Play.Level.Score;
		Assert.True(score > 0);
		Assert.Equal(score.ToString(), Play.Text("FinalScoreUI"));
		ScoreController.ScoreControl.LoadScore();
		// Scene 7 stores its result in the stage 5 slots of the save.
		Assert.Equal(score, ScoreController.ScoreControl.Level_5);
		Assert.Equal(15, ScoreController.ScoreControl.Level_5_Lives);
		Assert.True(ScoreController.ScoreControl.CompleteStage);
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Puts the atom 2 units above the centre of tile (col, row) and runs 0.06 of time, so the
	/// physics steps find its overlap with the tile and send the trigger messages.
	/// </summary>
	static void MoveOnto(Atom atom, int col, int row)
	{
		atom.transform.position = Play.Hex(col, row).transform.position + new Vector3(0, 2, 0);
		Host.Run(0.06f);
	}

	[Fact]
	public void TheHexTilesActOnAtoms()
	{
		Play.Start(7);
		Atom atom = Play.FirstAtom();
		WaveController waves = Play.Level.GetComponent<WaveController>();
		int count = waves.EnemyCount;
		// Each MoveOnto lands the atom on a tile with its own effect: (5,0) adds an enemy, (3,0)
		// doubles the speed, and (1,4) sets it back.
		MoveOnto(atom, 5, 0);
		Assert.Equal(count + 1, waves.EnemyCount);
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Atom").Count(a => a.name.StartsWith("Alpha")));
		MoveOnto(atom, 3, 0);
		Assert.Equal(2 * atom.OriginalSpeed, atom.Speed);
		MoveOnto(atom, 1, 4);
		Assert.Equal(atom.OriginalSpeed, atom.Speed);
		atom.TakeDamage(20, atom.transform.position);
		// Speed 0 keeps the atom on tile (1,0) for the 1.1 of time that follows; after the 20
		// damage its health must then read 28.
		atom.Speed = 0;
		MoveOnto(atom, 1, 0);
		Host.Run(1.1f);
		Assert.Equal(28f, atom.currentHealth);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheFirstTutorialOffersTheRailGunAlone()
	{
		// Scene 40 offers only the RailGun: each other turret's buy button is not interactable,
		// and Play.Place returns null for it, so the money stays at 300.
		Play.Start(40);
		foreach (string turret in new[] { "PlasmaLaser", "AntiMatter", "Electromagnetic", "KelvinGun", "QuantumComputer" })
		{
			Assert.False(Play.Find<Button>("Buy " + turret).interactable);
			Assert.Null(Play.Place(turret, 3, 1));
		}
		Assert.Equal(300, Play.Level.Money);
		Assert.NotNull(Play.Place("RailGun", 3, 1));
	}

	[Fact]
	public void BuyingWithTooLittleMoneyPlacesNothing()
	{
		Play.Start(7);
		// 300 − 250 leaves 50, too little for a RailGun; the refusal plays SoundList[0] and the
		// tile stays open.
		Play.Level.UpdateMoney(-250);
		Assert.Null(Play.Place("RailGun", 3, 1));
		Assert.Equal(50, Play.Level.Money);
		Assert.Equal(Play.Level.SoundList[0], Play.Level.GetComponent<AudioSource>().Played.Last());
		Assert.Equal("Placement_Open", Play.Hex(3, 1).tag);
	}

	[Fact]
	public void APlacementThatWallsOffThePathIsRefused()
	{
		Play.Start(7);
		Play.Level.UpdateMoney(5000);
		// Turrets on column 2 at rows 0, 1, 3 and 4 leave row 2 as the only way through. A turret
		// there would close the path, so it is refused with no charge, and SoundList[1] plays.
		foreach (int row in new[] { 0, 1, 3, 4 })
			Assert.NotNull(Play.Place("RailGun", 2, row));
		int money = Play.Level.Money;
		Assert.Null(Play.Place("RailGun", 2, 2));
		Assert.Equal(money, Play.Level.Money);
		Assert.Equal("Placement_Open", Play.Hex(2, 2).tag);
		Assert.Equal(Play.Level.SoundList[1], Play.Level.GetComponent<AudioSource>().Played.Last());
	}

	[Fact]
	public void APlacedTurretCanBeSelectedAndSold()
	{
		Play.Start(7);
		Atom atom = Play.FirstAtom();
		PathFinder path = atom.GetComponent<PathFinder>();
		// The KelvinGun costs 150, and once it is placed the atom's path no longer crosses tile
		// (4,2).
		GameObject kelvin = Play.Place("KelvinGun", 4, 2);
		Assert.Equal(150, 300 - Play.Level.Money);
		Assert.DoesNotContain(path.PathFinal, p => p.CurrentCol == 4 && p.CurrentRow == 2);
		// Clicking the turret's tile swaps the purchase menu for the command menu and shows the
		// selection sprite; Range then toggles the range disc.
		Player.ClickTile(4, 2, false);
		Assert.NotNull(GameObject.Find("CommandMenu"));
		Assert.Null(GameObject.Find("PurchaseMenu"));
		Assert.Equal("$225", Play.Text("Cost"));
		SpriteRenderer selection = kelvin.GetComponentInChildren<TowerSelection>().GetComponent<SpriteRenderer>();
		Assert.True(selection.enabled);
		MeshRenderer disc = kelvin.GetComponentInChildren<TurretRange>().GetComponent<MeshRenderer>();
		Player.Press("Range");
		Assert.True(disc.enabled);
		Player.Press("Range");
		Assert.False(disc.enabled);
		// A click on an open tile closes the command menu.
		Player.ClickTile(5, 3, false);
		Assert.Null(GameObject.Find("CommandMenu"));
		Assert.NotNull(GameObject.Find("PurchaseMenu"));
		Assert.False(selection.enabled);
		Player.ClickTile(4, 2, false);
		int money = Play.Level.Money;
		// Selling returns 75, half the 150 paid, reopens the tile and puts it back on the atom's
		// path.
		Player.Press("Sell");
		Assert.Equal(money + 75, Play.Level.Money);
		Assert.Equal("Placement_Open", Play.Hex(4, 2).tag);
		Assert.True(kelvin == null);
		Assert.Contains(path.PathFinal, p => p.CurrentCol == 4 && p.CurrentRow == 2);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestartAndMenuDoWhatTheySay()
	{
		Play.Start(7);
		// While paused, a full second of Host.Run must not advance Time.time.
		Player.Press("Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("PausePanel"));
		Assert.Null(GameObject.Find("GUIMenu"));
		Assert.True(Play.Level.PauseStatus);
		float time = Time.time;
		Host.Run(1);
		Assert.Equal(time, Time.time);
		Player.Press("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("PausePanel"));
		Assert.False(Play.Level.PauseStatus);
		// Spending 100 before Restart shows that the reload brings the money back to 300 and
		// timeScale back to 1.
		Play.Level.UpdateMoney(-100);
		Player.Press("Pause");
		Player.Press("Restart");
		Assert.Equal(7, Application.loadedLevel);
		Assert.Equal(300, Play.Level.Money);
		Assert.Equal(1f, Time.timeScale);
		Host.Step(0.02f);
		Player.Press("Pause");
		// Main Menu loads scene 1 with audio unpaused, and after one step the easy list is the
		// open panel.
		Player.Press("Main Menu");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(AudioListener.pause);
		Host.Step(0.02f);
		Assert.False(Play.Find<Animator>("EasyLevels").GetBool("isHidden"));
		Assert.Empty(Host.Errors);
	}
}
