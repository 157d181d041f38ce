// Plays the game as a player would: the splash, the menu, stage 5 with a RailGun placed beside
// the path and upgraded once, the waves to the level's end, and back to the menu.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		string save = System.IO.Path.GetFullPath(args.Length > 0 ? args[0] : "save");
		Directory.CreateDirectory(save);
		Scenes.Start(save);
		Console.WriteLine("save folder: " + save);
		Host.LoadScene(0);
		Console.WriteLine("scene 0 loaded: splash");
		while (Application.loadedLevel == 0)
			Host.Step(0.02f);
		Console.WriteLine("scene 1 loaded: menu");
		Player.Press("Easy");
		Player.Press("Stage 5");
		Console.WriteLine("picked " + GameObject.Find("StageTitle").GetComponent<Text>().text);
		Player.Press("Play");
		Console.WriteLine("scene " + Application.loadedLevel + " loaded: stage 5");
		Player.Press("Buy RailGun");
		Player.ClickTile(3, 1, true);
		Console.WriteLine("placed a RailGun on (3,1)");
		Player.ClickTile(3, 1, false);
		LevelController level = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelController>();
		int money = level.Money;
		Player.Press("Upgrade");
		Console.WriteLine("upgraded the RailGun to level 2 for $" + (money - level.Money));
		string hud = "";
		for (int frame = 0; frame < 15000 && GameObject.Find("GameWin") == null && GameObject.Find("GameLose") == null; frame++)
		{
			Host.Step(0.02f);
			string now = string.Join("  ", new[] { "Cash", "Lives", "Score", "Multiplier", "Wave" }.Select(n => GameObject.Find(n).GetComponent<Text>().text));
			if (now != hud)
				Console.WriteLine(Time.time.ToString("F1").PadLeft(6) + "s  " + (hud = now));
		}
		bool won = GameObject.Find("GameWin") != null;
		Console.WriteLine((won ? "win" : "lose") + " screen, final score " + GameObject.Find("FinalScoreUI").GetComponent<Text>().text);
		Player.Frames(2);
		Player.Press(won ? "Win Main Menu" : "Lose Main Menu");
		Console.WriteLine("scene " + Application.loadedLevel + " loaded: menu");
		Player.Frames(0.1f);
		ScoreRating rating = GameObject.Find("ScoreRating").GetComponent<ScoreRating>();
		Console.WriteLine("stage 5 stars: " + rating.Level_5_Stars.sprite.name + ", saved score " + GameObject.Find("Level_5").GetComponent<Text>().text);
		if (Host.Errors.Count > 0)
			Environment.Exit(1);
	}
}

// A player's input, fed to the engine between frames.
public static class Player
{
	public static void Frames(float seconds)
	{
		Host.Run(seconds);
	}

	// Clicks the active button of that name, and runs the frame.
	public static bool Press(string button)
	{
		GameObject found = GameObject.Find(button);
		bool clicked = found != null && found.GetComponent<Button>() != null && found.GetComponent<Button>().Click();
		Host.Step(0.02f);
		return clicked;
	}

	// Points at a tile for a frame, then clicks it. While a turret is being placed with "touch
	// above" on, the game lifts the pointer by 50 pixels, so the pointer goes that much lower.
	public static void ClickTile(int col, int row, bool placing)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(GameObject.Find("(" + col + "," + row + ")").transform.position);
		if (placing && ScoreController.ScoreControl.TouchStatus)
			point.y -= 50;
		Input.mousePosition = point;
		Host.Step(0.02f);
		Input.PressMouseButton(0);
		Host.Step(0.02f);
	}
}
