/*
 * Fills a grid of 37 level score labels when the scene starts. Start calls PopulateScores, which
 * first asks the shared ScoreController.ScoreControl instance to LoadScore and then copies each of
 * its Level_1 to Level_37 values into the Text field of the same number. Nothing refreshes the
 * labels afterwards, so a score that changes while this object is alive shows only when Start runs
 * again on a new instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScore : MonoBehaviour {

	/// <summary>
	/// Each of these 37 labels is assigned in the Inspector and pairs by number with the
	/// ScoreController field of the same name; an unassigned one makes PopulateScores throw a
	/// NullReferenceException at its line, so that label and every one after it stay unset.
	/// </summary>
	public Text Level_1;
	public Text Level_2;
	public Text Level_3;
	public Text Level_4;
	public Text Level_5;
	public Text Level_6;
	public Text Level_7;
	public Text Level_8;
	public Text Level_9;
	public Text Level_10;
	public Text Level_11;
	public Text Level_12;
	public Text Level_13;
	public Text Level_14;
	public Text Level_15;
	public Text Level_16;
	public Text Level_17;
	public Text Level_18;
	public Text Level_19;
	public Text Level_20;
	public Text Level_21;
	public Text Level_22;
	public Text Level_23;
	public Text Level_24;
	public Text Level_25;
	public Text Level_26;
	public Text Level_27;
	public Text Level_28;
	public Text Level_29;
	public Text Level_30;
	public Text Level_31;
	public Text Level_32;
	public Text Level_33;
	public Text Level_34;
	public Text Level_35;
	public Text Level_36;
	public Text Level_37;
	
	void Start () {
		PopulateScores ();
	}
	
	void PopulateScores () {

		// LoadScore runs before any field is read, so the values copied below are whatever
		// ScoreControl holds once it returns; if ScoreControl is null this line throws and no
		// label is filled.
		ScoreController.ScoreControl.LoadScore ();

		// Concatenating with string.Empty turns the stored value into its text form, for example a
		// value of 1200 shows as "1200".
		Level_1.text = ScoreController.ScoreControl.Level_1 + string.Empty;
		Level_2.text = ScoreController.ScoreControl.Level_2 + string.Empty;
		Level_3.text = ScoreController.ScoreControl.Level_3 + string.Empty;
		Level_4.text = ScoreController.ScoreControl.Level_4 + string.Empty;
		Level_5.text = ScoreController.ScoreControl.Level_5 + string.Empty;
		Level_6.text = ScoreController.ScoreControl.Level_6 + string.Empty;
		Level_7.text = ScoreController.ScoreControl.Level_7 + string.Empty;
		Level_8.text = ScoreController.ScoreControl.Level_8 + string.Empty;
		Level_9.text = ScoreController.ScoreControl.Level_9 + string.Empty;
		Level_10.text = ScoreController.ScoreControl.Level_10 + string.Empty;
		Level_11.text = ScoreController.ScoreControl.Level_11 + string.Empty;
		Level_12.text = ScoreController.ScoreControl.Level_12 + string.Empty;
		Level_13.text = ScoreController.ScoreControl.Level_13 + string.Empty;
		Level_14.text = ScoreController.ScoreControl.Level_14 + string.Empty;
		Level_15.text = ScoreController.ScoreControl.Level_15 + string.Empty;
		Level_16.text = ScoreController.ScoreControl.Level_16 + string.Empty;
		Level_17.text = ScoreController.ScoreControl.Level_17 + string.Empty;
		Level_18.text = ScoreController.ScoreControl.Level_18 + string.Empty;
		Level_19.text = ScoreController.ScoreControl.Level_19 + string.Empty;
		Level_20.text = ScoreController.ScoreControl.Level_20 + string.Empty;
		Level_21.text = ScoreController.ScoreControl.Level_21 + string.Empty;
		Level_22.text = ScoreController.ScoreControl.Level_22 + string.Empty;
		Level_23.text = ScoreController.ScoreControl.Level_23 + string.Empty;
		Level_24.text = ScoreController.ScoreControl.Level_24 + string.Empty;
		Level_25.text = ScoreController.ScoreControl.Level_25 + string.Empty;
		Level_26.text = ScoreController.ScoreControl.Level_26 + string.Empty;
		Level_27.text = ScoreController.ScoreControl.Level_27 + string.Empty;
		Level_28.text = ScoreController.ScoreControl.Level_28 + string.Empty;
		Level_29.text = ScoreController.ScoreControl.Level_29 + string.Empty;
		Level_30.text = ScoreController.ScoreControl.Level_30 + string.Empty;
		Level_31.text = ScoreController.ScoreControl.Level_31 + string.Empty;
		Level_32.text = ScoreController.ScoreControl.Level_32 + string.Empty;
		Level_33.text = ScoreController.ScoreControl.Level_33 + string.Empty;
		Level_34.text = ScoreController.ScoreControl.Level_34 + string.Empty;
		Level_35.text = ScoreController.ScoreControl.Level_35 + string.Empty;
		Level_36.text = ScoreController.ScoreControl.Level_36 + string.Empty;
		Level_37.text = ScoreController.ScoreControl.Level_37 + string.Empty;

	}	
}
