using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the host's scenes with a save folder of the test's own, and plays them.
static class Play
{
	public static string Save;

	// waves, if given, sets the level's waves as its inspector would, before they start.
	public static void Start(int scene, Action<WaveController> waves = null)
	{
		Save = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hex-defence-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Save);
		Scenes.Start(Save);
		Host.LoadScene(scene);
		if (waves != null)
			waves(Level.GetComponent<WaveController>());
		Host.Step(0.02f);
	}

	public static LevelController Level { get { return GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelController>(); } }
	public static GameObject Hex(int col, int row) { return GameObject.Find("(" + col + "," + row + ")"); }
	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Find<Text>(name).text; }

	public static void Until(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.02f)
			Host.Step(0.02f);
		Assert.True(done(), "not reached in " + seconds + " s");
	}

	// Buys a turret and places it on the tile; returns the placed turret, or null.
	public static GameObject Place(string button, int col, int row)
	{
		Player.Press("Close");
		Player.Press("Buy " + button);
		Player.ClickTile(col, row, true);
		Transform hex = Hex(col, row).transform;
		return hex.childCount > 0 && hex.GetChild(0).GetComponent<Turret>() != null ? hex.GetChild(0).gameObject : null;
	}

	// Selects the turret on the tile and upgrades it, waiting out each upgrade.
	public static void Upgrade(int col, int row, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Player.ClickTile(col, row, false);
			Assert.True(Player.Press("Upgrade"));
			Turret turret = Hex(col, row).transform.GetChild(0).GetComponent<Turret>();
			Until(() => !turret.UpgradeInProgress, 15);
		}
	}

	public static Atom FirstAtom(float seconds = 10)
	{
		Until(() => GameObject.FindGameObjectWithTag("Atom") != null, seconds);
		return GameObject.FindGameObjectWithTag("Atom").GetComponent<Atom>();
	}

	public static string SaveFile { get { return Directory.GetFiles(Save)[0]; } }
}
