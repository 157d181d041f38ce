/*
 * Fills in the score screen from the values held in ScoreControl, reached through the static
 * import of ScoreController. SetRating does all the work. It first gives each of the fifteen
 * achievement images either its unlocked or its disabled sprite, according to a bool in
 * ScoreControl. It then compares each level's lives in ScoreControl with the full count stored in
 * the matching Level_N field to pick one of three star sprites for that level's image. Start does
 * nothing, so the images keep their editor sprites until SetRating runs, and each call reflects
 * ScoreControl only as it stands at that moment.
 */
using UnityEngine;
using UnityEngine.UI;
using static ScoreController;

public class ScoreRating : MonoBehaviour {
	//This script handles the 'Score' screen that gets shown to a player upon completing a level. By comparing the lives each level has in ScoreControl with its full count, the screen knows which stars to activate.
	public int Level_1;
	/// <summary>
	/// Level_1 through Level_37 hold each level's full life count, entered in the inspector.
	/// Matching it exactly in the corresponding ScoreControl lives field earns PerfectStage.
	/// </summary>
	public int Level_2;
	public int Level_3;
	public int Level_4;
	public int Level_5;
	public int Level_6;
	public int Level_7;
	public int Level_8;
	public int Level_9;
	public int Level_10;
	public int Level_11;
	public int Level_12;
	public int Level_13;
	public int Level_14;
	public int Level_15;
	public int Level_16;
	public int Level_17;
	public int Level_18;
	public int Level_19;
	public int Level_20;
	public int Level_21;
	public int Level_22;
	public int Level_23;
	public int Level_24;
	public int Level_25;
	public int Level_26;
	public int Level_27;
	public int Level_28;
	public int Level_29;
	public int Level_30;
	public int Level_31;
	public int Level_32;
	public int Level_33;
	public int Level_34;
	public int Level_35;
	public int Level_36;
	public int Level_37;
	/// <summary>
	/// Image that shows level 1's stars; SetRating writes its sprite. Every one of the 37 star
	/// images and 15 achievement images must be assigned. Otherwise SetRating throws a
	/// NullReferenceException when it reaches the empty one and skips everything after it.
	/// </summary>
	public Image Level_1_Stars;
	public Image Level_2_Stars;
	public Image Level_3_Stars;
	public Image Level_4_Stars;
	public Image Level_5_Stars;
	public Image Level_6_Stars;
	public Image Level_7_Stars;
	public Image Level_8_Stars;
	public Image Level_9_Stars;
	public Image Level_10_Stars;
	public Image Level_11_Stars;
	public Image Level_12_Stars;
	public Image Level_13_Stars;
	public Image Level_14_Stars;
	public Image Level_15_Stars;
	public Image Level_16_Stars;
	public Image Level_17_Stars;
	public Image Level_18_Stars;
	public Image Level_19_Stars;
	public Image Level_20_Stars;
	public Image Level_21_Stars;
	public Image Level_22_Stars;
	public Image Level_23_Stars;
	public Image Level_24_Stars;
	public Image Level_25_Stars;
	public Image Level_26_Stars;
	public Image Level_27_Stars;
	public Image Level_28_Stars;
	public Image Level_29_Stars;
	public Image Level_30_Stars;
	public Image Level_31_Stars;
	public Image Level_32_Stars;
	public Image Level_33_Stars;
	public Image Level_34_Stars;
	public Image Level_35_Stars;
	public Image Level_36_Stars;
	public Image Level_37_Stars;
	/// <summary>
	/// Achievement images, each paired by name with an unlocked sprite below and a Disabled sprite
	/// further down.
	/// </summary>
	public Image CompleteStage;
	public Image CompleteStagePerfect;
	public Image EasyComplete;
	public Image EasyCompletePerfect;
	public Image MediumComplete;
	public Image MediumCompletePerfect;
	public Image HardComplete;
	public Image HardCompletePerfect;
	public Image RailgunAchievement;
	public Image LaserAchievement;
	public Image AntiMatterAchievement;
	public Image ElectroAchievement;
	public Image KelvinAchievement;
	public Image QuantumAchievement;
	public Image AllSuperAchievement;
	/// <summary>
	/// The three star sprites shared by all 37 level images: PerfectStage for full lives,
	/// CompletedStage for fewer but not zero, Empty for zero.
	/// </summary>
	public Sprite PerfectStage;
	public Sprite CompletedStage;
	public Sprite Empty;
	/// <summary>
	/// Unlocked achievement sprites, used when the matching ScoreControl flag is true.
	/// </summary>
	public Sprite CompleteStageSprite;
	public Sprite CompleteStagePerfectSprite;
	public Sprite EasyCompleteSprite;
	public Sprite EasyCompletePerfectSprite;
	public Sprite MediumCompleteSprite;
	public Sprite MediumCompletePerfectSprite;
	public Sprite HardCompleteSprite;
	public Sprite HardCompletePerfectSprite;
	public Sprite RailgunAchievementSprite;
	public Sprite LaserAchievementSprite;
	public Sprite AntiMatterAchievementSprite;
	public Sprite ElectroAchievementSprite;
	public Sprite KelvinAchievementSprite;
	public Sprite QuantumAchievementSprite;
	public Sprite AllSuperAchievementSprite;
	/// <summary>
	/// Sprites used when the matching ScoreControl flag is false.
	/// </summary>
	public Sprite DisabledCompleteStageSprite;
	public Sprite DisabledCompleteStagePerfectSprite;
	public Sprite DisabledEasyCompleteSprite;
	public Sprite DisabledEasyCompletePerfectSprite;
	public Sprite DisabledMediumCompleteSprite;
	public Sprite DisabledMediumCompletePerfectSprite;
	public Sprite DisabledHardCompleteSprite;
	public Sprite DisabledHardCompletePerfectSprite;
	public Sprite DisabledRailgunAchievementSprite;
	public Sprite DisabledLaserAchievementSprite;
	public Sprite DisabledAntiMatterAchievementSprite;
	public Sprite DisabledElectroAchievementSprite;
	public Sprite DisabledKelvinAchievementSprite;
	public Sprite DisabledQuantumAchievementSprite;
	public Sprite DisabledAllSuperAchievementSprite;



