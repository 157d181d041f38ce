/*
 * Keeps one long-lived object that holds each level's score and lives left, the achievement flags,
 * and a few control and menu settings, and stores them in a binary save file under the persistent
 * data path. SaveScore is the write path. It calls LoadScore to refresh this object from disk,
 * puts the new level result into a fresh ScoreTable, updates the achievements from the lives and
 * from the scene's LevelController, and then serializes the table back. LoadScore reads through a
 * binder that accepts only the nested ScoreTable type and copies the table into the public fields.
 * Each achievement also has a private First flag that marks the save which earned it; the Check
 * methods read these flags and FirstCheckReset clears them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// The level, lives and achievement fields mirror ScoreTable one for one. Of the settings, only
/// TouchStatus goes to the file; SoundStatus, Volume, StageCode, Returning and Saving live only in
/// memory.
/// </summary>
public class ScoreController : MonoBehaviour 
{
    /// <summary>
    /// Set by the first instance whose Awake runs, and it stays null until then. Other scripts can
    /// reach the surviving instance through it.
    /// </summary>
    public static ScoreController ScoreControl; //Prefab Holding Levels progress and score

    /// <summary>
    /// Serializable is required by BinaryFormatter. The formatter matches stored values to these
    /// fields by name, so renaming or removing a field changes which saved values can be read back.
    /// </summary>
    [Serializable]
    class ScoreTable //Contains all the Variables that are supposed to be stored
    {
        /// <summary>
        /// SaveScore fills these from the passed score for the level being saved, and from this
        /// object's loaded values for every other level.
        /// </summary>
        public int Level_1;//Table of scores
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
        /// Each value is the lives left on the latest saved run of that level, because SaveScore
        /// writes LivesLeft without comparing it to the value already stored.
        /// </summary>
        public int Level_1_Lives;//Table of Lives remaining
        public int Level_2_Lives;
        public int Level_3_Lives;
        public int Level_4_Lives;
        public int Level_5_Lives;
        public int Level_6_Lives;
        public int Level_7_Lives;
        public int Level_8_Lives;
        public int Level_9_Lives;
        public int Level_10_Lives;
        public int Level_11_Lives;
        public int Level_12_Lives;
        public int Level_13_Lives;
        public int Level_14_Lives;
        public int Level_15_Lives;
        public int Level_16_Lives;
        public int Level_17_Lives;
        public int Level_18_Lives;
        public int Level_19_Lives;
        public int Level_20_Lives;
        public int Level_21_Lives;
        public int Level_22_Lives;
        public int Level_23_Lives;
        public int Level_24_Lives;
        public int Level_25_Lives;
        public int Level_26_Lives;
        public int Level_27_Lives;
        public int Level_28_Lives;
        public int Level_29_Lives;
        public int Level_30_Lives;
        public int Level_31_Lives;
        public int Level_32_Lives;
        public int Level_33_Lives;
        public int Level_34_Lives;
        public int Level_35_Lives;
        public int Level_36_Lives;
        public int Level_37_Lives;

        /// <summary>
        /// These are only ever changed from false to true, because the checks that set them run
        /// only while they are false.
        /// </summary>
        public bool CompleteStage; //Table of Achievements
        public bool CompleteStagePerfect;
        public bool CompleteEasy;
        public bool CompleteEasyPerfect;
        public bool CompleteMedium;
        public bool CompleteMediumPerfect;
        public bool CompleteHard;
        public bool CompleteHardPerfect;

        public bool AchievementRailgun;
        public bool AchievementLaser;
        public bool AchievementAntiMatter;
        public bool AchievementElectro;
        public bool AchievementKelvin;
        public bool AchievementQuantum;
        public bool AchievementAllSuper;

        /// <summary>
        /// TouchStatus is the only setting kept in the file.
        /// </summary>
        public bool TouchStatus;//Controls
    }

    /// <summary>
    /// The formatter calls BindToType to resolve the type names it reads from the stream. This
    /// binder returns ScoreTable for that one name, rejects every other name and ignores the
    /// assembly name.
    /// </summary>
    sealed class ScoreTableBinder : SerializationBinder //Only allows the score table to be read from the save file
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The FullName of a nested type joins the outer and inner names with a plus sign, so
            // the accepted name is ScoreController+ScoreTable. Renaming or moving either class
            // changes that name, and older save files would then be rejected here.
            if (typeName == typeof(ScoreTable).FullName)
            {
                return typeof(ScoreTable);
            }
            // LoadScore stops the read on this exception, so the fields of this object keep the
            // values they had before the read.
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

    /// <summary>
    /// LoadScore fills these from the save file. SaveScore copies them into the table for every
    /// level except the one being saved.
    /// </summary>
    public int Level_1; //Players bests based on level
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
    /// SetAchievements reads these fields, so SaveScore first updates the current level's entry
    /// through reflection.
    /// </summary>
    public int Level_1_Lives; //Lives left for each level
    public int Level_2_Lives;
    public int Level_3_Lives;
    public int Level_4_Lives;
    public int Level_5_Lives;
    public int Level_6_Lives;
    public int Level_7_Lives;
    public int Level_8_Lives;
    public int Level_9_Lives;
    public int Level_10_Lives;
    public int Level_11_Lives;
    public int Level_12_Lives;
    public int Level_13_Lives;
    public int Level_14_Lives;
    public int Level_15_Lives;
    public int Level_16_Lives;
    public int Level_17_Lives;
    public int Level_18_Lives;
    public int Level_19_Lives;
    public int Level_20_Lives;
    public int Level_21_Lives;
    public int Level_22_Lives;
    public int Level_23_Lives;
    public int Level_24_Lives;
    public int Level_25_Lives;
    public int Level_26_Lives;
    public int Level_27_Lives;
    public int Level_28_Lives;
    public int Level_29_Lives;
    public int Level_30_Lives;
    public int Level_31_Lives;
    public int Level_32_Lives;
    public int Level_33_Lives;
    public int Level_34_Lives;
    public int Level_35_Lives;
    public int Level_36_Lives;
    public int Level_37_Lives;

    public bool CompleteStage; //Definition of new Achievements
    public bool CompleteStagePerfect;
    public bool CompleteEasy;
    public bool CompleteEasyPerfect;
    public bool CompleteMedium;
    public bool CompleteMediumPerfect;
    public bool CompleteHard;
    public bool CompleteHardPerfect;

    /// <summary>
    /// SetTurretAchievements sets these from the LevelController status methods. Once a flag is
    /// true, that method is no longer called for it.
    /// </summary>
    public bool AchievementRailgun;
    public bool AchievementLaser;
    public bool AchievementAntiMatter;
    public bool AchievementElectro;
    public bool AchievementKelvin;
    public bool AchievementQuantum;
    public bool AchievementAllSuper;

    /// <summary>
    /// Only SaveScore assigns this, from the object tagged GameController. SetTurretAchievements
    /// uses it, so it needs SaveScore to have set it first.
    /// </summary>
    private GameObject LevelController;
    private GameObject Achievements;//Holds all achievement objects

    /// <summary>
    /// Each First flag is set in the same step as its achievement and is never written to the file.
    /// It stays true until FirstCheckReset clears it.
    /// </summary>
    private bool FirstCompleteStage; //Used to display the first time player gets an achievement
    private bool FirstCompleteStagePerfect;
    private bool FirstCompleteEasy;
    private bool FirstCompleteEasyPerfect;
    private bool FirstCompleteMedium;
    private bool FirstCompleteMediumPerfect;
    private bool FirstCompleteHard;
    private bool FirstCompleteHardPerfect;

    private bool FirstAchievementRailgun;
    private bool FirstAchievementLaser;
    private bool FirstAchievementAntiMatter;
    private bool FirstAchievementElectro;
    private bool FirstAchievementKelvin;
    private bool FirstAchievementQuantum;
    private bool FirstAchievementAllSuper;

    /// <summary>
    /// Awake sets it to true and AdjustSound changes it. It is not saved.
    /// </summary>
    public bool SoundStatus; //Recorded Sound state

    public bool TouchStatus; //Recorded Control state

    /// <summary>
    /// Copied once from AudioListener.volume in Awake.
    /// </summary>
    public float Volume; //Sound volume state

    /// <summary>
    /// Awake starts it at 1, ReturnMenu sets it to the passed stage and ResetMenu sets it to 0.
    /// </summary>
    public int StageCode; //Controls the switch in the stage menu for the various messages

    /// <summary>
    /// ReturnMenu sets it true and ResetMenu sets it false; Awake starts it false.
    /// </summary>
    public bool Returning; //Defines if the player is coming from the gameplay side

    /// <summary>
    /// True only while SaveScore is inside its LoadScore call, so that LoadScore leaves the
    /// in-memory TouchStatus as it is.
    /// </summary>
    public bool Saving; //Used to determine if the player has triggered the save function

	/// <summary>
	/// Keeps a single instance alive across scene loads, makes sure the save file exists, clears
	/// the First flags and sets the in-memory settings. It reads nothing from the file, so the
	/// saved fields keep their current values until LoadScore runs.
	/// </summary>
	private void Awake () //Used on first startup
	{
		// The first instance claims the static reference. A later instance finds it pointing at
		// another object and removes itself.
		if (ScoreControl == null)//Checks for original copy
		{
			       
			DontDestroyOnLoad(gameObject);//Keeps object from being destroyed
			ScoreControl = this;//Sets Object to Score Control
		}        
        else if(ScoreControl != this)//Checks if Copy
        {
            // Destroy takes effect at the end of the frame, so the remaining lines of Awake still
            // run on the duplicate.
            Destroy(gameObject);//Destroys Duplicates
        }

        // SaveScore and LoadScore build the same path string, and all three must stay equal for
        // the file to be found.
        if (!File.Exists(Application.persistentDataPath + "/ParticleShield.dat")) //If file doesn't exist
        {
            // Close releases the handle that File.Create returns, so later File.Open calls do not
            // find the file in use. The new file is empty, and LoadScore treats an empty file as
            // nothing to read.
            File.Create(Application.persistentDataPath + "/ParticleShield.dat").Close(); //Then create save file
            this.TouchStatus = false;//Automatically Sets Controls to forced
            // The second assignment is the one that stays, so a first start leaves TouchStatus
            // true.
            this.TouchStatus = true;
        }

        // The First flags are not stored, so each launch starts with no achievement waiting to be
        // shown.
        FirstCheckReset();//Makes sure Achievement displays are false

        // These lines run on every Awake, so each new instance sets sound on, StageCode to 1, and
        // Returning and Saving to false.
        SoundStatus = true; //Turns on sound for initial startup        
        Volume = AudioListener.volume;//Sets Volume state by the device volume
        Screen.sleepTimeout = SleepTimeout.NeverSleep;//Sets sleep mode false
        StageCode = 1;
        Returning = false;
        Saving = false;
    }

    /// <summary>
    /// Expects a level number from 1 to 37. Any other number writes the stored values back
    /// unchanged and only updates the achievements. It needs an object tagged GameController with a
    /// LevelController component, and it needs the save file to exist. Example: SaveScore(12, 3400,
    /// 15) writes 3400 and 15 for level 12 and keeps the loaded values for the other 36 levels.
    /// </summary>
    public void SaveScore(int CurrentLevel, int LevelScore, int LivesLeft) //Used to store data in a save file 
    {
        // Looked up again on every save so the reference matches the current scene.
        // SetTurretAchievements reuses it afterwards.
        LevelController = GameObject.FindGameObjectWithTag("GameController");//Finds Level Controller
        Saving = true;//Prevents Loading Later
        // Refreshing from the file first makes the untouched levels and the achievement flags
        // start from the saved values. If the file is empty or unreadable, the in-memory values
        // are used instead. LoadScore closes its stream on every path, so the File.Open below can
        // open the file again.
        LoadScore();//Loads current save file to use as the background to edit the file
        Saving = false;//Allows for Loading Again

        if (CompleteStage == false)//If player has never completed any levels
        {
            // The flag takes the negation of what GameState returns. Once it is true this branch
            // is skipped on later saves, so the flag is never cleared.
            CompleteStage = !(LevelController.GetComponent<LevelController>().GameState()); //Checks if player just beat a level
            this.FirstCompleteStage = CompleteStage;//Sets trigger for first achievement display
        }

        BinaryFormatter bf = new BinaryFormatter();//Used to set file as binary
        // FileMode.Open throws if the file is missing; Awake creates the file to prevent that. The
        // stream is opened only after LoadScore has closed its own.
        FileStream file = File.Open(Application.persistentDataPath + "/ParticleShield.dat", FileMode.Open);//Opens save file for writing
        // A fresh table starts with every field zero or false, so each field must be assigned
        // below or it is saved as zero.
        ScoreTable Table = new ScoreTable();//Saves the current scores, lives and achievements together

        // The 37 blocks below follow one pattern. The block whose number equals CurrentLevel takes
        // the passed score and lives as given, with no comparison to the stored pair. Every other
        // block copies this object's loaded values.
        if (CurrentLevel == 1)//Stores the score and lives of the current level
        {
            Table.Level_1 = LevelScore;
            Table.Level_1_Lives = LivesLeft;
        }
        else//Or keeps the saved score of the other levels
        {
            Table.Level_1 = this.Level_1;
            Table.Level_1_Lives = this.Level_1_Lives;
        }//Copies saved score to Table to be resaved

        if (CurrentLevel == 2)
        {
            Table.Level_2 = LevelScore;
            Table.Level_2_Lives = LivesLeft;
        }
        else
        {
            Table.Level_2 = this.Level_2;
            Table.Level_2_Lives = this.Level_2_Lives;
        }

        if (CurrentLevel == 3)
        {
            Table.Level_3 = LevelScore;
            Table.Level_3_Lives = LivesLeft;
        }
        else
        {
            Table.Level_3 = this.Level_3;
            Table.Level_3_Lives = this.Level_3_Lives;
        }

        if (CurrentLevel == 4)
        {
            Table.Level_4 = LevelScore;
            Table.Level_4_Lives = LivesLeft;
        }
        else
        {
            Table.Level_4 = this.Level_4;
            Table.Level_4_Lives = this.Level_4_Lives;
        }

        if (CurrentLevel == 5)
        {
            Table.Level_5 = LevelScore;
            Table.Level_5_Lives = LivesLeft;
        }
        else
        {
            Table.Level_5 = this.Level_5;
            Table.Level_5_Lives = this.Level_5_Lives;
        }

        if (CurrentLevel == 6)
        {
            Table.Level_6 = LevelScore;
            Table.Level_6_Lives = LivesLeft;
        }
        else
        {
            Table.Level_6 = this.Level_6;
            Table.Level_6_Lives = this.Level_6_Lives;
        }

        if (CurrentLevel == 7)
        {
            Table.Level_7 = LevelScore;
            Table.Level_7_Lives = LivesLeft;
        }
        else
        {
            Table.Level_7 = this.Level_7;
            Table.Level_7_Lives = this.Level_7_Lives;
        }

        if (CurrentLevel == 8)
        {
            Table.Level_8 = LevelScore;
            Table.Level_8_Lives = LivesLeft;
        }
        else
        {
            Table.Level_8 = this.Level_8;
            Table.Level_8_Lives = this.Level_8_Lives;
        }

        if (CurrentLevel == 9)
        {
            Table.Level_9 = LevelScore;
            Table.Level_9_Lives = LivesLeft;
        }
        else
        {
            Table.Level_9 = this.Level_9;
            Table.Level_9_Lives = this.Level_9_Lives;
        }

        if (CurrentLevel == 10)
        {
            Table.Level_10 = LevelScore;
            Table.Level_10_Lives = LivesLeft;
        }
        else
        {
            Table.Level_10 = this.Level_10;
            Table.Level_10_Lives = this.Level_10_Lives;
        }

        if (CurrentLevel == 11)
        {
            Table.Level_11 = LevelScore;
            Table.Level_11_Lives = LivesLeft;
        }
        else
        {
            Table.Level_11 = this.Level_11;
            Table.Level_11_Lives = this.Level_11_Lives;
        }

        if (CurrentLevel == 12)
        {
            Table.Level_12 = LevelScore;
            Table.Level_12_Lives = LivesLeft;
        }
        else
        {
            Table.Level_12 = this.Level_12;
            Table.Level_12_Lives = this.Level_12_Lives;
        }

        if (CurrentLevel == 13)
        {
            Table.Level_13 = LevelScore;
            Table.Level_13_Lives = LivesLeft;
        }
        else
        {
            Table.Level_13 = this.Level_13;
            Table.Level_13_Lives = this.Level_13_Lives;
        }

        if (CurrentLevel == 14)
        {
            Table.Level_14 = LevelScore;
            Table.Level_14_Lives = LivesLeft;
        }
        else
        {
            Table.Level_14 = this.Level_14;
            Table.Level_14_Lives = this.Level_14_Lives;
        }

        if (CurrentLevel == 15)
        {
            Table.Level_15 = LevelScore;
            Table.Level_15_Lives = LivesLeft;
        }
        else
        {
            Table.Level_15 = this.Level_15;
            Table.Level_15_Lives = this.Level_15_Lives;
        }

        if (CurrentLevel == 16)
        {
            Table.Level_16 = LevelScore;
            Table.Level_16_Lives = LivesLeft;
        }
        else
        {
            Table.Level_16 = this.Level_16;
            Table.Level_16_Lives = this.Level_16_Lives;
        }

        if (CurrentLevel == 17)
        {
            Table.Level_17 = LevelScore;
            Table.Level_17_Lives = LivesLeft;
        }
        else
        {
            Table.Level_17 = this.Level_17;
            Table.Level_17_Lives = this.Level_17_Lives;
        }

        if (CurrentLevel == 18)
        {
            Table.Level_18 = LevelScore;
            Table.Level_18_Lives = LivesLeft;
        }
        else
        {
            Table.Level_18 = this.Level_18;
            Table.Level_18_Lives = this.Level_18_Lives;
        }

        if (CurrentLevel == 19)
        {
            Table.Level_19 = LevelScore;
            Table.Level_19_Lives = LivesLeft;
        }
        else
        {
            Table.Level_19 = this.Level_19;
            Table.Level_19_Lives = this.Level_19_Lives;
        }

        if (CurrentLevel == 20)
        {
            Table.Level_20 = LevelScore;
            Table.Level_20_Lives = LivesLeft;
        }
        else
        {
            Table.Level_20 = this.Level_20;
            Table.Level_20_Lives = this.Level_20_Lives;
        }

        if (CurrentLevel == 21)
        {
            Table.Level_21 = LevelScore;
            Table.Level_21_Lives = LivesLeft;
        }
        else
        {
            Table.Level_21 = this.Level_21;
            Table.Level_21_Lives = this.Level_21_Lives;
        }

        if (CurrentLevel == 22)
        {
            Table.Level_22 = LevelScore;
            Table.Level_22_Lives = LivesLeft;
        }
        else
        {
            Table.Level_22 = this.Level_22;
            Table.Level_22_Lives = this.Level_22_Lives;
        }

        if (CurrentLevel == 23)
        {
            Table.Level_23 = LevelScore;
            Table.Level_23_Lives = LivesLeft;
        }
        else
        {
            Table.Level_23 = this.Level_23;
            Table.Level_23_Lives = this.Level_23_Lives;
        }

        if (CurrentLevel == 24)
        {
            Table.Level_24 = LevelScore;
            Table.Level_24_Lives = LivesLeft;
        }
        else
        {
            Table.Level_24 = this.Level_24;
            Table.Level_24_Lives = this.Level_24_Lives;
        }

        if (CurrentLevel == 25)
        {
            Table.Level_25 = LevelScore;
            Table.Level_25_Lives = LivesLeft;
        }
        else
        {
            Table.Level_25 = this.Level_25;
            Table.Level_25_Lives = this.Level_25_Lives;
        }

        if (CurrentLevel == 26)
        {
            Table.Level_26 = LevelScore;
            Table.Level_26_Lives = LivesLeft;
        }
        else
        {
            Table.Level_26 = this.Level_26;
            Table.Level_26_Lives = this.Level_26_Lives;
        }

        if (CurrentLevel == 27)
        {
            Table.Level_27 = LevelScore;
            Table.Level_27_Lives = LivesLeft;
        }
        else
        {
            Table.Level_27 = this.Level_27;
            Table.Level_27_Lives = this.Level_27_Lives;
        }

        if (CurrentLevel == 28)
        {
            Table.Level_28 = LevelScore;
            Table.Level_28_Lives = LivesLeft;
        }
        else
        {
            Table.Level_28 = this.Level_28;
            Table.Level_28_Lives = this.Level_28_Lives;
        }

        if (CurrentLevel == 29)
        {
            Table.Level_29 = LevelScore;
            Table.Level_29_Lives = LivesLeft;
        }
        else
        {
            Table.Level_29 = this.Level_29;
            Table.Level_29_Lives = this.Level_29_Lives;
        }

        if (CurrentLevel == 30)
        {
            Table.Level_30 = LevelScore;
            Table.Level_30_Lives = LivesLeft;
        }
        else
        {
            Table.Level_30 = this.Level_30;
            Table.Level_30_Lives = this.Level_30_Lives;
        }

        if (CurrentLevel == 31)
        {
            Table.Level_31 = LevelScore;
            Table.Level_31_Lives = LivesLeft;
        }
        else
        {
            Table.Level_31 = this.Level_31;
            Table.Level_31_Lives = this.Level_31_Lives;
        }

        if (CurrentLevel == 32)
        {
            Table.Level_32 = LevelScore;
            Table.Level_32_Lives = LivesLeft;
        }
        else
        {
            Table.Level_32 = this.Level_32;
            Table.Level_32_Lives = this.Level_32_Lives;
        }

        if (CurrentLevel == 33)
        {
            Table.Level_33 = LevelScore;
            Table.Level_33_Lives = LivesLeft;
        }
        else
        {
            Table.Level_33 = this.Level_33;
            Table.Level_33_Lives = this.Level_33_Lives;
        }

        if (CurrentLevel == 34)
        {
            Table.Level_34 = LevelScore;
            Table.Level_34_Lives = LivesLeft;
        }
        else
        {
            Table.Level_34 = this.Level_34;
            Table.Level_34_Lives = this.Level_34_Lives;
        }

        if (CurrentLevel == 35)
        {
            Table.Level_35 = LevelScore;
            Table.Level_35_Lives = LivesLeft;
        }
        else
        {
            Table.Level_35 = this.Level_35;
            Table.Level_35_Lives = this.Level_35_Lives;
        }

        if (CurrentLevel == 36)
        {
            Table.Level_36 = LevelScore;
            Table.Level_36_Lives = LivesLeft;
        }
        else
        {
            Table.Level_36 = this.Level_36;
            Table.Level_36_Lives = this.Level_36_Lives;
        }

        // Adding a level needs a field in ScoreTable, a field in this class, a block here, copy
        // lines in LoadScore and a higher bound in the range check below.
        if (CurrentLevel == 37)
        {
            Table.Level_37 = LevelScore;
            Table.Level_37_Lives = LivesLeft;
        }
        else
        {
            Table.Level_37 = this.Level_37;
            Table.Level_37_Lives = this.Level_37_Lives;
        }

        // This object's lives take this run's lives too, so the difficulty checks below count
        // this stage. The lives passed in count toward the single stage perfect.
        if (CurrentLevel >= 1 && CurrentLevel <= 37)
        {
            // The field name is built from the number, so CurrentLevel 12 gives Level_12_Lives.
            // The range check keeps the name among the declared fields, because GetField returns
            // null for a name that does not exist. The score field of this object is not changed
            // here and keeps its loaded value until the next LoadScore.
            typeof(ScoreController).GetField("Level_" + CurrentLevel + "_Lives").SetValue(this, LivesLeft);
        }
        // Must run after the lives update above and before the flags are copied into the table.
        // Otherwise a newly earned achievement would not reach the file on this save.
        SetAchievements(LivesLeft, CurrentLevel);//Calls method to determine if player has earned any achievements
        // Uses the LevelController found at the start of this method.
        SetTurretAchievements();//Calls method to determ,ine if player has earned any turret achievements

        //Sets Variables to Match player Achievements
        Table.CompleteStage = CompleteStage;
        Table.CompleteStagePerfect = CompleteStagePerfect;
        Table.CompleteEasy = CompleteEasy;
        Table.CompleteEasyPerfect = CompleteEasyPerfect;
        Table.CompleteMedium = CompleteMedium;
        Table.CompleteMediumPerfect = CompleteMediumPerfect;
        Table.CompleteHard = CompleteHard;
        Table.CompleteHardPerfect = CompleteHardPerfect;

        Table.AchievementRailgun = AchievementRailgun;
        Table.AchievementLaser = AchievementLaser;
        Table.AchievementAntiMatter = AchievementAntiMatter;
        Table.AchievementElectro = AchievementElectro;
        Table.AchievementKelvin = AchievementKelvin;
        Table.AchievementQuantum = AchievementQuantum;
        Table.AchievementAllSuper = AchievementAllSuper;

        // TouchStatus still holds the in-memory value, because LoadScore skipped it while Saving
        // was true.
        Table.TouchStatus = TouchStatus;//Sets controle based on Player's settings

        bf.Serialize(file, Table);//Puts the Table Data in the save file
        // Closing the stream flushes the written bytes to the file.
        file.Close();//Closes the save file
    }

    //Used to Check turret achievements like used to check level achievements
    public void SetTurretAchievements()
    {
        // Each check calls LevelController only while its flag is false. The First flag copies the
        // result, so it becomes true only on the save that turns the flag on.
        if (AchievementRailgun == false)
        {
            // GetComponentInChildren also checks the tagged object itself before its children. The
            // all-super check below uses GetComponent on that object only.
            AchievementRailgun = LevelController.GetComponentInChildren<LevelController>().RailgunAchievementStatus();
            this.FirstAchievementRailgun = AchievementRailgun;
        }
        if (AchievementLaser == false)
        {
            AchievementLaser = LevelController.GetComponentInChildren<LevelController>().LaserAchievementStatus();
            this.FirstAchievementLaser = AchievementLaser;
        }
        if (AchievementAntiMatter == false)
        {
            AchievementAntiMatter = LevelController.GetComponentInChildren<LevelController>().AntiMatterAchievementStatus();
            this.FirstAchievementAntiMatter = AchievementAntiMatter;
        }
        if (AchievementElectro == false)
        {
            AchievementElectro = LevelController.GetComponentInChildren<LevelController>().ElectroAchievementStatus();
            this.FirstAchievementElectro = AchievementElectro;
        }
        if (AchievementKelvin == false)
        {
            AchievementKelvin = LevelController.GetComponentInChildren<LevelController>().KelvinAchievementStatus();
            this.FirstAchievementKelvin = AchievementKelvin;
        }
        if (AchievementQuantum == false)
        {
            AchievementQuantum = LevelController.GetComponentInChildren<LevelController>().QuantumAchievementStatus();
            this.FirstAchievementQuantum = AchievementQuantum;
        }

        // Reads the six public achievement fields on the LevelController component, not this
        // object's turret flags. All six must be true on that component at the time of this save.
        if (AchievementAllSuper == false)//Used to determin if player has all Super Turrets
        {
            if (LevelController.GetComponent<LevelController>().RailgunAchievement == true
                && LevelController.GetComponent<LevelController>().LaserAchievement == true
                && LevelController.GetComponent<LevelController>().AntiMatterAchievement == true
                && LevelController.GetComponent<LevelController>().ElectroAchievement == true
                && LevelController.GetComponent<LevelController>().KelvinAchievement == true
                && LevelController.GetComponent<LevelController>().QuantumAchievement == true)
            {
                AchievementAllSuper = true;
                this.FirstAchievementAllSuper = AchievementAllSuper;
            }
        }
    }

    /// <summary>
    /// Awake calls this. Clearing every First flag makes the Check methods report nothing until a
    /// later SaveScore earns something.
    /// </summary>
    public void FirstCheckReset()//Used to Make Sure Booleans are all false
    {
        FirstCompleteStage = false;
        FirstCompleteStagePerfect = false;
        FirstCompleteEasy = false;
        FirstCompleteEasyPerfect = false;
        FirstCompleteMedium = false;
        FirstCompleteMediumPerfect = false;
        FirstCompleteHard = false;
        FirstCompleteHardPerfect = false;

        FirstAchievementRailgun = false;
        FirstAchievementLaser = false;
        FirstAchievementAntiMatter = false;
        FirstAchievementElectro = false;
        FirstAchievementKelvin = false;
        FirstAchievementQuantum = false;
        FirstAchievementAllSuper = false;
    }

    /// <summary>
    /// The single stage check uses the passed lives and level. The difficulty checks use this
    /// object's per-level lives fields, which is why SaveScore updates the current level's field
    /// before calling this. Each flag is checked only while it is false, and its First flag is set
    /// with it.
    /// </summary>
    public void SetAchievements(int LivesIN, int CurrentLevelIN) //Checks if achievement should be true
    {
        if (CompleteStagePerfect == false) //Perfect Single Stage
        {
            // && binds tighter than ||, so the test passes for 15 lives on any level, or for 10 on
            // level 1, 1 on level 21, 1 on level 30 or 5 on level 31. Example: level 31 with 5
            // lives passes, and level 2 with 10 lives fails.
            if (LivesIN == 15 || (LivesIN == 10 && CurrentLevelIN == 1 || LivesIN == 1 &&
                        CurrentLevelIN == 21 || LivesIN == 1 && CurrentLevelIN == 30 ||
                        LivesIN == 5 && CurrentLevelIN == 31))//Checks for full lives, or the full lives of Level1 (10), Level21 (1), Level30 (1) or Level31 (5)
            {
                CompleteStagePerfect = true;
                this.FirstCompleteStagePerfect = true;
            }
        }

        if (CompleteEasy == false)//Defines the Achievements based on number of levels completed lore 1 hearts
        {
            // Covers levels 1 to 11. Any of them with 0 stored lives, including a level never
            // saved, keeps this flag false.
            if (this.Level_1_Lives >= 1 && this.Level_2_Lives >= 1 && this.Level_3_Lives >= 1 &&
                this.Level_4_Lives >= 1 && this.Level_5_Lives >= 1 && this.Level_6_Lives >= 1 &&
                this.Level_7_Lives >= 1 && this.Level_8_Lives >= 1 && this.Level_9_Lives >= 1 &&
                this.Level_10_Lives >= 1 && this.Level_11_Lives >= 1 )
            {
                CompleteEasy = true;
                this.FirstCompleteEasy = true;
            }
        }

        if (CompleteEasyPerfect == false)//Defines the Achievements based on perfect number of levels completed (10 lives left on level1)
        {
            // Level 1 needs exactly 10 lives and levels 2 to 11 need exactly 15. A later run with
            // fewer lives overwrites the stored value, so this check can only pass once every one
            // of these levels has been saved again at full lives.
            if (this.Level_1_Lives == 10 && this.Level_2_Lives == 15 && this.Level_3_Lives == 15 &&
                this.Level_4_Lives == 15 && this.Level_5_Lives == 15 && this.Level_6_Lives == 15 &&
                this.Level_7_Lives == 15 && this.Level_8_Lives == 15 && this.Level_9_Lives == 15 &&
                this.Level_10_Lives == 15 && this.Level_11_Lives == 15)
            {
                CompleteEasyPerfect = true;
                this.FirstCompleteEasyPerfect = true;
            }
        }

        if (CompleteMedium == false)
        {
            // Covers levels 12 to 23, each needing at least 1 stored life.
            if (this.Level_12_Lives >= 1 && this.Level_13_Lives >= 1 && this.Level_14_Lives >= 1 &&
                this.Level_15_Lives >= 1 && this.Level_16_Lives >= 1 && this.Level_17_Lives >= 1 &&
                this.Level_18_Lives >= 1 && this.Level_19_Lives >= 1 && this.Level_20_Lives >= 1 &&
                this.Level_21_Lives >= 1 && this.Level_22_Lives >= 1 && this.Level_23_Lives >= 1)
            {
                this.CompleteMedium = true;
                this.FirstCompleteMedium = true;
            }
        }

        if (CompleteMediumPerfect == false)
        {
            // Level 21 counts as perfect at 1 life, the same value as in the single stage check;
            // the other levels need 15.
            if (this.Level_12_Lives == 15 && this.Level_13_Lives == 15 && this.Level_14_Lives == 15 &&
                this.Level_15_Lives == 15 && this.Level_16_Lives == 15 && this.Level_17_Lives == 15 &&
                this.Level_18_Lives == 15 && this.Level_19_Lives == 15 && this.Level_20_Lives == 15 &&
                this.Level_21_Lives == 1 && this.Level_22_Lives == 15 && this.Level_23_Lives == 15)
            {
                this.CompleteMediumPerfect = true;
                this.FirstCompleteMediumPerfect = true;
            }
        }

        if (CompleteHard == false)
        {
            // Covers levels 24 to 37, fourteen levels, each needing at least 1 stored life.
            if (this.Level_24_Lives >= 1 && this.Level_25_Lives >= 1 && this.Level_26_Lives >= 1 &&
                this.Level_27_Lives >= 1 && this.Level_28_Lives >= 1 && this.Level_29_Lives >= 1 &&
                this.Level_30_Lives >= 1 && this.Level_31_Lives >= 1 && this.Level_32_Lives >= 1 &&
                this.Level_33_Lives >= 1 && this.Level_34_Lives >= 1 && this.Level_35_Lives >= 1 &&
                this.Level_36_Lives >= 1 && this.Level_37_Lives >= 1)
            {
                this.CompleteHard = true;
                this.FirstCompleteHard = true;
            }
        }

        if (CompleteHardPerfect == false)
        {
            // Level 30 needs 1 life and level 31 needs 5, the same values as in the single stage
            // check; the others need 15.
            if (this.Level_24_Lives == 15 && this.Level_25_Lives == 15 && this.Level_26_Lives == 15 &&
                this.Level_27_Lives == 15 && this.Level_28_Lives == 15 && this.Level_29_Lives == 15 &&
                this.Level_30_Lives == 1 && this.Level_31_Lives == 5 && this.Level_32_Lives == 15 &&
                this.Level_33_Lives == 15 && this.Level_34_Lives == 15 && this.Level_35_Lives == 15 &&
                this.Level_36_Lives == 15 && this.Level_37_Lives == 15)
            {
                this.CompleteHardPerfect = true;
                this.FirstCompleteHardPerfect = true;
            }
        }
    }

    /// <summary>
    /// Each Check method returns a First flag. The flag is true from the save that earned the
    /// achievement until FirstCheckReset runs, while the lasting achievement stays in the public
    /// field.
    /// </summary>
    public bool CheckCompleteStage() //Used to deetermine if the current play is a fist time player (1 Level)
    {
        return this.FirstCompleteStage;
    }

    public bool CheckCompleteStagePerfect() //1 level with full amount of lives
    {
        return this.FirstCompleteStagePerfect;
    }

    public bool CheckEasyComplete() //Easy Mode Completed
    {
        return this.FirstCompleteEasy;
    }

    public bool CheckEasyCompletePerfect() //Easy Mode Completed Perfect
    {
        return this.FirstCompleteEasyPerfect;
    }

    public bool CheckMediumComplete() //Medium Mode Completed
    {
        return this.FirstCompleteMedium;
    }

    public bool CheckMediumCompletePerfect() //Medium Mode Completed Perfect
    {
        return this.FirstCompleteMediumPerfect;
    }

    public bool CheckHardComplete() //Hard Mode Completed
    {
        return this.FirstCompleteHard;
    }

    public bool CheckHardCompletePerfect() //Hand Mode Completed Perfect
    {
        return this.FirstCompleteHardPerfect;
    }

    /// <summary>
    /// The turret Check methods follow the same rule, with their flags set by
    /// SetTurretAchievements.
    /// </summary>
    public bool CheckFirstRailgun() //Used to Detect Achievement
    {
        return this.FirstAchievementRailgun;
    } //<--To Achievement from turret build

    public bool CheckFirstLaser() //Used to Detect Achievement
    {
        return this.FirstAchievementLaser;
    } //<--To Achievement from turret build

    public bool CheckFirstAntiMatter() //Used to Detect Achievement
    {
        return this.FirstAchievementAntiMatter;
    } //<--To Achievement from turret build

    public bool CheckFirstElectro() //Used to Detect Achievement
    {
        return this.FirstAchievementElectro;
    } //<--To Achievement from turret build

    public bool CheckFirstKelvin() //Used to Detect Achievement
    {
        return this.FirstAchievementKelvin;
    } //<--To Achievement from turret build

    public bool CheckFirstQuantum() //Used to Detect Achievement
    {
        return this.FirstAchievementQuantum;
    } //<--To Achievement from turret build

    public bool CheckFirstAllSuper() //Used to Detect Achievement
    {
        return this.FirstAchievementAllSuper;
    } //<--To Achievement from turret build

    /// <summary>
    /// The value is not written to the save file, and the next Awake sets it back to true.
    /// </summary>
    public void AdjustSound(bool SoundState) //Sets SoundState
    {
        this.SoundStatus = SoundState;
    }

    /// <summary>
    /// The new value reaches the file on the next SaveScore, because LoadScore leaves TouchStatus
    /// alone while a save is running.
    /// </summary>
    public void AdjustTouch(bool TouchState)//Sets TouchState
    {
        this.TouchStatus = TouchState;
    }

    /// <summary>
    /// Both values exist only in memory and carry across scene loads with this object.
    /// </summary>
    public void ReturnMenu(int StageIN) //Sets Location for Setting msg after first return to Menu
    {
        Returning = true;
        StageCode = StageIN;
    }

    /// <summary>
    /// Sets StageCode to 0, not to the 1 that Awake starts with.
    /// </summary>
    public void ResetMenu() //Resets ReturningMenu
    {
        Returning = false;
        StageCode = 0;
    }

    /// <summary>
    /// Copies the save file into this object. If the file is missing, empty or unreadable, every
    /// field keeps its current value.
    /// </summary>
    public void LoadScore() //Loads Save File
    {
        // A missing file leaves every field as it is; Awake normally creates the file first.
        if (File.Exists(Application.persistentDataPath + "/ParticleShield.dat"))//Checks if there is a save file
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new ScoreTableBinder();//Restricts the save file to the score table
            FileStream file = File.Open(Application.persistentDataPath + "/ParticleShield.dat", FileMode.Open);//Opens save file if exists

            // The empty file made by Awake takes this branch until the first SaveScore writes a
            // table into it.
            if (file.Length == 0)//Checks if filelength is Empty
            {
                file.Close(); //Shouldn't occur, but does sometimes
            }
            else
            {
                // A file that holds anything but a ScoreTable or is cut short is closed unread, as an
                // empty one is. The fields below are then left unchanged, and SaveScore can write
                // the file anew.
                ScoreTable Table;
                // Only SerializationException is caught. Any other exception still passes through
                // finally, which closes the stream, and then leaves LoadScore.
                try
                {
                    Table = (ScoreTable)bf.Deserialize(file);//Puts data back into Table
                }
                catch (SerializationException)
                {
                    // The finally block runs before the return, so the stream is closed on this
                    // path too.
                    return;
                }
                finally
                {
                    file.Close();
                }

                //Sets Levels from Table to save scores for various Levels
                this.Level_1 = Table.Level_1;
                // Every field below is overwritten from the table, so changes made in memory since
                // the last save are replaced by the saved values. SaveScore relies on this so that
                // it starts from the file.
                this.Level_2 = Table.Level_2;
                this.Level_3 = Table.Level_3;
                this.Level_4 = Table.Level_4;
                this.Level_5 = Table.Level_5;
                this.Level_6 = Table.Level_6;
                this.Level_7 = Table.Level_7;
                this.Level_8 = Table.Level_8;
                this.Level_9 = Table.Level_9;
                this.Level_10 = Table.Level_10;
                this.Level_11 = Table.Level_11;
                this.Level_12 = Table.Level_12;
                this.Level_13 = Table.Level_13;
                this.Level_14 = Table.Level_14;
                this.Level_15 = Table.Level_15;
                this.Level_16 = Table.Level_16;
                this.Level_17 = Table.Level_17;
                this.Level_18 = Table.Level_18;
                this.Level_19 = Table.Level_19;
                this.Level_20 = Table.Level_20;
                this.Level_21 = Table.Level_21;
                this.Level_22 = Table.Level_22;
                this.Level_23 = Table.Level_23;
                this.Level_24 = Table.Level_24;
                this.Level_25 = Table.Level_25;
                this.Level_26 = Table.Level_26;
                this.Level_27 = Table.Level_27;
                this.Level_28 = Table.Level_28;
                this.Level_29 = Table.Level_29;
                this.Level_30 = Table.Level_30;
                this.Level_31 = Table.Level_31;
                this.Level_32 = Table.Level_32;
                this.Level_33 = Table.Level_33;
                this.Level_34 = Table.Level_34;
                this.Level_35 = Table.Level_35;
                this.Level_36 = Table.Level_36;
                this.Level_37 = Table.Level_37;
                //Sets Lives from Table to save lives were saved from the Save File
                this.Level_1_Lives = Table.Level_1_Lives;
                this.Level_2_Lives = Table.Level_2_Lives;
                this.Level_3_Lives = Table.Level_3_Lives;
                this.Level_4_Lives = Table.Level_4_Lives;
                this.Level_5_Lives = Table.Level_5_Lives;
                this.Level_6_Lives = Table.Level_6_Lives;
                this.Level_7_Lives = Table.Level_7_Lives;
                this.Level_8_Lives = Table.Level_8_Lives;
                this.Level_9_Lives = Table.Level_9_Lives;
                this.Level_10_Lives = Table.Level_10_Lives;
                this.Level_11_Lives = Table.Level_11_Lives;
                this.Level_12_Lives = Table.Level_12_Lives;
                this.Level_13_Lives = Table.Level_13_Lives;
                this.Level_14_Lives = Table.Level_14_Lives;
                this.Level_15_Lives = Table.Level_15_Lives;
                this.Level_16_Lives = Table.Level_16_Lives;
                this.Level_17_Lives = Table.Level_17_Lives;
                this.Level_18_Lives = Table.Level_18_Lives;
                this.Level_19_Lives = Table.Level_19_Lives;
                this.Level_20_Lives = Table.Level_20_Lives;
                this.Level_21_Lives = Table.Level_21_Lives;
                this.Level_22_Lives = Table.Level_22_Lives;
                this.Level_23_Lives = Table.Level_23_Lives;
                this.Level_24_Lives = Table.Level_24_Lives;
                this.Level_25_Lives = Table.Level_25_Lives;
                this.Level_26_Lives = Table.Level_26_Lives;
                this.Level_27_Lives = Table.Level_27_Lives;
                this.Level_28_Lives = Table.Level_28_Lives;
                this.Level_29_Lives = Table.Level_29_Lives;
                this.Level_30_Lives = Table.Level_30_Lives;
                this.Level_31_Lives = Table.Level_31_Lives;
                this.Level_32_Lives = Table.Level_32_Lives;
                this.Level_33_Lives = Table.Level_33_Lives;
                this.Level_34_Lives = Table.Level_34_Lives;
                this.Level_35_Lives = Table.Level_35_Lives;
                this.Level_36_Lives = Table.Level_36_Lives;
                this.Level_37_Lives = Table.Level_37_Lives;
                //Sets Achievements from Table to save Achievements from Save File
                this.CompleteStage = Table.CompleteStage;
                this.CompleteStagePerfect = Table.CompleteStagePerfect;
                this.CompleteEasy = Table.CompleteEasy;
                this.CompleteEasyPerfect = Table.CompleteEasyPerfect;
                this.CompleteMedium = Table.CompleteMedium;
                this.CompleteMediumPerfect = Table.CompleteMediumPerfect;
                this.CompleteHard = Table.CompleteHard;
                this.CompleteHardPerfect = Table.CompleteHardPerfect;

                this.AchievementRailgun = Table.AchievementRailgun;
                this.AchievementLaser = Table.AchievementLaser;
                this.AchievementAntiMatter = Table.AchievementAntiMatter;
                this.AchievementElectro = Table.AchievementElectro;
                this.AchievementKelvin = Table.AchievementKelvin;
                this.AchievementQuantum = Table.AchievementQuantum;
                this.AchievementAllSuper = Table.AchievementAllSuper;

                // Outside a save, the stored control choice replaces the in-memory one. During
                // SaveScore the in-memory value is kept, so a change made through AdjustTouch is
                // the value that gets written.
                if (Saving == false) //Restores the controls unless the player is saving
                {
                    TouchStatus = Table.TouchStatus;
                }
            }
        }
    }
}
