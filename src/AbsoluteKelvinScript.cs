using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turret that slows every atom in its range, more with each level and quantum boost. The super
/// slows every atom within the super range further until it ends.
/// </summary>
public class AbsoluteKelvinScript : Turret {
	
	// Added to 1 per level: 0.25 slows a level 1 turret's atoms by 1.25, a level 5 one's by 2.25.
	public float SlowPerLevel = 0.25f;
	public float SuperSlow = 4f;
	private List<Atom> SuperSlowedAtoms = new List<Atom>();
	
	void Update()
	{
		if(SuperTime <= Time.time && SuperActive)
		{
			SuperActive = false;
			foreach(Atom Slowed in SuperSlowedAtoms)
			{
				if(Slowed.gameObject.activeSelf && Slowed.SuperSlowStatus)
				{
					Slowed.SuperSpeedRestore();
				}
			}
			SuperSlowedAtoms.Clear();
			UpdateRange();
			GameControllerRange.GetComponent<LevelController>().RangeEnable();
		}
	}
	
	/// <summary>
	/// Above 1: the atom's speed is divided by it.
	/// </summary>
	public float CalculatedSpeedReduction()
	{
		return 1 + SlowPerLevel * UpgradeLevel * QuantumModifier;
	}
	
	/// <summary>
	/// Each atom is slowed once while in range; the atom's own list of Kelvin turrets records it,
	/// and a reused atom starts with that list empty.
	/// </summary>
	protected override void OnTriggerStay(Collider Enemy)
	{
		base.OnTriggerStay(Enemy);
		if(Enemy.gameObject.tag != "Atom" || !Enemy.gameObject.activeSelf || UpgradeInProgress || HoverMode)
		{
			return;
		}
		Atom Target = Enemy.GetComponent<Atom>();
		if(SuperActive && !Target.SuperSlowStatus)
		{
			audio.PlayOneShot(SoundList[1]);
			Target.SuperSpeedReduction(SuperSlow);
			SuperSlowedAtoms.Add(Target);
		}
		else if(!SuperActive && !Target.KelvinTurrets.Contains(gameObject))
		{
			audio.PlayOneShot(SoundList[0]);
			Target.AdjustSpeed(CalculatedSpeedReduction(), gameObject);
		}
	}
	
	protected override void OnTriggerExit(Collider Enemy)
	{
		base.OnTriggerExit(Enemy);
		if(Enemy.gameObject.tag == "Atom" && Enemy.GetComponent<Atom>().KelvinTurrets.Contains(gameObject))
		{
			Enemy.GetComponent<Atom>().ResetSpeed(gameObject);
		}
	}
	
	/// <summary>
	/// Called before the turret is sold: every atom it slows gets its speed back.
	/// </summary>
	public void SellSpeedRestore()
	{
		// The turret goes at the end of the frame; its range stops slowing atoms now.
		GetComponent<SphereCollider>().enabled = false;
		foreach(GameObject Enemy in GameObject.FindGameObjectsWithTag("Atom"))
		{
			if(Enemy.GetComponent<Atom>().KelvinTurrets.Contains(gameObject))
			{
				Enemy.GetComponent<Atom>().ResetSpeed(gameObject);
			}
		}
	}
}
