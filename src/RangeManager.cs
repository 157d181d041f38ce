/*
 * Keeps the range button on this object in step with the selected turret. Both public checks pick
 * the turret's script by testing its tag with Contains in a fixed order, so the first matching
 * name wins, and an unknown tag or a null turret changes nothing. RangeDisableCheck sets the
 * button to the opposite of the turret's SuperActive flag, while RangeCheck can only turn the
 * button on, and only for the turret LevelController reports as LastTurret. RangeEnable turns it
 * on unconditionally.
 */
using UnityEngine;
using UnityEngine.UI;

public class RangeManager : MonoBehaviour {

	Button ButtonRange;
	GameObject GameControllerIn;
	
	void Awake(){
		
		ButtonRange = GetComponent<Button> ();
		GameControllerIn = GameObject.FindGameObjectWithTag ("GameController");
	}
	
	void Update(){
	}
	
	/// <summary>
	/// Example: a Laser turret with SuperActive true turns the button off; once SuperActive is
	/// false, a later call turns it on again.
	/// </summary>
	public void RangeDisableCheck(GameObject Turret){
		if (Turret == null) ;
		else if (Turret.tag.Contains ("RailGun")) {
						if (Turret.GetComponent<RailGun> ().SuperActive) {
								ButtonRange.interactable = false;
			
						} else {
								ButtonRange.interactable = true;
			
			
						}
				} else if (Turret.tag.Contains ("TurretLaser")) {
						if (Turret.GetComponent<PlasmaLaserScript> ().SuperActive) {
								ButtonRange.interactable = false;
			
						} else {
								ButtonRange.interactable = true;
			
			
						}
				} else if (Turret.tag.Contains ("TurretAntiMatter")) {
						if (Turret.GetComponent<AntiMatterTurretScript> ().SuperActive) {
								ButtonRange.interactable = false;
			
						} else {
								ButtonRange.interactable = true;
			
			
						}
				} else if (Turret.tag.Contains ("TurretKelvin")) {
						if (Turret.GetComponent<AbsoluteKelvinScript> ().SuperActive) {
								ButtonRange.interactable = false;
			
						} else {
								ButtonRange.interactable = true;
			
			
						}
				} else if (Turret.tag.Contains ("TurretElectro")) {
						if (Turret.GetComponent<ElectroScript> ().SuperActive) {
								ButtonRange.interactable = false;
			
						} else {
								ButtonRange.interactable = true;
			
			
						}
				} else if (Turret.tag.Contains ("TurretQuantum")) {
						if (Turret.GetComponent<QuantumComputerScript> ().SuperActive) {
								ButtonRange.interactable = false;
			
						} else {
								ButtonRange.interactable = true;
			
			
						}
				}			
	}
	
	/// <summary>
	/// Enables only, never disables: a turret whose super is active, or which is not LastTurret(),
	/// leaves the button as it was, so a call for a turret other than the current selection has no
	/// effect.
	/// </summary>
	public void RangeCheck(GameObject Turret){
		if (Turret == null) ;
		else if (Turret.tag.Contains ("RailGun")) {
			// Equals here matches only the very same GameObject returned by LastTurret(), not
			// another turret of the same kind.
			if(Turret.GetComponent<RailGun>().SuperActive == false && Turret.Equals(GameControllerIn.GetComponent<LevelController>().LastTurret()))
			{
				ButtonRange.interactable = true;
			}
		} else if (Turret.tag.Contains ("TurretLaser")) {
			if(Turret.GetComponent<PlasmaLaserScript>().SuperActive == false && Turret.Equals(GameControllerIn.GetComponent<LevelController>().LastTurret()))
			{
				ButtonRange.interactable = true;
			}
		} else if (Turret.tag.Contains ("TurretAntiMatter")) {
			if(Turret.GetComponent<AntiMatterTurretScript>().SuperActive == false && Turret.Equals(GameControllerIn.GetComponent<LevelController>().LastTurret()))
			{
				ButtonRange.interactable = true;
			}
		} else if (Turret.tag.Contains ("TurretKelvin")) {
			if(Turret.GetComponent<AbsoluteKelvinScript>().SuperActive == false && Turret.Equals(GameControllerIn.GetComponent<LevelController>().LastTurret()))
			{
				ButtonRange.interactable = true;
			}
		} else if (Turret.tag.Contains ("TurretElectro")) {
			if(Turret.GetComponent<ElectroScript>().SuperActive == false && Turret.Equals(GameControllerIn.GetComponent<LevelController>().LastTurret()))
			{
				ButtonRange.interactable = true;
			}
		} else if (Turret.tag.Contains ("TurretQuantum")) {
			if(Turret.GetComponent<QuantumComputerScript>().SuperActive == false && Turret.Equals(GameControllerIn.GetComponent<LevelController>().LastTurret()))
			{
				ButtonRange.interactable = true;
			}
		} 
	}
	
	public void RangeEnable(){
		GetComponent<Button> ().interactable = true;
	}
}
