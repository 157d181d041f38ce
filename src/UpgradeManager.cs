/*
 * Controls the upgrade button and its cost label for the selected turret. UpgradeDisableCheck
 * turns the button off when the turret is at level 5 or above or already upgrading, and records
 * its level in TurretLevel; UpgradeTimeCheck can only turn the button back on, and reads that
 * recorded level rather than the turret's own, so it depends on UpgradeDisableCheck having run for
 * the same turret. UpgradeCostDisplay looks up the price of the next level in LevelController's
 * cost arrays and writes it to the child Text. Tag tests use Contains in a fixed order, and the
 * first match wins.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour {

	Button ButtonUpgrade;
	/// <summary>
	/// Shared between UpgradeDisableCheck, which writes it, and UpgradeTimeCheck, which reads it;
	/// it starts at 0, so before any write the level test in UpgradeTimeCheck always passes.
	/// </summary>
	int TurretLevel;
	GameObject GameControllerIn;
	Text CostText;

	void Awake(){

		ButtonUpgrade = GetComponent<Button> ();
		GameControllerIn = GameObject.FindGameObjectWithTag ("GameController");
		// The first Text on this object or its children holds the cost written by
		// UpgradeCostDisplay.
		CostText = GetComponentInChildren <Text> ();
	}

	/// <summary>
	/// Unlike the other checks there is no null test here, so Turret must be non-null. It only
	/// disables: a turret below level 5 with no upgrade running leaves the button as it was, and an
	/// unmatched tag leaves TurretLevel at its previous value.
	/// </summary>
	public void UpgradeDisableCheck(GameObject Turret){
		if (Turret.tag.Contains ("RailGun")) {
						TurretLevel = Turret.GetComponent<RailGun> ().UpgradeLevel;
						if (TurretLevel >= 5 || Turret.GetComponent<RailGun>().UpgradeInProgress == true) {
								ButtonUpgrade.interactable = false;
						}
				} else if (Turret.tag.Contains ("TurretLaser")) {
						TurretLevel = Turret.GetComponent<PlasmaLaserScript> ().UpgradeLevel;
						if (TurretLevel >= 5 || Turret.GetComponent<PlasmaLaserScript>().UpgradeInProgress == true) {
								ButtonUpgrade.interactable = false;
						}
			
				} else if (Turret.tag.Contains ("TurretAntiMatter")) {
						TurretLevel = Turret.GetComponent<AntiMatterTurretScript> ().UpgradeLevel;
						if (TurretLevel >= 5 || Turret.GetComponent<AntiMatterTurretScript>().UpgradeInProgress == true) {
								ButtonUpgrade.interactable = false;
						}
			
				} else if (Turret.tag.Contains ("TurretKelvin")) {
						TurretLevel = Turret.GetComponent<AbsoluteKelvinScript> ().UpgradeLevel;
						if (TurretLevel >= 5 || Turret.GetComponent<AbsoluteKelvinScript>().UpgradeInProgress == true) {
								ButtonUpgrade.interactable = false;
						}
			
				} else if (Turret.tag.Contains ("TurretElectro")) {
						TurretLevel = Turret.GetComponent<ElectroScript> ().UpgradeLevel;
						if (TurretLevel >= 5 || Turret.GetComponent<ElectroScript>().UpgradeInProgress == true) {
								ButtonUpgrade.interactable = false;
						}
			
				} else if (Turret.tag.Contains ("TurretQuantum")) {
						TurretLevel = Turret.GetComponent<QuantumComputerScript> ().UpgradeLevel;
						if (TurretLevel >= 5 || Turret.GetComponent<QuantumComputerScript>().UpgradeInProgress == true) {
								ButtonUpgrade.interactable = false;		
						}
				} 
	}



		public void UpgradeTimeCheck(GameObject Turret) {
			
				if (Turret == null) ;
				else if (Turret.tag.Contains ("RailGun")) {
						// Example: after UpgradeDisableCheck recorded level 3 for this turret, the
						// button turns on once its upgrade finishes, provided it is still
						// LevelController's LastTurret().
						if (TurretLevel < 5 && Turret.GetComponent<RailGun>().UpgradeInProgress == false && Turret.Equals (GameControllerIn.GetComponent<LevelController> ().LastTurret ()) ) { 
								ButtonUpgrade.interactable = true; 
						}
				} else if (Turret.tag.Contains ("TurretLaser")) {
						if (TurretLevel < 5 && Turret.GetComponent<PlasmaLaserScript>().UpgradeInProgress == false && Turret.Equals (GameControllerIn.GetComponent<LevelController> ().LastTurret ())  ){
								ButtonUpgrade.interactable = true; 
						}							
				} else if (Turret.tag.Contains ("TurretAntiMatter")) {
						if (TurretLevel < 5 && Turret.GetComponent<AntiMatterTurretScript>().UpgradeInProgress == false && Turret.Equals (GameControllerIn.GetComponent<LevelController> ().LastTurret ())  ) {
								ButtonUpgrade.interactable = true; 
						}
				} else if (Turret.tag.Contains ("TurretKelvin")) {
						if (TurretLevel < 5 && Turret.GetComponent<AbsoluteKelvinScript>().UpgradeInProgress == false && Turret.Equals (GameControllerIn.GetComponent<LevelController> ().LastTurret ()) ) { 

								ButtonUpgrade.interactable = true; 
						}
				} else if (Turret.tag.Contains ("TurretElectro")) {
						if (TurretLevel < 5 && Turret.GetComponent<ElectroScript>().UpgradeInProgress == false && Turret.Equals (GameControllerIn.GetComponent<LevelController> ().LastTurret ()) ) { 
								ButtonUpgrade.interactable = true; 
						}
				} else if (Turret.tag.Contains ("TurretQuantum")) {
						if (TurretLevel < 5 && Turret.GetComponent<QuantumComputerScript>().UpgradeInProgress == false && Turret.Equals (GameControllerIn.GetComponent<LevelController> ().LastTurret ())  ) { 

								ButtonUpgrade.interactable = true; 
			
						}
				} 
		}


	public void UpgradeCostDisplay(GameObject TurretIn){
		// The index order here is RailGun 0, Laser 1, AntiMatter 2, Kelvin 3, Electro 4, Quantum
		// 5, and the cost arrays must follow it. An unmatched tag falls back to index 0.
		int turretType = 0; 
		CostText.enabled = true;
		if (TurretIn == null) ;
		else if (TurretIn.tag.Contains ("RailGun")) {
			turretType = 0;
		} else if (TurretIn.tag.Contains ("TurretLaser")) {
			turretType = 1;
		} else if (TurretIn.tag.Contains ("TurretAntiMatter")) {
			turretType = 2;
		} else if (TurretIn.tag.Contains ("TurretElectro")) {
			// Electro is tested before Kelvin, but still takes index 4 from the order above.
			turretType = 4;
		} else if (TurretIn.tag.Contains ("TurretKelvin")) {
			turretType = 3;
		} else if (TurretIn.tag.Contains ("TurretQuantum")) {
			turretType = 5;
		}
		
		if (TurretIn == null) ;
		else if (TurretIn.GetComponent<Turret>().UpgradeLevel == 1) {
			CostText.text = "$" + GameControllerIn.GetComponent<LevelController>().UpgradeToLevelTwo[turretType];		
		} else if (TurretIn.GetComponent<Turret>().UpgradeLevel == 2) {
			CostText.text = "$" + GameControllerIn.GetComponent<LevelController>().UpgradeToLevelThree[turretType];	 	
		} else if (TurretIn.GetComponent<Turret>().UpgradeLevel == 3) {
			CostText.text = "$" + GameControllerIn.GetComponent<LevelController>().UpgradeToLevelFour[turretType];	 	
		} else if (TurretIn.GetComponent<Turret>().UpgradeLevel == 4){
			CostText.text = "$" + GameControllerIn.GetComponent<LevelController>().UpgradeToMax[turretType];	
		} else {
			
			// Level 5 or any level outside 1 to 4 has no next price, so the label is hidden; a
			// null turret instead leaves it enabled with its old text.
			CostText.enabled = false;
		}
	
	}
	
	public void UpgradeEnable(){
		GetComponent<Button> ().interactable = true;
	}
}
