/*
 * On start, disables each of the first six child Buttons, in hierarchy order, whose weapon flag on
 * the GameController's LevelController is false; buttons with a true flag keep their current
 * state. Index 3 is checked against ElectroActive and index 4 against KelvinActive, so the
 * children must be ordered to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrimaryUI : MonoBehaviour {
	GameObject Level;

	// Use this for initialization
	void Start () {
		Level = GameObject.FindGameObjectWithTag ("GameController");

		Button[] UIButtons = this.gameObject.GetComponentsInChildren<Button> ();
		

		
		if (!Level.GetComponent<LevelController>().RailGunActive) {
			
			UIButtons[0].interactable = false;
		}
		
		if (!Level.GetComponent<LevelController>().LaserActive) {
			
			UIButtons[1].interactable = false;
		}			
		
		if (!Level.GetComponent<LevelController>().AntiMatterActive) {
			
			UIButtons[2].interactable = false;
		}
		
		if (!Level.GetComponent<LevelController>().ElectroActive) {
			
			UIButtons[3].interactable = false;
		}
		
		if (!Level.GetComponent<LevelController>().KelvinActive) {
			
			UIButtons[4].interactable = false;
		}
		
		if (!Level.GetComponent<LevelController>().QuantumActive) {
			
			UIButtons[5].interactable = false;
		}
	}
}
