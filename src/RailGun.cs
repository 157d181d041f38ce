/*
 * A projectile turret. Once it has a target, it turns MainGun toward a predicted intercept point
 * and fires Ammo on a reload timer scaled by the quantum modifier. Targets come from the Turret
 * base trigger callbacks, and Update drops a target that has been deactivated. The super ability
 * turns on the child RailgunLaser, shortens the reload by SuperFireRateMultiplier and removes the
 * turning pause after each shot. FireWeapon ends the super once SuperTime passes.
 */
using UnityEngine;

public class RailGun : Turret {
	
	public GameObject Ammo;
	public Transform MuzzleLocation;
	public Transform MainGun;
	public Transform BarrelFace;
	public float ReloadTime = 1f;
	public float TurnSpeed = 5f;
	public float FirePauseTime = 0.25f;
	
	Quaternion TurretRotation;
	private float NextMoveTime;
	public float SuperFireRateMultiplier;
	private float SuperAmmoSpeed = 400f;
	private bool Inactive;
	
	public override void Awake()
	{
		base.Awake();
		AimDelay = 0.5f;
		NoTarget = false;
		Inactive = true;
	}
	
	void Update() {
		if(TargetEnemy && !UpgradeInProgress && !HoverMode)
		{
			if(!TargetEnemy.gameObject.activeSelf)
			{
				TargetEnemy = null;
			}
			if(Inactive)
			{
				Inactive = false;
				// After idling, the first shot comes 0.2 s after a target is acquired rather than
				// immediately.
				NextFireTime = Time.time + 0.2f;
			}
			if(Time.time >= NextMoveTime && TargetEnemy != null)
			{
				CalculateTargetAim(TargetEnemy.position);
                // Lerping with Time.deltaTime * TurnSpeed covers a fraction of the remaining angle
                // each frame, so turning slows as the barrel closes in.
                MainGun.rotation = Quaternion.Lerp(MainGun.rotation, TurretRotation, Time.deltaTime * TurnSpeed);
			}
			if(Time.time >= NextFireTime && TargetEnemy != null)
			{
				FireWeapon();
			}	
		}
		if(!TargetEnemy && !Inactive)
		{
			Inactive = true;
		}
    }
	
	public override void EnableSuperAbility()
	{
		GetComponentInChildren<RailgunLaser>().ToggleLaser(true);
		base.EnableSuperAbility();
	}
		
	void CalculateTargetAim(Vector3 TargetVector)
	{
		Vector3 TargetLocation;
		// Lead is always computed with SuperAmmoSpeed (400), in and out of super. The target's
		// velocity is its normalized path direction times Atom.Speed.
		TargetLocation = Intercept(MuzzleLocation.transform.position, SuperAmmoSpeed, TargetEnemy.position, TargetEnemy.GetComponent<PathFinder>().AtomMoveVector.normalized * TargetEnemy.GetComponent<Atom>().Speed);
		TurretRotation = Quaternion.LookRotation(TargetLocation - BarrelFace.position);
	}
			
	void FireWeapon()
	{
		if(SuperTime <= Time.time && SuperActive)
		{
			SuperActive = false;
			UpdateRange();
			GetComponentInChildren<RailgunLaser>().ToggleLaser(false);
			GameControllerRange.GetComponent<LevelController>().RangeEnable();
		}
		if(SuperActive)
		{
			audio.PlayOneShot(SoundList[1]);
			// Example: ReloadTime 1, modifier 1.25 and multiplier 2 give a shot every 1 / 2.5 =
			// 0.4 s.
			NextFireTime = Time.time + ReloadTime/(QuantumModifier * SuperFireRateMultiplier);
			NextMoveTime = Time.time;
			GameObject ProjectileInArea = Instantiate(Ammo, MuzzleLocation.position, MuzzleLocation.rotation)as GameObject;
			// Damage scales linearly with level: DamageValue 10 at level 3 with modifier 1.25
			// deals 37.5.
			ProjectileInArea.GetComponent<Projectile>().SetDamage(DamageValue * UpgradeLevel * QuantumModifier);
		}
		else
		{
			audio.PlayOneShot(SoundList[0]);
			NextFireTime = Time.time + ReloadTime/QuantumModifier;
			NextMoveTime = Time.time + FirePauseTime;
			GameObject ProjectileInArea = Instantiate(Ammo, MuzzleLocation.position, MuzzleLocation.rotation)as GameObject;
			ProjectileInArea.GetComponent<Projectile>().SetDamage(DamageValue * UpgradeLevel * QuantumModifier);
		}
	}
	
	public Vector3 Intercept(Vector3 MuzzleLocation, float ProjectileSpeed, Vector3 TLocation,
        Vector3 TVelocity)
    {
        var lead = TLocation - MuzzleLocation;
        var interceptTime = InterceptTime(ProjectileSpeed, lead, TVelocity);
        return TLocation + interceptTime * TVelocity;
    }
 
    public float InterceptTime(float ProjectileSpeed, Vector3 TLocation,
        Vector3 TVelocity)
    {
        var sqrTargetSpeed = TVelocity.sqrMagnitude;
        // Targets slower than 0.1 units per second are aimed at directly.
        if (sqrTargetSpeed < 0.01f) return 0;
        // Solves |TLocation + t*TVelocity| = ProjectileSpeed*t, a quadratic in t, where TLocation
        // here is the offset from the muzzle.
        var a = sqrTargetSpeed - ProjectileSpeed * ProjectileSpeed;
        var b = 2 * Vector3.Dot(TVelocity, TLocation);
        var c = TLocation.sqrMagnitude;
        var determinant = b * b - 4 * a * c;
        if (determinant > 0)
        {
            var t1 = (-b + Mathf.Sqrt(determinant)) / (2 * a);
            var t2 = (-b - Mathf.Sqrt(determinant)) / (2 * a);           
			// Takes the smallest positive root. With no positive or real root it returns 0, which
			// aims at the current position.
			if (t1 > 0)
            {
                if (t2 > 0) return Mathf.Min(t1, t2);
                else return t1;
            }
            else return Mathf.Max(t2,0);
        }
        else if (determinant < 0) return 0;
        else return Mathf.Max(-b / (2 * a),0);
    }	
}
