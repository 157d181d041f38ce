/*
 * Tests the splash and menu scenes and the save file. Most tests start a scene, press buttons by
 * name through Player or click a Button directly, then check panel visibility through each panel
 * Animator's isHidden flag, the loaded scene and ScoreController's values. One test runs
 * Program.Main end to end on a fresh save folder and reads its console log. The save-file tests
 * write, corrupt and reload the file to show what LoadScore keeps.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// A panel's visibility is read from the isHidden bool on its Animator, found by object name.
	/// </summary>
	static Animator Panel(string name) { return Play.Find<Animator>(name); }

	[Fact]
	public void SplashCountsDownFadesAndLoadsTheMenu()
	{
		// Scene 0 holds until about 3 of time, fades in after that and has loaded scene 1 by 4.4.
		// At 2.9 alpha is still 0, and at 3.4 it lies between 0.2 and 1.
		Play.Start(0);
		Fading fade = Play.Find<Fading>("Splash");
		Host.Run(2.9f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0f, fade.alpha);
		Host.Run(0.5f);
		Assert.True(fade.alpha > 0.2f && fade.alpha < 1f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Run(1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Menu"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PanelsOpenAndClose()
	{
		Play.Start(1);
		Assert.False(Panel("MainMenu").GetBool("isHidden"));
		// SettingsButton toggles the settings panel, so a second press hides it again.
		Player.Press("SettingsButton");
		Assert.False(Panel("contentPanel").GetBool("isHidden"));
		Player.Press("SettingsButton");
		Assert.True(Panel("contentPanel").GetBool("isHidden"));
		// Each difficulty list takes the main menu's place, and its Back button swaps them back.
		Player.Press("Hard");
		Assert.False(Panel("HardLevels").GetBool("isHidden"));
		Assert.True(Panel("MainMenu").GetBool("isHidden"));
		Player.Press("Back 3");
		Assert.True(Panel("HardLevels").GetBool("isHidden"));
		Assert.False(Panel("MainMenu").GetBool("isHidden"));
		Player.Press("Show Credits");
		Assert.False(Panel("Credits").GetBool("isHidden"));
		Player.Press("Close Credits");
		Assert.True(Panel("Credits").GetBool("isHidden"));
		Player.Press("Show Achievements");
		Assert.False(Panel("Achievements").GetBool("isHidden"));
		Player.Press("Close Achievements");
		Assert.True(Panel("Achievements").GetBool("isHidden"));
		Assert.False(Panel("MainMenu").GetBool("isHidden"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PickingAStageShowsItAndClosingReopensItsList()
	{
		Play.Start(1);
		Player.Press("Medium");
		// Stage 12 of the medium list is titled Lithium [Li] with texture Stage12, and its confirm
		// panel takes the list's place until Close Confirm.
		Player.Press("Stage 12");
		Assert.Equal("Lithium [Li]", Play.Text("StageTitle"));
		Assert.Equal("Stage12", Play.Find<RawImage>("StageGraphic").texture.name);
		Assert.False(Panel("LevelConfirm").GetBool("isHidden"));
		Assert.True(Panel("MediumLevels").GetBool("isHidden"));
		Player.Press("Close Confirm");
		Assert.True(Panel("LevelConfirm").GetBool("isHidden"));
		Assert.False(Panel("MediumLevels").GetBool("isHidden"));
	}

	/// <summary>
	/// Stage 3 goes to tutorial scene 42 without a loading image, and stage 5 goes to scene 7 with
	/// one; the load happens on the next step, and the level records the stage picked.
	/// </summary>
	[Theory]
	[InlineData(3, 42, false)]
	[InlineData(5, 7, true)]
	public void PlayLoadsTheTutorialOrTheStageScene(int stage, int scene, bool loadingImage)
	{
		Play.Start(1);
		// DisplayStageConfirm is called directly, so the stage is picked without going through the
		// menu buttons.
		Play.Find<UIManagerScript>("Menu").DisplayStageConfirm(stage);
		GameObject.Find("Play").GetComponent<Button>().Click();
		Assert.Equal(loadingImage, GameObject.Find("LoadingImage") != null);
		Host.Step(0.02f);
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(stage, Play.Level.CurrentLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SoundTouchLinkAndQuit()
	{
		Play.Start(1);
		// Volume is set to 0.6 on both the listener and the saved settings, so turning sound back
		// on must restore 0.6.
		AudioListener.volume = 0.6f;
		ScoreController.ScoreControl.Volume = 0.6f;
		Player.Press("SoundButton");
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(ScoreController.ScoreControl.SoundStatus);
		Player.Press("SoundButtonOff");
		Assert.Equal(0.6f, AudioListener.volume);
		bool touch = ScoreController.ScoreControl.TouchStatus;
		// Works from either stored touch setting: the press flips it, and the object for the
		// opposite option is then present.
		Player.Press(touch ? "TouchAbove" : "TouchNormal");
		Assert.Equal(!touch, ScoreController.ScoreControl.TouchStatus);
		Assert.NotNull(GameObject.Find(touch ? "TouchNormal" : "TouchAbove"));
		// Both effects are checked through host-side records: one opened URL and a quit request.
		Player.Press("Facebook");
		Assert.Single(Application.OpenedURLs);
		Player.Press("Quit");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void TheRunPlaysStageFiveToItsEndAndTheMenuShowsItsStars()
	{
		// A new folder under the temp directory, named by a fresh Guid, gives the run a save with
		// no earlier progress.
		string save = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "hex-defence-tests", Guid.NewGuid().ToString("N"));
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured for the log checks and restored in finally even if Main
		// throws.
		Console.SetOut(output);
		try
		{
			Program.Main(new[] { save });
		}
		finally
		{
			Console.SetOut(console);
		}
		string text = output.ToString();
		// The log must show the stage loaded, a RailGun placed and upgraded, a scoring line, the
		// win screen and the stars earned.
		Assert.Contains("scene 7 loaded: stage 5", text);
		Assert.Contains("placed a RailGun on (3,1)", text);
		Assert.Contains("upgraded the RailGun to level 2 for $150", text);
		Assert.Contains("SCORE: 10  X2", text);
		Assert.Contains("win screen, final score", text);
		Assert.Contains("stage 5 stars: PerfectStage", text);
		// Back in the menu: the easy list is open, with the saved stars and score.
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(AudioListener.pause);
		Assert.False(Play.Find<Animator>("EasyLevels").GetBool("isHidden"));
		Assert.Equal("CompleteStageSprite", Play.Find<ScoreRating>("ScoreRating").CompleteStage.sprite.name);
		Assert.Equal(ScoreController.ScoreControl.Level_5.ToString(), Play.Text("Level_5"));
		Assert.NotEqual("0", Play.Text("Level_5"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void TheSaveFileCarriesProgressToTheNextRun()
	{
		Play.Start(7);
		Play.Level.RailgunAchievement = true;
		// RailgunAchievement is set on the level before SaveScore, and the reload below expects it
		// stored along with stage 5's 1200 points and 12 lives.
		ScoreController.ScoreControl.SaveScore(5, 1200, 12);
		string save = Play.Save;
		// Scenes.Start on the same save path begins a new run, and scene 1's menu shows what it
		// read back.
		Scenes.Start(save);
		Host.LoadScene(1);
		Host.Step(0.02f);
		Assert.Equal("1200", Play.Text("Level_5"));
		Assert.Equal(12, ScoreController.ScoreControl.Level_5_Lives);
		Assert.True(ScoreController.ScoreControl.AchievementRailgun);
		Assert.True(ScoreController.ScoreControl.CompleteStage);
		Assert.False(ScoreController.ScoreControl.AchievementLaser);
		ScoreRating rating = Play.Find<ScoreRating>("ScoreRating");
		Assert.Equal("CompletedStage", rating.Level_5_Stars.sprite.name);
		Assert.Equal("CompleteStageSprite", rating.CompleteStage.sprite.name);
	}

	[Fact]
	public void TheSaveThatClearsTheLastEasyStageEarnsCompleteEasy()
	{
		Play.Start(7);
		// Saving all 11 easy stages makes CheckEasyComplete true, and the reload shows
		// CompleteEasy stored in the file.
		for (int stage = 1; stage <= 11; stage++)
			ScoreController.ScoreControl.SaveScore(stage, 100, 1);
		Assert.True(ScoreController.ScoreControl.CheckEasyComplete());
		ScoreController.ScoreControl.LoadScore();
		Assert.True(ScoreController.ScoreControl.CompleteEasy);
	}

	// A file of another type, or one cut short as by a kill during a write, is read as nothing,
	// and the next save writes the file anew.
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AnUnreadableSaveFileChangesNothingAndTheNextSaveRewritesIt(bool cutShort)
	{
		Play.Start(7);
		ScoreController.ScoreControl.SaveScore(5, 1200, 12);
		string file = Play.SaveFile;
		// The file is either cut to its first 100 bytes or replaced by a serialized List<int>,
		// which is not the save's type.
		if (cutShort)
			File.WriteAllBytes(file, File.ReadAllBytes(file).Take(100).ToArray());
		else
			using (FileStream stream = File.Create(file))
				new BinaryFormatter().Serialize(stream, new System.Collections.Generic.List<int> { 1 });
		// Level_5 = 7 marks the value in memory: after LoadScore meets the bad file, it must still
		// be 7.
		ScoreController.ScoreControl.Level_5 = 7;
		ScoreController.ScoreControl.LoadScore();
		Assert.Equal(7, ScoreController.ScoreControl.Level_5);
		// The next save finishes, as Saving is false, and rewrites the whole file. Zeroing Level_6
		// and reloading brings back 900, and Level_5 comes back as the 7 held in memory.
		ScoreController.ScoreControl.SaveScore(6, 900, 10);
		Assert.False(ScoreController.ScoreControl.Saving);
		ScoreController.ScoreControl.Level_6 = 0;
		ScoreController.ScoreControl.LoadScore();
		Assert.Equal(900, ScoreController.ScoreControl.Level_6);
		Assert.Equal(7, ScoreController.ScoreControl.Level_5);
	}

	/// <summary>
	/// An 800×600 screen keeps full width with bars above and below, y = (1 − 0.75) / 2 = 0.125. A
	/// 1000×400 screen keeps full height with bars at the sides, x = (1 − 0.7111) / 2 ≈ 0.1444. The
	/// third argument compares to 3 decimal places.
	/// </summary>
	[Theory]
	[InlineData(800, 600, 1f, 0.75f, 0f, 0.125f)]
	[InlineData(1000, 400, 0.7111f, 1f, 0.1444f, 0f)]
	public void TheCameraIsLetterboxedOrPillarboxed(int width, int height, float w, float h, float x, float y)
	{
		Screen.width = width;
		Screen.height = height;
		try
		{
			Play.Start(7);
			Rect rect = Camera.main.rect;
			Assert.Equal(w, rect.width, 3);
			Assert.Equal(h, rect.height, 3);
			Assert.Equal(x, rect.x, 3);
			Assert.Equal(y, rect.y, 3);
		}
		finally
		{
			// Screen is static, so the 800×600 size is put back for the tests that follow.
			Screen.width = 800;
			Screen.height = 600;
		}
	}
}
