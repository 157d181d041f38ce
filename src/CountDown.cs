using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Super ability cooldowns, one flag per turret kind. SuperManager reads the flags to keep a
/// kind's super button off while its cooldown runs.
/// </summary>
public class CountDown : MonoBehaviour {
	
	public bool RailgunCoolDown;
	public bool LaserCoolDown;
	public bool AntiMatterCoolDown;
	public bool KelvinCoolDown;
	public bool ElectroCoolDown;
	public bool QuantumCoolDown;
	
	/// <summary>
	/// TurretType follows SuperCoolDownTime: 0 RailGun, 1 Laser, 2 AntiMatter, 3 Kelvin, 4 Electro,
	/// 5 Quantum. The counter shows the whole seconds left, and empties when the cooldown ends.
	/// </summary>
	public IEnumerator CountdownTimer(int TurretType, float CoolDownTime, Button SuperButton, Text Counter)
	{
		SetCoolDown(TurretType, true);
		// Scaled time, so a paused game holds the cooldown.
		float EndTime = Time.time + CoolDownTime;
		while(Time.time < EndTime)
		{
			SuperButton.interactable = false;
			Counter.text = Mathf.CeilToInt(EndTime - Time.time) + string.Empty;
			yield return null;
		}
		SetCoolDown(TurretType, false);
		Counter.text = string.Empty;
		// The button then follows the rule for whichever turret is selected now.
		LevelController Level = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelController>();
		Level.CommandMenu.GetComponent<SuperManager>().SuperDisableCheck(Level.LastTurret());
	}
	
	void SetCoolDown(int TurretType, bool CoolDownStatus)
	{
		if(TurretType == 0)
		{
			RailgunCoolDown = CoolDownStatus;
		}
		else if(TurretType == 1)
		{
			LaserCoolDown = CoolDownStatus;
		}
		else if(TurretType == 2)
		{
			AntiMatterCoolDown = CoolDownStatus;
		}
		else if(TurretType == 3)
		{
			KelvinCoolDown = CoolDownStatus;
		}
		else if(TurretType == 4)
		{
			ElectroCoolDown = CoolDownStatus;
		}
		else if(TurretType == 5)
		{
			QuantumCoolDown = CoolDownStatus;
		}
	}
}
