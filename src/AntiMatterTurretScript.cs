using UnityEngine;

/// <summary>
/// Turret that fires pooled anti-matter orbs at its target. The super opens a black hole that
/// binds every atom within the super range and pulls it in; atoms still bound when it closes die.
/// </summary>
public class AntiMatterTurretScript : Turret {
	
	public float ReloadTime = 1.5f;
	private GameObject BlackHole;
	
	void Update()
	{
		if(SuperTime <= Time.time && SuperActive)
		{
			SuperActive = false;
			// A destroyed black hole reads as null to the atoms bound to it, which kills them.
			Destroy(BlackHole);
			UpdateRange();
			GameControllerRange.GetComponent<LevelController>().RangeEnable();
		}
		if(TargetEnemy && !TargetEnemy.gameObject.activeSelf)
		{
			TargetEnemy = null;
		}
		if(TargetEnemy && !UpgradeInProgress && !HoverMode && Time.time >= NextFireTime)
		{
			FireOrb();
		}
	}
	
	void FireOrb()
	{
		audio.PlayOneShot(SoundList[0]);
		NextFireTime = Time.time + ReloadTime/QuantumModifier;
		GameObject Orb = PoolingSystem.current.GetAntiMatterAmmo();
		Orb.transform.position = transform.position;
		Orb.SetActive(true);
		Orb.GetComponent<AntiMatterOrb>().Fire(TargetEnemy, TotalDamage());
	}
	
	public override void EnableSuperAbility()
	{
		audio.PlayOneShot(SoundList[1]);
		BlackHole = new GameObject("BlackHole");
		BlackHole.transform.position = transform.position;
		base.EnableSuperAbility();
	}
	
	/// <summary>
	/// While the black hole is open the range collider holds the super range, so every atom
	/// within it is bound.
	/// </summary>
	protected override void OnTriggerStay(Collider Enemy)
	{
		base.OnTriggerStay(Enemy);
		if(SuperActive && Enemy.gameObject.tag == "Atom" && Enemy.gameObject.activeSelf && !Enemy.GetComponent<PathFinder>().BlackHoleBound)
		{
			Enemy.GetComponent<PathFinder>().BlackHoleImpact(BlackHole.transform);
		}
	}
}
