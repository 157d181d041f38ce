/*
 * Manages the six super-ability panels and buttons for the selected turret. Awake starts every
 * super button disabled. SuperDisableCheck always resets first, hiding all six panels and
 * disabling all six buttons, then shows only the panel for the turret type found by its tag and
 * enables that type's button when the turret is at level 5 or above, its type is off cooldown in
 * the CountDown component and no upgrade is running. A null or unrecognised turret therefore
 * leaves everything hidden and disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SuperManager : MonoBehaviour {
	
	
	public Button RailgunSuper;
	public Button LaserSuper;
	public Button AntimatterSuper;
	public Button KelvinSuper;
	public Button ElectroSuper;
	public Button QuantumSuper;
	
	public GameObject RailgunSuperUI;
	public GameObject LaserSuperUI;
	public GameObject AntiMatterSuperUI;
	public GameObject KelvinSuperUI;
	public GameObject ElectroSuperUI;
	public GameObject QuantumSuperUI;
	
	public Text RailgunSuperCounter;
	public Text LaserSuperCounter;
	public Text AntiMatterSuperCounter;
	public Text KelvinSuperCounter;
	public Text ElectroSuperCounter;
	public Text QuantumSuperCounter;
	
	/// <summary>
	/// Scratch copy of the selected turret's UpgradeLevel, overwritten on each SuperDisableCheck
	/// call that matches a tag.
	/// </summary>
	int TurretLevel;
	
	void Awake() {
		
		// Buttons start disabled so none can be pressed before SuperDisableCheck has checked a
		// turret.
		RailgunSuper.interactable = false;
		LaserSuper.interactable = false;
		AntimatterSuper.interactable = false;
		KelvinSuper.interactable = false;
		ElectroSuper.interactable = false;
		QuantumSuper.interactable = false;
		
	}
	
	void ResetSuperUI(){
		RailgunSuperUI.SetActive (false);
		LaserSuperUI.SetActive (false);
		AntiMatterSuperUI.SetActive (false);
		KelvinSuperUI.SetActive (false);
		ElectroSuperUI.SetActive (false);
		QuantumSuperUI.SetActive (false);
		
		RailgunSuper.interactable = false;
		LaserSuper.interactable = false;
		AntimatterSuper.interactable = false;
		KelvinSuper.interactable = false;
		ElectroSuper.interactable = false;
		QuantumSuper.interactable = false;
	}
	
	public void SuperDisableCheck(GameObject Turret){
		// Resetting first means switching from one turret type to another never leaves the
		// previous type's panel visible or its button enabled.
		ResetSuperUI ();
		if (Turret == null) ;
		else if (Turret.tag.Contains ("RailGun")) {
						TurretLevel = Turret.GetComponent<RailGun> ().UpgradeLevel;
						RailgunSuperUI.SetActive (true);
			// GetComponentInParent searches this object and then its parents, so a CountDown must
			// sit on one of them. Example: level 5, RailgunCoolDown false and no upgrade in
			// progress enables the button; at level 4 the panel still shows but the button stays
			// disabled.
			if (TurretLevel >= 5 && !GetComponentInParent<CountDown>().RailgunCoolDown && !Turret.GetComponent<RailGun>().UpgradeInProgress ) {
								RailgunSuper.interactable = true;
						} 
				} else if (Turret.tag.Contains ("TurretLaser")) {
						TurretLevel = Turret.GetComponent<PlasmaLaserScript> ().UpgradeLevel;
						LaserSuperUI.SetActive (true);
			if (TurretLevel >= 5 && !GetComponentInParent<CountDown>().LaserCoolDown && !Turret.GetComponent<PlasmaLaserScript>().UpgradeInProgress ) {

								LaserSuper.interactable = true;
						} 					
				} else if (Turret.tag.Contains ("TurretAntiMatter")) {
						TurretLevel = Turret.GetComponent<AntiMatterTurretScript> ().UpgradeLevel;
						AntiMatterSuperUI.SetActive (true);
			if (TurretLevel >= 5 && !GetComponentInParent<CountDown>().AntiMatterCoolDown && !Turret.GetComponent<AntiMatterTurretScript>().UpgradeInProgress ) {

								AntimatterSuper.interactable = true;
						} 
				} else if (Turret.tag.Contains ("TurretKelvin")) {
						TurretLevel = Turret.GetComponent<AbsoluteKelvinScript> ().UpgradeLevel;
						KelvinSuperUI.SetActive (true);
			if (TurretLevel >= 5 && !GetComponentInParent<CountDown>().KelvinCoolDown && !Turret.GetComponent<AbsoluteKelvinScript>().UpgradeInProgress ) {

								KelvinSuper.interactable = true;
						} 
				} else if (Turret.tag.Contains ("TurretElectro")) {
						TurretLevel = Turret.GetComponent<ElectroScript> ().UpgradeLevel;
						ElectroSuperUI.SetActive (true);
			if (TurretLevel >= 5 && !GetComponentInParent<CountDown>().ElectroCoolDown && !Turret.GetComponent<ElectroScript>().UpgradeInProgress ) {

								ElectroSuper.interactable = true;
						} 
				} else if (Turret.tag.Contains ("TurretQuantum")) {
						TurretLevel = Turret.GetComponent<QuantumComputerScript> ().UpgradeLevel;
						QuantumSuperUI.SetActive (true);
			if (TurretLevel >= 5 && !GetComponentInParent<CountDown>().QuantumCoolDown && !Turret.GetComponent<QuantumComputerScript>().UpgradeInProgress ) {

								QuantumSuper.interactable = true;
						} 

				} 
	}
}