	/// <summary>
	/// Empty; the screen is filled only by SetRating.
	/// </summary>
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Public entry point that rebuilds the whole screen in one pass. Achievements are set before
	/// stars, but the two halves share no state, so their order does not change the result.
	/// </summary>
	public void SetRating()
	{
		// Each achievement test has both branches, so every call assigns a sprite to all fifteen
		// images. This also replaces an unlocked sprite left from an earlier call if the flag has
		// since become false.
		if(ScoreControl.CompleteStage == true)
		{
			CompleteStage.sprite = CompleteStageSprite;
		}
		else
		{
			CompleteStage.sprite = DisabledCompleteStageSprite;
		}
		// The perfect flags are read on their own, so a perfect badge can show unlocked while its
		// plain completion badge is disabled if ScoreControl holds that combination.
		if(ScoreControl.CompleteStagePerfect == true)
		{
			CompleteStagePerfect.sprite = CompleteStagePerfectSprite;
		}
		else
		{
			CompleteStagePerfect.sprite = DisabledCompleteStagePerfectSprite;
		}
		if(ScoreControl.CompleteEasy == true)
		{
			EasyComplete.sprite = EasyCompleteSprite;
		}
		else
		{
			EasyComplete.sprite = DisabledEasyCompleteSprite;
		}
		if(ScoreControl.CompleteEasyPerfect == true)
		{
			EasyCompletePerfect.sprite = EasyCompletePerfectSprite;
		}
		else
		{
			EasyCompletePerfect.sprite = DisabledEasyCompletePerfectSprite;
		}
		// Medium flags follow the same pattern; which images appear unlocked depends only on the
		// bools at call time, not on which level was just played.
		if(ScoreControl.CompleteMedium == true)
		{
			MediumComplete.sprite = MediumCompleteSprite;
		}
		else
		{
			MediumComplete.sprite = DisabledMediumCompleteSprite;
		}
		if(ScoreControl.CompleteMediumPerfect == true)
		{
			MediumCompletePerfect.sprite = MediumCompletePerfectSprite;
		}
		else
		{
			MediumCompletePerfect.sprite = DisabledMediumCompletePerfectSprite;
		}
		if(ScoreControl.CompleteHard == true)
		{
			HardComplete.sprite = HardCompleteSprite;
		}
		else
		{
			HardComplete.sprite = DisabledHardCompleteSprite;
		}
		if(ScoreControl.CompleteHardPerfect == true)
		{
			HardCompletePerfect.sprite = HardCompletePerfectSprite;
		}
		else
		{
			HardCompletePerfect.sprite = DisabledHardCompletePerfectSprite;
		}
		// The weapon achievements read flags prefixed with Achievement in ScoreControl, while the
		// fields here put Achievement last, so a rename must follow both patterns.
		if(ScoreControl.AchievementRailgun == true)
		{
			RailgunAchievement.sprite = RailgunAchievementSprite;
		}
		else
		{
			RailgunAchievement.sprite = DisabledRailgunAchievementSprite;
		}
		if(ScoreControl.AchievementLaser == true)
		{
			LaserAchievement.sprite = LaserAchievementSprite;
		}
		else
		{
			LaserAchievement.sprite = DisabledLaserAchievementSprite;
		}
		if(ScoreControl.AchievementAntiMatter == true)
		{
			AntiMatterAchievement.sprite = AntiMatterAchievementSprite;
		}
		else
		{
			AntiMatterAchievement.sprite = DisabledAntiMatterAchievementSprite;
		}
		if(ScoreControl.AchievementElectro == true)
		{
			ElectroAchievement.sprite = ElectroAchievementSprite;
		}
		else
		{
			ElectroAchievement.sprite = DisabledElectroAchievementSprite;
		}
		// Kelvin and Quantum use the same two-sprite choice; a sprite field left unassigned in the
		// inspector sets the image's sprite to null rather than throwing.
		if(ScoreControl.AchievementKelvin == true)
		{
			KelvinAchievement.sprite = KelvinAchievementSprite;
		}
		else
		{
			KelvinAchievement.sprite = DisabledKelvinAchievementSprite;
		}
		if(ScoreControl.AchievementQuantum == true)
		{
			QuantumAchievement.sprite = QuantumAchievementSprite;
		}
		else
		{
			QuantumAchievement.sprite = DisabledQuantumAchievementSprite;
		}
		// AllSuper is read as its own flag; nothing here derives it from the six weapon flags.
		if(ScoreControl.AchievementAllSuper == true)
		{
			AllSuperAchievement.sprite = AllSuperAchievementSprite;
		}
		else
		{
			AllSuperAchievement.sprite = DisabledAllSuperAchievementSprite;
		}
		// Star rule, checked in this order: lives equal to the full count gives PerfectStage,
		// lives below it and not zero gives CompletedStage, and zero gives Empty. With Level_1 =
		// 3, lives 3 shows PerfectStage, lives 2 or 1 shows CompletedStage and lives 0 shows
		// Empty.
		if (Level_1 == ScoreControl.Level_1_Lives)
		{
			Level_1_Stars.sprite = PerfectStage;
		}
		else if (Level_1 > ScoreControl.Level_1_Lives && ScoreControl.Level_1_Lives != 0)
		{
			// The != 0 test keeps zero lives out of this branch so they fall through to Empty;
			// negative lives still pass it and show CompletedStage.
			Level_1_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_1_Lives == 0)
		{
			// Reached only when neither earlier test matched. If lives exceed Level_1, no branch
			// matches and the image keeps whatever sprite it had before.
			Level_1_Stars.sprite = Empty;
		}

		// Level 2 repeats the rule with its own field, lives value and image; the blocks are
		// independent, so editing one block changes only that level's star.
		if (Level_2 == ScoreControl.Level_2_Lives)
		{
			Level_2_Stars.sprite = PerfectStage;
		}
		else if (Level_2 > ScoreControl.Level_2_Lives && ScoreControl.Level_2_Lives != 0)
		{
			Level_2_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_2_Lives == 0)
		{
			Level_2_Stars.sprite = Empty;
		}

		if (Level_3 == ScoreControl.Level_3_Lives)
		{
			Level_3_Stars.sprite = PerfectStage;
		}
		else if (Level_3 > ScoreControl.Level_3_Lives && ScoreControl.Level_3_Lives != 0)
		{
			Level_3_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_3_Lives == 0)
		{
			Level_3_Stars.sprite = Empty;
		}

		if (Level_4 == ScoreControl.Level_4_Lives)
		{
			Level_4_Stars.sprite = PerfectStage;
		}
		else if (Level_4 > ScoreControl.Level_4_Lives && ScoreControl.Level_4_Lives != 0)
		{
			Level_4_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_4_Lives == 0)
		{
			Level_4_Stars.sprite = Empty;
		}

		// With Level_5 = 4 and ScoreControl.Level_5_Lives = 4, the first test matches and
		// PerfectStage is shown. With lives 4 but Level_5 set to 5 in the inspector, the second
		// test picks CompletedStage instead.
		if (Level_5 == ScoreControl.Level_5_Lives)
		{
			Level_5_Stars.sprite = PerfectStage;
		}
		else if (Level_5 > ScoreControl.Level_5_Lives && ScoreControl.Level_5_Lives != 0)
		{
			Level_5_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_5_Lives == 0)
		{
			Level_5_Stars.sprite = Empty;
		}

		if (Level_6 == ScoreControl.Level_6_Lives)
		{
			Level_6_Stars.sprite = PerfectStage;
		}
		else if (Level_6 > ScoreControl.Level_6_Lives && ScoreControl.Level_6_Lives != 0)
		{
			Level_6_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_6_Lives == 0)
		{
			Level_6_Stars.sprite = Empty;
		}

		if (Level_7 == ScoreControl.Level_7_Lives)
		{
			Level_7_Stars.sprite = PerfectStage;
		}
		else if (Level_7 > ScoreControl.Level_7_Lives && ScoreControl.Level_7_Lives != 0)
		{
			Level_7_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_7_Lives == 0)
		{
			Level_7_Stars.sprite = Empty;
		}

		if (Level_8 == ScoreControl.Level_8_Lives)
		{
			Level_8_Stars.sprite = PerfectStage;
		}
		else if (Level_8 > ScoreControl.Level_8_Lives && ScoreControl.Level_8_Lives != 0)
		{
			Level_8_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_8_Lives == 0)
		{
			Level_8_Stars.sprite = Empty;
		}

		if (Level_9 == ScoreControl.Level_9_Lives)
		{
			Level_9_Stars.sprite = PerfectStage;
		}
		else if (Level_9 > ScoreControl.Level_9_Lives && ScoreControl.Level_9_Lives != 0)
		{
			Level_9_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_9_Lives == 0)
		{
			Level_9_Stars.sprite = Empty;
		}

		// Because equality is tested first, a Level_10 left at 0 in the inspector makes zero lives
		// show PerfectStage rather than Empty.
		if (Level_10 == ScoreControl.Level_10_Lives)
		{
			Level_10_Stars.sprite = PerfectStage;
		}
		else if (Level_10 > ScoreControl.Level_10_Lives && ScoreControl.Level_10_Lives != 0)
		{
			Level_10_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_10_Lives == 0)
		{
			Level_10_Stars.sprite = Empty;
		}

		if (Level_11 == ScoreControl.Level_11_Lives)
		{
			Level_11_Stars.sprite = PerfectStage;
		}
		else if (Level_11 > ScoreControl.Level_11_Lives && ScoreControl.Level_11_Lives != 0)
		{
			Level_11_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_11_Lives == 0)
		{
			Level_11_Stars.sprite = Empty;
		}

		if (Level_12 == ScoreControl.Level_12_Lives)
		{
			Level_12_Stars.sprite = PerfectStage;
		}
		else if (Level_12 > ScoreControl.Level_12_Lives && ScoreControl.Level_12_Lives != 0)
		{
			Level_12_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_12_Lives == 0)
		{
			Level_12_Stars.sprite = Empty;
		}

		// For level 13, lives 1 against a full count of 3 fails the equality test, passes 3 > 1
		// and 1 != 0, and selects CompletedStage.
		if (Level_13 == ScoreControl.Level_13_Lives)
		{
			Level_13_Stars.sprite = PerfectStage;
		}
		else if (Level_13 > ScoreControl.Level_13_Lives && ScoreControl.Level_13_Lives != 0)
		{
			Level_13_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_13_Lives == 0)
		{
			Level_13_Stars.sprite = Empty;
		}

		if (Level_14 == ScoreControl.Level_14_Lives)
		{
			Level_14_Stars.sprite = PerfectStage;
		}
		else if (Level_14 > ScoreControl.Level_14_Lives && ScoreControl.Level_14_Lives != 0)
		{
			Level_14_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_14_Lives == 0)
		{
			Level_14_Stars.sprite = Empty;
		}

		if (Level_15 == ScoreControl.Level_15_Lives)
		{
			Level_15_Stars.sprite = PerfectStage;
		}
		else if (Level_15 > ScoreControl.Level_15_Lives && ScoreControl.Level_15_Lives != 0)
		{
			Level_15_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_15_Lives == 0)
		{
			Level_15_Stars.sprite = Empty;
		}

		// A Level_16 lower than the stored lives, such as 2 against 3, matches none of the three
		// tests, so Level_16_Stars is left unchanged by this call.
		if (Level_16 == ScoreControl.Level_16_Lives)
		{
			Level_16_Stars.sprite = PerfectStage;
		}
		else if (Level_16 > ScoreControl.Level_16_Lives && ScoreControl.Level_16_Lives != 0)
		{
			Level_16_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_16_Lives == 0)
		{
			Level_16_Stars.sprite = Empty;
		}

		if (Level_17 == ScoreControl.Level_17_Lives)
		{
			Level_17_Stars.sprite = PerfectStage;
		}
		else if (Level_17 > ScoreControl.Level_17_Lives && ScoreControl.Level_17_Lives != 0)
		{
			Level_17_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_17_Lives == 0)
		{
			Level_17_Stars.sprite = Empty;
		}

		if (Level_18 == ScoreControl.Level_18_Lives)
		{
			Level_18_Stars.sprite = PerfectStage;
		}
		else if (Level_18 > ScoreControl.Level_18_Lives && ScoreControl.Level_18_Lives != 0)
		{
			Level_18_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_18_Lives == 0)
		{
			Level_18_Stars.sprite = Empty;
		}

		// For level 19 with lives 0, the equality test fails when Level_19 is nonzero, the second
		// test fails on != 0, and the third sets Empty.
		if (Level_19 == ScoreControl.Level_19_Lives)
		{
			Level_19_Stars.sprite = PerfectStage;
		}
		else if (Level_19 > ScoreControl.Level_19_Lives && ScoreControl.Level_19_Lives != 0)
		{
			Level_19_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_19_Lives == 0)
		{
			Level_19_Stars.sprite = Empty;
		}

		if (Level_20 == ScoreControl.Level_20_Lives)
		{
			Level_20_Stars.sprite = PerfectStage;
		}
		else if (Level_20 > ScoreControl.Level_20_Lives && ScoreControl.Level_20_Lives != 0)
		{
			Level_20_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_20_Lives == 0)
		{
			Level_20_Stars.sprite = Empty;
		}

		if (Level_21 == ScoreControl.Level_21_Lives)
		{
			Level_21_Stars.sprite = PerfectStage;
		}
		else if (Level_21 > ScoreControl.Level_21_Lives && ScoreControl.Level_21_Lives != 0)
		{
			Level_21_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_21_Lives == 0)
		{
			Level_21_Stars.sprite = Empty;
		}

		// The full counts come only from the inspector, so each Level_N must equal the largest
		// lives value ScoreControl can hold for that level for PerfectStage to be reachable.
		if (Level_22 == ScoreControl.Level_22_Lives)
		{
			Level_22_Stars.sprite = PerfectStage;
		}
		else if (Level_22 > ScoreControl.Level_22_Lives && ScoreControl.Level_22_Lives != 0)
		{
			Level_22_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_22_Lives == 0)
		{
			Level_22_Stars.sprite = Empty;
		}

		if (Level_23 == ScoreControl.Level_23_Lives)
		{
			Level_23_Stars.sprite = PerfectStage;
		}
		else if (Level_23 > ScoreControl.Level_23_Lives && ScoreControl.Level_23_Lives != 0)
		{
			Level_23_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_23_Lives == 0)
		{
			Level_23_Stars.sprite = Empty;
		}

		if (Level_24 == ScoreControl.Level_24_Lives)
		{
			Level_24_Stars.sprite = PerfectStage;
		}
		else if (Level_24 > ScoreControl.Level_24_Lives && ScoreControl.Level_24_Lives != 0)
		{
			Level_24_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_24_Lives == 0)
		{
			Level_24_Stars.sprite = Empty;
		}

		// Each level reads its own ScoreControl field by name, so ScoreControl must expose
		// Level_1_Lives through Level_37_Lives for this method to compile.
		if (Level_25 == ScoreControl.Level_25_Lives)
		{
			Level_25_Stars.sprite = PerfectStage;
		}
		else if (Level_25 > ScoreControl.Level_25_Lives && ScoreControl.Level_25_Lives != 0)
		{
			Level_25_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_25_Lives == 0)
		{
			Level_25_Stars.sprite = Empty;
		}

		if (Level_26 == ScoreControl.Level_26_Lives)
		{
			Level_26_Stars.sprite = PerfectStage;
		}
		else if (Level_26 > ScoreControl.Level_26_Lives && ScoreControl.Level_26_Lives != 0)
		{
			Level_26_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_26_Lives == 0)
		{
			Level_26_Stars.sprite = Empty;
		}

		if (Level_27 == ScoreControl.Level_27_Lives)
		{
			Level_27_Stars.sprite = PerfectStage;
		}
		else if (Level_27 > ScoreControl.Level_27_Lives && ScoreControl.Level_27_Lives != 0)
		{
			Level_27_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_27_Lives == 0)
		{
			Level_27_Stars.sprite = Empty;
		}

		// Images are updated in level order from 1 to 37; an exception in one block leaves all
		// later levels with their previous sprites.
		if (Level_28 == ScoreControl.Level_28_Lives)
		{
			Level_28_Stars.sprite = PerfectStage;
		}
		else if (Level_28 > ScoreControl.Level_28_Lives && ScoreControl.Level_28_Lives != 0)
		{
			Level_28_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_28_Lives == 0)
		{
			Level_28_Stars.sprite = Empty;
		}

		if (Level_29 == ScoreControl.Level_29_Lives)
		{
			Level_29_Stars.sprite = PerfectStage;
		}
		else if (Level_29 > ScoreControl.Level_29_Lives && ScoreControl.Level_29_Lives != 0)
		{
			Level_29_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_29_Lives == 0)
		{
			Level_29_Stars.sprite = Empty;
		}

		if (Level_30 == ScoreControl.Level_30_Lives)
		{
			Level_30_Stars.sprite = PerfectStage;
		}
		else if (Level_30 > ScoreControl.Level_30_Lives && ScoreControl.Level_30_Lives != 0)
		{
			Level_30_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_30_Lives == 0)
		{
			Level_30_Stars.sprite = Empty;
		}

		if (Level_31 == ScoreControl.Level_31_Lives)
		{
			Level_31_Stars.sprite = PerfectStage;
		}
		else if (Level_31 > ScoreControl.Level_31_Lives && ScoreControl.Level_31_Lives != 0)
		{
			Level_31_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_31_Lives == 0)
		{
			Level_31_Stars.sprite = Empty;
		}

		if (Level_32 == ScoreControl.Level_32_Lives)
		{
			Level_32_Stars.sprite = PerfectStage;
		}
		else if (Level_32 > ScoreControl.Level_32_Lives && ScoreControl.Level_32_Lives != 0)
		{
			Level_32_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_32_Lives == 0)
		{
			Level_32_Stars.sprite = Empty;
		}

		if (Level_33 == ScoreControl.Level_33_Lives)
		{
			Level_33_Stars.sprite = PerfectStage;
		}
		else if (Level_33 > ScoreControl.Level_33_Lives && ScoreControl.Level_33_Lives != 0)
		{
			Level_33_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_33_Lives == 0)
		{
			Level_33_Stars.sprite = Empty;
		}

		// Level 34 compares Level_34 with ScoreControl.Level_34_Lives; with a full count of 2,
		// lives 1 gives CompletedStage.
		if (Level_34 == ScoreControl.Level_34_Lives)
		{
			Level_34_Stars.sprite = PerfectStage;
		}
		else if (Level_34 > ScoreControl.Level_34_Lives && ScoreControl.Level_34_Lives != 0)
		{
			Level_34_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_34_Lives == 0)
		{
			Level_34_Stars.sprite = Empty;
		}

		if (Level_35 == ScoreControl.Level_35_Lives)
		{
			Level_35_Stars.sprite = PerfectStage;
		}
		else if (Level_35 > ScoreControl.Level_35_Lives && ScoreControl.Level_35_Lives != 0)
		{
			Level_35_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_35_Lives == 0)
		{
			Level_35_Stars.sprite = Empty;
		}

		if (Level_36 == ScoreControl.Level_36_Lives)
		{
			Level_36_Stars.sprite = PerfectStage;
		}
		else if (Level_36 > ScoreControl.Level_36_Lives && ScoreControl.Level_36_Lives != 0)
		{
			Level_36_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_36_Lives == 0)
		{
			Level_36_Stars.sprite = Empty;
		}

		// Last level block. Adding a level 38 would need a new count field, a new Image field and
		// a copy of this block, all wired in the inspector.
		if (Level_37 == ScoreControl.Level_37_Lives)
		{
			Level_37_Stars.sprite = PerfectStage;
		}
		else if (Level_37 > ScoreControl.Level_37_Lives && ScoreControl.Level_37_Lives != 0)
		{
			Level_37_Stars.sprite = CompletedStage;
		}
		else if (ScoreControl.Level_37_Lives == 0)
		{
			// After this assignment SetRating ends; no method here resets the sprites between
			// calls, so the next call starts from these.
			Level_37_Stars.sprite = Empty;
		}
	}
}
