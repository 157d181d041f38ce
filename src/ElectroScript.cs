using UnityEngine;

/// <summary>
/// Turret that sends out a pulse every TickTime, taking its damage off every atom in range. The
/// super is the same pulse over the super range.
/// </summary>
public class ElectroScript : Turret {
	
	public float PulseTime = 1f;
	
	public override void Awake()
	{
		base.Awake();
		TickTime = PulseTime;
	}
	
	void Update()
	{
		if(SuperTime <= Time.time && SuperActive)
		{
			SuperActive = false;
			UpdateRange();
			GameControllerRange.GetComponent<LevelController>().RangeEnable();
		}
		if(TargetEnemy && !UpgradeInProgress && !HoverMode && Time.time >= NextFireTime)
		{
			Pulse();
		}
	}
	
	/// <summary>
	/// The range collider holds the super range while the super is active, so one pulse serves both.
	/// </summary>
	void Pulse()
	{
		audio.PlayOneShot(SoundList[SuperActive ? 1 : 0]);
		NextFireTime = Time.time + TickTime;
		Collider[] InRange = Physics.OverlapSphere(transform.position, GetComponent<SphereCollider>().radius);
		foreach(Collider Enemy in InRange)
		{
			if(Enemy.gameObject.tag == "Atom" && Enemy.gameObject.activeSelf)
			{
				Enemy.GetComponent<Atom>().TakeDamage(TotalDamage(), Enemy.transform.position);
			}
		}
	}
}
