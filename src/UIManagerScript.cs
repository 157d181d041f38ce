/*
 * Drives a menu scene's panels by setting the "isHidden" bool on a group of Animators, so every
 * show or hide is an animation-state change. Start reads a ScoreController found by tag to restore
 * the sound and touch buttons and refresh ratings. It then either reopens a level list after a
 * stage or shows the main menu. Picking a stage goes through DisplayStageConfirm, which records
 * StageSave and DifficultySave. LoadStage then uses StageSave to choose the load call, and
 * CloseDisplayConfirm uses DifficultySave to reopen the matching list. The sound and touch toggles
 * write through to the ScoreController and swap which of two buttons is visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIManagerScript : MonoBehaviour 
{
	/// <summary>
	/// Slid down by its own height in Start and toggled by ToggleMenu; its "isHidden" bool is
	/// always flipped together with gearImage's.
	/// </summary>
	public Animator contentPanel;  
	public Animator gearImage;
	/// <summary>
	/// Each of these Animators is shown or hidden only through its "isHidden" bool. EasyLevels,
	/// MediumLevels and HardLevels match difficulty codes 1, 2 and 3 in every method below that
	/// takes or stores such a code.
	/// </summary>
	public Animator MainMenu;
	public Animator EasyLevels;
	public Animator MediumLevels;
	public Animator HardLevels;
	public Animator LevelConfirm;
	public Animator Credits;
	public Animator Achievements;
	
	/// <summary>
	/// SettingsButton's sprite switches between NormalImage and SelectedImage in ToggleMenu,
	/// following whether the settings panel is being opened or closed.
	/// </summary>
	public Button SettingsButton;
	/// <summary>
	/// Start and SoundToggle activate one of SoundButton and SoundButtonOff and deactivate the
	/// other: SoundButton when ScoreController.SoundStatus is true. TouchAbove and TouchNormal are
	/// paired the same way with TouchStatus.
	/// </summary>
	public Button SoundButton;
	public Button SoundButtonOff;
	public Button TouchAbove;
	public Button TouchNormal;
	
	public Sprite NormalImage;
	public Sprite SelectedImage;
	public Sprite SoundOnNormal;
	public Sprite SoundOnHover;
	public Sprite SoundOffNormal;
	public Sprite SoundOffHover;
	
	/// <summary>
	/// Object tagged "ScoreController", looked up once in Start; SoundToggle and TouchToggle reuse
	/// it, so they rely on Start having run first.
	/// </summary>
	private GameObject SoundStore;
	
	/// <summary>
	/// Indexed directly by SoundPlay; the calls in this class use indices 0, 1 and 2, so the array
	/// needs at least three clips.
	/// </summary>
	public AudioClip[] SoundList;
	
	/// <summary>
	/// Difficulty code of the last stage passed to DisplayStageConfirm, using the same codes as the
	/// level lists; CloseDisplayConfirm reads it to reopen the matching list.
	/// </summary>
	private int DifficultySave;
	/// <summary>
	/// Stage number set in DisplayStageConfirm and consumed by LoadStage. Both fields are reset to
	/// 1 in Start, so LoadStage before any confirmation loads stage 1.
	/// </summary>
	private int StageSave;
	
	public GameObject StageGraphic;
	public GameObject LoadLevel;
	public GameObject StageTitle;
	public GameObject ScoreRating;
	
	/// <summary>
	/// Preview textures for stages 1 to 37; DisplayStageConfirm assigns StageN for stage number N.
	/// </summary>
	public Texture Stage1;
	public Texture Stage2;
	public Texture Stage3;
	public Texture Stage4;
	public Texture Stage5;
	public Texture Stage6;
	public Texture Stage7;
	public Texture Stage8;
	public Texture Stage9;
	public Texture Stage10;
	public Texture Stage11;
	public Texture Stage12;
	public Texture Stage13;
	public Texture Stage14;
	public Texture Stage15;
	public Texture Stage16;
	public Texture Stage17;
	public Texture Stage18;
	public Texture Stage19;
	public Texture Stage20;
	public Texture Stage21;
	public Texture Stage22;
	public Texture Stage23;
	public Texture Stage24;
	public Texture Stage25;
	public Texture Stage26;
	public Texture Stage27;
	public Texture Stage28;
	public Texture Stage29;
	public Texture Stage30;
	public Texture Stage31;
	public Texture Stage32;
	public Texture Stage33;
	public Texture Stage34;
	public Texture Stage35;
	public Texture Stage36;
	public Texture Stage37;
	
	private void Start () 
	{
		// Moves the settings panel down by its own rect height from its laid-out position, e.g. a
		// panel 300 units tall anchored at y 0 ends at y -300.
		RectTransform rt = contentPanel.gameObject.transform as RectTransform;
		Vector2 pos = rt.anchoredPosition;
		pos.y -= rt.rect.height;
		rt.anchoredPosition = pos;
		
		//Sound Setting
		SoundStore = GameObject.FindGameObjectWithTag("ScoreController");
		if(SoundStore.GetComponent<ScoreController>().SoundStatus)
		{
			SoundButton.gameObject.SetActive(true);
			SoundButtonOff.gameObject.SetActive(false);
		}
		else
		{
			SoundButtonOff.gameObject.SetActive(true);
			SoundButton.gameObject.SetActive(false);
		}
		
		//Touch Setting
		if(SoundStore.GetComponent<ScoreController>().TouchStatus)
		{
			TouchAbove.gameObject.SetActive(true);
			TouchNormal.gameObject.SetActive(false);
		}
		else
		{
			TouchNormal.gameObject.SetActive(true);
			TouchAbove.gameObject.SetActive(false);
		}
		
		// Defaults give CloseDisplayConfirm and LoadStage an easy-list stage to work with before
		// any stage is confirmed.
		DifficultySave = 1;
		StageSave = 1;
		// The saved ratings are shown on every opening, before any list appears.
		//Set Scores
		this.ScoreRating.GetComponent<ScoreRating>().SetRating();
		// Coming back from a stage reopens the list named by StageCode (1 easy, 2 medium, 3 hard)
		// instead of the main menu. StageCode is read before ResetMenu runs.
		if (SoundStore.GetComponent<ScoreController>().Returning)
		{
			DisplayLevelSelect (SoundStore.GetComponent<ScoreController>().StageCode);
			SoundStore.GetComponent<ScoreController>().ResetMenu();
		}
		else
		{
			// On a normal opening only the main menu is revealed; the level lists keep whatever
			// isHidden state their Animators start with.
			MainMenu.SetBool("isHidden", false);		
		}
	}

	/// <summary>
	/// Flips the settings panel and gear animation together, using the panel's current isHidden
	/// value. If it was hidden, the panel opens and the settings button shows SelectedImage.
	/// Otherwise it closes and shows NormalImage. Clip 2 plays in both cases.
	/// </summary>
	public void ToggleMenu() 
	{
		// A disabled Animator does not update, so its transitions would not run; it is enabled
		// before the bool is read and written, and the same step comes before each reveal below.
		contentPanel.enabled = true;
		bool isHidden = contentPanel.GetBool("isHidden");
		
		if(isHidden)
		{
			SettingsButton.image.sprite = SelectedImage;
			SoundPlay(2);
		}
		else
		{
			SettingsButton.image.sprite = NormalImage;
			SoundPlay(2);
		}
		
		// Both Animators receive the same negated value, which keeps the gear and the panel in
		// step.
		contentPanel.SetBool("isHidden", !isHidden);	
		gearImage.enabled = true;
		gearImage.SetBool("isHidden", !isHidden);	
	}
	
	/// <summary>
	/// Hides the main menu and reveals the list for difficulty code 1, 2 or 3; any other value
	/// hides the main menu and reveals nothing.
	/// </summary>
	public void DisplayLevelSelect(int Stage)
	{
		MainMenu.SetBool("isHidden", true);
		if(Stage == 1)
		{
			EasyLevels.enabled = true;
			EasyLevels.SetBool("isHidden", false);
		}
		else if(Stage == 2)
		{
			MediumLevels.enabled = true;
			MediumLevels.SetBool("isHidden", false);
		}
		else if(Stage == 3)
		{
			HardLevels.enabled = true;
			HardLevels.SetBool("isHidden", false);
		}
	}
	
	/// <summary>
	/// Opens the confirmation panel for stage N and fills in its preview texture and title. Stages
	/// 1 to 11 set DifficultySave to 1 and hide the easy list, 12 to 23 set 2 and hide the medium
	/// list, and 24 to 37 set 3 and hide the hard list. For example, stage 14 shows Stage14 and
	/// "Sodium [Na]", sets difficulty 2 and hides MediumLevels. A number outside 1 to 37 still
	/// opens the panel and stores StageSave, but keeps the previous texture, title and difficulty.
	/// </summary>
	public void DisplayStageConfirm(int Stage)
	{
		LevelConfirm.enabled = true;
		LevelConfirm.SetBool("isHidden", false);
		// Stored before the branches, so LoadStage later sees whatever number was passed, even one
		// that no branch matches.
		StageSave = Stage;
		if(Stage == 1)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage1;
			StageTitle.GetComponent<Text>().text = "Helium [He]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 2)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage2;
			StageTitle.GetComponent<Text>().text = "Fluorine [F]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 3)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage3;
			StageTitle.GetComponent<Text>().text = "Neon [Ne]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 4)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage4;
			StageTitle.GetComponent<Text>().text = "Chlorine [Cl]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 5)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage5;
			StageTitle.GetComponent<Text>().text = "Argon [Ar]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 6)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage6;
			StageTitle.GetComponent<Text>().text = "Bromine [Br]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 7)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage7;
			StageTitle.GetComponent<Text>().text = "Krypton [Kr]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 8)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage8;
			StageTitle.GetComponent<Text>().text = "Iodine [I]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 9)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage9;
			StageTitle.GetComponent<Text>().text = "Xenon [Xe]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 10)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage10;
			StageTitle.GetComponent<Text>().text = "Astatine [At]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 11)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage11;
			StageTitle.GetComponent<Text>().text = "Radon [Rn]";
			DifficultySave = 1;
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 12)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage12;
			StageTitle.GetComponent<Text>().text = "Lithium [Li]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 13)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage13;
			StageTitle.GetComponent<Text>().text = "Beryllium [Be]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 14)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage14;
			StageTitle.GetComponent<Text>().text = "Sodium [Na]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 15)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage15;
			StageTitle.GetComponent<Text>().text = "Magnesium [Mg]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 16)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage16;
			StageTitle.GetComponent<Text>().text = "Potassium [K]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 17)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage17;
			StageTitle.GetComponent<Text>().text = "Calcium [Ca]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 18)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage18;
			StageTitle.GetComponent<Text>().text = "Rubidium [Rb]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 19)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage19;
			StageTitle.GetComponent<Text>().text = "Strontium [Sr]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 20)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage20;
			StageTitle.GetComponent<Text>().text = "Caesium [Cs]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 21)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage21;
			StageTitle.GetComponent<Text>().text = "Barium [Ba]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 22)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage22;
			StageTitle.GetComponent<Text>().text = "Francium [Fr]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 23)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage23;
			StageTitle.GetComponent<Text>().text = "Radium [Ra]";
			DifficultySave = 2;
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 24)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage24;
			StageTitle.GetComponent<Text>().text = "Hydrogen [H]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 25)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage25;
			StageTitle.GetComponent<Text>().text = "Boron [B]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 26)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage26;
			StageTitle.GetComponent<Text>().text = "Carbon [C]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 27)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage27;
			StageTitle.GetComponent<Text>().text = "Nitrogen [N]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 28)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage28;
			StageTitle.GetComponent<Text>().text = "Oxygen [O]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 29)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage29;
			StageTitle.GetComponent<Text>().text = "Silicon [Si]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 30)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage30;
			StageTitle.GetComponent<Text>().text = "Phosphorus [P]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 31)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage31;
			StageTitle.GetComponent<Text>().text = "Sulfur [S]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 32)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage32;
			StageTitle.GetComponent<Text>().text = "Germanium [Ge]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 33)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage33;
			StageTitle.GetComponent<Text>().text = "Arsenic [As]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 34)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage34;
			StageTitle.GetComponent<Text>().text = "Selenium [Se]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 35)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage35;
			StageTitle.GetComponent<Text>().text = "Antimony [Sb]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 36)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage36;
			StageTitle.GetComponent<Text>().text = "Tellurium [Te]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
		else if(Stage == 37)
		{
			StageGraphic.GetComponent<RawImage>().texture = Stage37;
			StageTitle.GetComponent<Text>().text = "Polonium [Po]";
			DifficultySave = 3;
			HardLevels.SetBool("isHidden", true);
		}
	}
	
	/// <summary>
	/// Starts the stage recorded in StageSave. Stages 1 to 4 call LoadTutorial with 40 to 43, and
	/// stages 5 to 37 call LoadScene. Any other StageSave does nothing. Each branch fetches the
	/// LoadOnClick component from LoadLevel anew.
	/// </summary>
	public void LoadStage()
	{
		if(StageSave == 1)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadTutorial(40);
		}
		else if(StageSave == 2)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadTutorial(41);
		}
		else if(StageSave == 3)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadTutorial(42);
		}
		else if(StageSave == 4)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadTutorial(43);
		}
		else if(StageSave == 5)
		{
			// From here on the LoadScene argument is always the stage number plus two, e.g. stage
			// 5 gives 7 and stage 37 gives 39.
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(7);
		}
		else if(StageSave == 6)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(8);
		}
		else if(StageSave == 7)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(9);
		}
		else if(StageSave == 8)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(10);
		}
		else if(StageSave == 9)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(11);
		}
		else if(StageSave == 10)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(12);
		}
		else if(StageSave == 11)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(13);
		}
		else if(StageSave == 12)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(14);
		}
		else if(StageSave == 13)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(15);
		}
		else if(StageSave == 14)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(16);
		}
		else if(StageSave == 15)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(17);
		}
		else if(StageSave == 16)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(18);
		}
		else if(StageSave == 17)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(19);
		}
		else if(StageSave == 18)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(20);
		}
		else if(StageSave == 19)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(21);
		}
		else if(StageSave == 20)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(22);
		}
		else if(StageSave == 21)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(23);
		}
		else if(StageSave == 22)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(24);
		}
		else if(StageSave == 23)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(25);
		}
		else if(StageSave == 24)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(26);
		}
		else if(StageSave == 25)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(27);
		}
		else if(StageSave == 26)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(28);
		}
		else if(StageSave == 27)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(29);
		}
		else if(StageSave == 28)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(30);
		}
		else if(StageSave == 29)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(31);
		}
		else if(StageSave == 30)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(32);
		}
		else if(StageSave == 31)
		{
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(33);
		}
		else if(StageSave == 32)
		{		
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(34);
		}
		else if(StageSave == 33)
		{		
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(35);
		}
		else if(StageSave == 34)
		{		
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(36);
		}
		else if(StageSave == 35)
		{		
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(37);
		}
		else if(StageSave == 36)
		{		
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(38);
		}
		else if(StageSave == 37)
		{		
			LoadLevel.GetComponent<LoadOnClick>().LoadScene(39);
		}
	}
	
	/// <summary>
	/// Returns from the confirmation panel to the list the stage was picked from, chosen by
	/// DifficultySave; the list is revealed first, then the panel is hidden.
	/// </summary>
	public void CloseDisplayConfirm()
	{
		if(DifficultySave == 1)
		{
			EasyLevels.enabled = true;
			EasyLevels.SetBool("isHidden", false);
		}
		else if(DifficultySave == 2)
		{
			MediumLevels.enabled = true;
			MediumLevels.SetBool("isHidden", false);
		}
		else if(DifficultySave == 3)
		{
			HardLevels.enabled = true;
			HardLevels.SetBool("isHidden", false);
		}
		
		LevelConfirm.SetBool("isHidden", true);
	}
	
	/// <summary>
	/// Toggles the credits panel from its own isHidden value. Opening hides the main menu, all
	/// three level lists and achievements. Closing reveals only the main menu, not any list that
	/// was open before.
	/// </summary>
	public void DisplayCredits()
	{
		if (Credits.GetBool("isHidden"))
		{
			Credits.enabled = true;
			Credits.SetBool("isHidden", false);
			MainMenu.SetBool("isHidden", true);			
			EasyLevels.SetBool("isHidden", true);	
			MediumLevels.SetBool("isHidden", true);	
			HardLevels.SetBool("isHidden", true);	
			Achievements.SetBool("isHidden", true);
		}
		else
		{
			Credits.SetBool("isHidden", true);
			MainMenu.SetBool("isHidden", false);			
		}
	}
	
	/// <summary>
	/// Same toggle as DisplayCredits but for achievements; opening hides credits instead and plays
	/// clip 0, and closing plays clip 1.
	/// </summary>
	public void DisplayAchievements()
	{
		if (Achievements.GetBool("isHidden"))
		{
			Achievements.enabled = true;
			Achievements.SetBool("isHidden", false);
			MainMenu.SetBool("isHidden", true);			
			EasyLevels.SetBool("isHidden", true);	
			MediumLevels.SetBool("isHidden", true);	
			HardLevels.SetBool("isHidden", true);	
			Credits.SetBool("isHidden", true);
			SoundPlay(0);
		}
		else
		{
			Achievements.SetBool("isHidden", true);
			MainMenu.SetBool("isHidden", false);
			SoundPlay(1);
		}
	}
	
	/// <summary>
	/// Returns from a level list to the main menu; Stage is the difficulty code of the list to
	/// hide, and any other value only reveals the main menu.
	/// </summary>
	public void CloseLevelSelect(int Stage)
	{
		MainMenu.SetBool("isHidden", false);
		
		if(Stage == 1)
		{
			EasyLevels.SetBool("isHidden", true);
		}
		else if(Stage == 2)
		{
			MediumLevels.SetBool("isHidden", true);
		}
		else if(Stage == 3)
		{
			HardLevels.SetBool("isHidden", true);
		}
	}

	/// <summary>
	/// Opens a fixed external page through Application.OpenURL, which hands it to the platform's
	/// default handler.
	/// </summary>
	public void VisitFacebook()
	{
		Application.OpenURL ("https://www.facebook.com/ExampleGamePage");
	}
	
	/// <summary>
	/// Flips the stored sound flag through AdjustSound and swaps the visible button. Muting sets
	/// the global AudioListener.volume to 0. Unmuting restores it to ScoreController.Volume rather
	/// than 1, so the stored level survives a mute.
	/// </summary>
	public void SoundToggle()
	{
		if(SoundStore.GetComponent<ScoreController>().SoundStatus)
		{
			SoundStore.GetComponent<ScoreController>().AdjustSound(false);
			SoundButtonOff.gameObject.SetActive(true);
			SoundButton.gameObject.SetActive(false);
			AudioListener.volume = 0;
		}
		else
		{
			SoundStore.GetComponent<ScoreController>().AdjustSound(true);
			SoundButtonOff.gameObject.SetActive(false);
			SoundButton.gameObject.SetActive(true);
			AudioListener.volume = SoundStore.GetComponent<ScoreController>().Volume;
		}
	}
	
	/// <summary>
	/// Flips the stored touch flag through AdjustTouch and swaps TouchAbove and TouchNormal with
	/// the same mapping Start uses.
	/// </summary>
	public void TouchToggle()
	{
		if(SoundStore.GetComponent<ScoreController>().TouchStatus)
		{
			SoundStore.GetComponent<ScoreController>().AdjustTouch(false);
			TouchNormal.gameObject.SetActive(true);
			TouchAbove.gameObject.SetActive(false);
		}
		else
		{
			SoundStore.GetComponent<ScoreController>().AdjustTouch(true);
			TouchNormal.gameObject.SetActive(false);
			TouchAbove.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// PlayOneShot on the component's AudioSource lets clips overlap instead of cutting each other
	/// off; an index outside SoundList throws IndexOutOfRangeException.
	/// </summary>
	public void SoundPlay(int soundIN)
	{
		// Plays the sound at the given index of the list
		audio.PlayOneShot(SoundList[soundIN]);
	}

	/// <summary>
	/// Application.Quit is ignored when running inside the Unity editor, so it only takes effect in
	/// a built player.
	/// </summary>
	public void QuitGame()
	{
		Application.Quit ();
	}
}
