using UnityEngine;

/// <summary>
/// Turret whose beam takes its damage per second off its target while the target is in range.
/// The super multiplies that damage, and every other laser turns its beam onto the super laser
/// and adds its own damage until the super ends.
/// </summary>
public class PlasmaLaserScript : Turret {
	
	public float SuperDamageMultiplier = 3f;
	private LineRenderer Beam;
	private Transform BeamTarget;
	// Damage per second the assisting lasers add while the super is active.
	private float AssistDamage;
	private PlasmaLaserScript AssistedLaser;
	
	public override void Awake()
	{
		base.Awake();
		Beam = GetComponentInChildren<LineRenderer>();
		Beam.enabled = false;
	}
	
	void Update()
	{
		if(SuperTime <= Time.time && SuperActive)
		{
			SuperActive = false;
			AssistDamage = 0;
			UpdateRange();
			GameControllerRange.GetComponent<LevelController>().RangeEnable();
		}
		if(AssistedLaser != null && !AssistedLaser.SuperActive)
		{
			AssistedLaser = null;
		}
		if(TargetEnemy && !TargetEnemy.gameObject.activeSelf)
		{
			TargetEnemy = null;
		}
		Transform NewTarget = null;
		if(!UpgradeInProgress && !HoverMode)
		{
			NewTarget = AssistedLaser != null ? AssistedLaser.transform : TargetEnemy;
		}
		if(NewTarget != BeamTarget && NewTarget != null)
		{
			audio.PlayOneShot(SoundList[SuperActive ? 1 : 0]);
		}
		BeamTarget = NewTarget;
		Beam.enabled = BeamTarget != null;
		if(BeamTarget == null)
		{
			return;
		}
		Beam.SetPosition(0, transform.position);
		Beam.SetPosition(1, BeamTarget.position);
		// An assisting laser's damage goes through the super laser's beam.
		if(AssistedLaser == null)
		{
			float Damage = SuperActive ? TotalDamage() * SuperDamageMultiplier + AssistDamage : TotalDamage();
			TargetEnemy.GetComponent<Atom>().TakeDamage(Damage * Time.deltaTime, TargetEnemy.position);
		}
	}
	
	public void AssistSuper(GameObject SuperLaser)
	{
		if(UpgradeInProgress)
		{
			return;
		}
		AssistedLaser = SuperLaser.GetComponent<PlasmaLaserScript>();
		AssistedLaser.AssistDamage += TotalDamage();
	}
}
