/*
 * Drives pausing and the end-of-level screens. PauseActivate and PauseDeactivate mirror each
 * other: they swap the pause panel against the game menu, freeze or restore Time.timeScale, pause
 * or resume all audio through AudioListener.pause and set LevelController.PauseStatus.
 * GameComplete shows the win or lose panel, has the level controller compute its achievement
 * flags, hands them to the object tagged "Achievements" and starts AudioPlay for the result sound.
 * RestartLevel and ReturnMain undo the freeze and load a scene; Start must have run first because
 * it finds Level and ScoreHolder by tag.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PauseNavigation : MonoBehaviour {

	public GameObject GUIMenu;
	public GameObject pausePanel;
	public GameObject LevelControl;
	public GameObject GameWin;
	public GameObject GameLose;
	public GameObject LoadingImage;
	public Text FinalScoreUI;
	public AudioClip[] SoundList;
	LevelController Level;
	GameObject Ach;
	AudioSource[] allAudioSources;
	GameObject ScoreHolder;

	// Use this for initialization
	void Start (){
		// Runs before Level is looked up, which works because PauseDeactivate uses the
		// Inspector-assigned LevelControl rather than Level; each scene therefore starts unpaused.
		PauseDeactivate ();
		Level = GameObject.FindGameObjectWithTag ("GameController").GetComponent<LevelController>();

		AudioListener.pause = false;
		ScoreHolder = GameObject.FindGameObjectWithTag("ScoreController");
	}
	

	public void PauseActivate(){
		AudioListener.pause = true;
		pausePanel.SetActive (true);
		GUIMenu.SetActive (false);
		Time.timeScale = 0f;
		LevelControl.GetComponent<LevelController> ().PauseStatus = true;
	}

	public void GameComplete(bool GameStatus, int Score, bool NewHighScore){
		GUIMenu.SetActive (false);
		LevelControl.GetComponent<LevelController> ().PauseStatus = true;
		if (GameStatus == true) {
						GameWin.SetActive (true);
						GameWin.GetComponent<Animator> ().Play ("GameOverWin");
						FinalScoreUI.text = Score + string.Empty;
						// LevelController must compute its First flags before they are passed on;
						// swapping these two calls shows stale values.
						Level.SetAchievements();
						Ach = GameObject.FindGameObjectWithTag ("Achievements");
						Ach.GetComponent<Achievements> ().SetAchievements (Level.FirstCompleteStage, Level.FirstCompleteStagePerfect, Level.FirstCompleteEasy, Level.FirstCompleteEasyPerfect, Level.FirstCompleteMedium,
						                                                    Level.FirstCompleteMediumPerfect, Level.FirstCompleteHard, Level.FirstCompleteHardPerfect, Level.FirstAchievementRailgun, Level.FirstAchievementLaser,
						                                                    Level.FirstAchievementAntiMatter, Level.FirstAchievementElectro, Level.FirstAchievementKelvin, Level.FirstAchievementQuantum, Level.FirstAchievementAllSuper);
						Ach.GetComponent<Animator> ().Play ("IdleAchievement");
						// SoundList index 0 is the win clip and index 1 the lose clip, so the
						// array needs at least two entries.
						StartCoroutine (AudioPlay (0));
		

				} else {
						GameLose.SetActive (true);
						GameLose.GetComponent<Animator> ().Play ("GameOverLoss");

						Level.SetAchievements();
						Ach = GameObject.FindGameObjectWithTag ("Achievements");
						Ach.GetComponent<Achievements> ().SetAchievements (Level.FirstCompleteStage, Level.FirstCompleteStagePerfect, Level.FirstCompleteEasy, Level.FirstCompleteEasyPerfect, Level.FirstCompleteMedium,
				                                                    Level.FirstCompleteMediumPerfect, Level.FirstCompleteHard, Level.FirstCompleteHardPerfect, Level.FirstAchievementRailgun, Level.FirstAchievementLaser,
				                                                    Level.FirstAchievementAntiMatter, Level.FirstAchievementElectro, Level.FirstAchievementKelvin, Level.FirstAchievementQuantum, Level.FirstAchievementAllSuper);
						Ach.GetComponent<Animator> ().Play ("IdleAchievement");
						StartCoroutine (AudioPlay (1));
				}
	}

	public void PauseDeactivate(){
		AudioListener.pause = false;
		pausePanel.SetActive (false);
		GUIMenu.SetActive (true);
		Time.timeScale = 1f;
		LevelControl.GetComponent<LevelController> ().PauseStatus = false;
	}

	public void RestartLevel(){
		if (GameLose.activeSelf) {
			GameLose.SetActive(false);		
		}
		// Time.timeScale is global and survives a scene load, so without this reset the reloaded
		// level would stay frozen if the pause menu had set it to 0; AudioListener.pause is
		// cleared again by Start after the load.
		Time.timeScale = 1f;
		LoadingImage.SetActive (true);
		Application.LoadLevel (Application.loadedLevel);

	}
	
	public void ReturnMain(int StageIN){
		GameWin.SetActive (false);
		GameLose.SetActive (false);
		Time.timeScale = 1f;
		AudioListener.pause = false;
		LoadingImage.SetActive (true);
		ScoreHolder.GetComponent<ScoreController>().ReturnMenu(StageIN);
		Application.LoadLevel (1);
	}

	private IEnumerator AudioPlay(int GameStatus) {
		// Silences all other audio; the clip below still plays because its source ignores the
		// listener pause.
		AudioListener.pause = true;
		float Start;

		// Wait for 1.5 seconds:
		Start = Time.realtimeSinceStartup;
		// Counts real time rather than scaled time, so the 1.5 second delay still elapses when
		// Time.timeScale is 0.
		while( Time.realtimeSinceStartup < Start + 1.5f )
		{
			// Yield here
			yield return null;
		}
		

		// audio is this object's AudioSource, so this GameObject needs one for the result sound to
		// play.
		audio.ignoreListenerPause = true;
		audio.PlayOneShot(SoundList[GameStatus]);
	}
}
