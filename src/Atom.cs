/*
 * Runs one pooled enemy atom: it takes damage, regenerates, changes speed, splits and dies, and is
 * deactivated for reuse rather than destroyed. Trigger contacts drive most of this, with
 * projectiles costing health and hex tiles starting regeneration, a speed boost or a split. Health
 * changes are sorted into 20% bands, and HealthDisplay is told when the band changes. Speed is
 * rebuilt from OriginalSpeed by turret slows, a super-slow and a doubling inside speed hexes. Each
 * death path lowers the wave's enemy count, shows a pooled explosion and deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Atom : MonoBehaviour {
	
	public float startingHealth;
	public float currentHealth;
	public int scoreValue;
	public int CashValue;
	public float Speed;
	public float OriginalSpeed;
	public float VelocityCalcIncrement;
	
	public List<GameObject> KelvinTurrets;
	private float DelayTime;

	public bool SlowStatus;
	public bool SuperSlowStatus;
	public float SpeedReductionValue;

	public float RotationSpeed = 10f;
	public Vector3 Velocity = new Vector3(0,0,0);

	public Transform AtomGraphics;
	private WaveController EnemyCounter;
	private LevelController LevelCon;
	public GameObject SplitHexGenerationPoint;
	private GameObject SplitAtom;

	/// <summary>
	/// True means that band's display change has not been sent yet; TakeDamage clears a flag when
	/// it fires, and HealAtom sets the flags again to match current health.
	/// </summary>
	private bool EightyHealth;
	private bool SixtyHealth;
	private bool FortyHealth;
	private bool TwentyHealth;

	public bool Regenerating;
	private float RegenPercentage;
	private float RegenTick;
	private float RegenTimer;

	private bool SpeedBoost;
	/// <summary>
	/// Lists the speed hexes being touched, so that overlapping hexes double Speed once, and the
	/// boost ends only when the last one is left.
	/// </summary>
	private List<Collider> SpeedHexagonList;

	private Transform PreviousTargetPosition;

	private AudioSource enemyAudio;
	public GameObject AtomDeath;
	public GameObject AtomSplit;

	private bool isDead;

	void Awake(){
		EightyHealth = true;
		SixtyHealth = true;
		FortyHealth = true;
		TwentyHealth = true;

		Regenerating = false;

		// Needs an object tagged GameController with both controllers beneath it when the atom is
		// created.
		EnemyCounter = GameObject.FindGameObjectWithTag("GameController").GetComponentInChildren<WaveController>();
		LevelCon = GameObject.FindGameObjectWithTag("GameController").GetComponentInChildren<LevelController>();
		SpeedHexagonList = new List<Collider>();
		SplitHexGenerationPoint = null;
	}

	/// <summary>
	/// Runs on each reuse from the pool. currentHealth is not restored here; HealAtom only brings
	/// the flags and display in line with whatever value it holds.
	/// </summary>
	void OnEnable() {
		isDead = false;

		EightyHealth = true;
		SixtyHealth = true;
		FortyHealth = true;
		TwentyHealth = true;

		Regenerating = false;

		GetComponent<PathFinder>().BlackHoleBound = false;

		HealAtom();
		GetComponent<CapsuleCollider>().enabled = true;
		ResetSpeedStart();
		if(SplitHexGenerationPoint != null){
			SplitHexGenerationPoint = null;
		}
	}

	void Update() {
		if(Regenerating){
			// Example: RegenPercentage 0.05, startingHealth 200 and RegenTick 1 give +10 health
			// each second, capped at 200.
			RegenTimer -= Time.deltaTime;
			if(RegenTimer <= 0){
				RegenTimer = RegenTick;
				currentHealth += RegenPercentage*startingHealth;
				if(currentHealth >= startingHealth){
					currentHealth = startingHealth;
				}
				HealAtom();
			}
		}
	}
	
	void OnTriggerEnter(Collider Other){
		if(Other.tag == "Projectile"){
			float calcDamage;
			if(Other.name.Contains("AntiMatterAmmo")){
				calcDamage = Other.gameObject.GetComponent<AntiMatterOrb>().DamageValue();
			}
			else{
				calcDamage = Other.gameObject.GetComponent<Projectile>().DamageValue();
			}
			TakeDamage(calcDamage, this.gameObject.transform.position);

			// Anti-matter orbs are deactivated so they can be reused; other projectiles are
			// destroyed.
			if(Other.name.Contains("AntiMatterAmmo")){
				Other.gameObject.SetActive(false);
			}
			else{
				DestroyObject(Other.gameObject);
			}
		}
		if(Other.tag == "RegenerationHex"){
			RegenPercentage = Other.GetComponent<HexagonComponent>().RegenPercentage;
			RegenTick = Other.GetComponent<HexagonComponent>().RegenTick;
			RegenTimer = RegenTick;
			Regenerating = true;
		}
		if(Other.tag == "SpeedHex"){
			SpeedHexagonList.Add(Other);
			if(!SpeedBoost){
				Speed = Speed*2;
				SpeedBoost = true;
			}
		}
		if(Other.tag == "SplitHex"){
			// A copy made by a split stores the hex it came from, so it does not split again while
			// LastHex is still that hex. Atoms that did not come from a split hold null.
			if(SplitHexGenerationPoint != GetComponent<PathFinder>().LastHex){
				if(this.gameObject.name.Contains("Alpha")){
					SplitAtom = PoolingSystem.current.GetAlphaParticle();
				}
				else if(this.gameObject.name.Contains("Beta")){
					SplitAtom = PoolingSystem.current.GetBetaParticle();
				}
				else if(this.gameObject.name.Contains("Gamma")){
					SplitAtom = PoolingSystem.current.GetGammaParticle();
				}
				else if(this.gameObject.name.Contains("Neutron")){
					SplitAtom = PoolingSystem.current.GetNeutronParticle();
				}

				// The copy inherits the current, not full, health.
				SplitAtom.GetComponent<Atom>().scoreValue = scoreValue;
				SplitAtom.GetComponent<Atom>().startingHealth = startingHealth;
				SplitAtom.GetComponent<Atom>().currentHealth = currentHealth;
				SplitAtom.GetComponent<Atom>().CashValue = CashValue;
				SplitAtom.GetComponent<Atom>().SetOriginalSpeedValue(OriginalSpeed);
				SplitAtom.transform.position = transform.position;
				SplitAtom.transform.rotation = transform.rotation;

				EnemyCounter.EnemyCount += 1;

				// Offsets the copy 2.5 units against each moving axis. Example: moving +x and -z
				// gives an offset of (-2.5, 0, +2.5).
				if(GetComponent<PathFinder>().AtomMoveVector.x >0){
					SplitAtom.transform.position += new Vector3(-2.5f, 0f, 0f);
				}
				else if(GetComponent<PathFinder>().AtomMoveVector.x <0){
					SplitAtom.transform.position += new Vector3(2.5f, 0f, 0f);
				}
				else{}
				if(GetComponent<PathFinder>().AtomMoveVector.z >0){
					SplitAtom.transform.position += new Vector3(0f, 0f, -2.5f);
				}
				else if(GetComponent<PathFinder>().AtomMoveVector.z <0){
					SplitAtom.transform.position += new Vector3(0f, 0f, 2.5f);
				}
				else{}

				// A slowed parent's copy starts at the unslowed speed with no turrets recorded.
				if(SlowStatus){
					SplitAtom.GetComponent<Atom>().SetOriginalSpeedValue(OriginalSpeed);
					SplitAtom.GetComponent<Atom>().ResetTurrets();
				}

				GameObject Explosion = PoolingSystem.current.GetAtomSplit();
				Explosion.transform.position = SplitAtom.transform.position;
				Explosion.transform.rotation = SplitAtom.transform.rotation;
				
				// Activation runs the copy's OnEnable, which nulls SplitHexGenerationPoint and
				// resets speed, so the generation point and path must be set after this.
				SplitAtom.SetActive(true);
				Explosion.SetActive(true);
				
				SplitAtom.GetComponent<Atom>().SplitHexGenerationPoint = GetComponent<PathFinder>().LastHex;
				SplitAtom.GetComponent<PathFinder>().LastHex = GetComponent<PathFinder>().LastHex;
				SplitAtom.GetComponent<PathFinder>().Waypoint = 0;
				SplitAtom.GetComponent<PathFinder>().SetPath();
				SplitAtom.GetComponent<Atom>().HealAtom();
			}

		}
	}

	void OnTriggerExit(Collider Other){
		if(Other.tag == "RegenerationHex"){
			Regenerating = false;
		}
		if(Other.tag == "SpeedHex"){
			SpeedHexagonList.Remove(Other);
			if(SpeedHexagonList.Count <= 0){
				Speed = Speed/2;
				SpeedBoost = false;
			}
		}
	}
	
	public void TakeDamage(float amount, Vector3 hitPoint) {
		if (isDead)
			return;
		
		currentHealth -= amount;

		float HealthPercenatge = currentHealth / startingHealth;

		// Only one band is checked per hit. Example: startingHealth 100 dropping straight from 100
		// to 30 gives 0.3, so only the forty display fires, and the eighty and sixty flags stay
		// true.
		if(EightyHealth && HealthPercenatge <= 0.8f && HealthPercenatge > 0.6f){
			GetComponentInChildren<HealthDisplay>().EightyHealth();
			EightyHealth = false;
		}
		else if(SixtyHealth && HealthPercenatge <= 0.6f && HealthPercenatge > 0.4f){
			GetComponentInChildren<HealthDisplay>().SixtyHealth();
			SixtyHealth = false;
		}
		else if(FortyHealth && HealthPercenatge <= 0.4f && HealthPercenatge > 0.2f){
			GetComponentInChildren<HealthDisplay>().FortyHealth();
			FortyHealth = false;
		}
		else if(TwentyHealth && HealthPercenatge <= 0.2f){
			GetComponentInChildren<HealthDisplay>().TwentyHealth();
			TwentyHealth = false;
		}

		
		// Death sets isDead, so any further hits return at the top.
		if (currentHealth <= 0) {
			audio.Play();
			Death();
		}
	}

	/// <summary>
	/// Finds the band that health falls in, clears the flags for that band and the ones above it,
	/// and sets the flags below. Example: 0.65 shows the eighty display and leaves only
	/// EightyHealth false.
	/// </summary>
	void HealAtom(){
		float currentHealthPercentage = currentHealth/startingHealth;
		if(currentHealthPercentage >= 0.8f){
			EightyHealth = SixtyHealth = FortyHealth = TwentyHealth = true;
			GetComponentInChildren<HealthDisplay>().MaxHealth();
		}
		else if(currentHealthPercentage >= 0.6f){
			SixtyHealth = FortyHealth = TwentyHealth = true;
			EightyHealth = false;
			GetComponentInChildren<HealthDisplay>().EightyHealth();
		}
		else if(currentHealthPercentage >= 0.4f){
			FortyHealth = TwentyHealth = true;
			EightyHealth = SixtyHealth = false;
			GetComponentInChildren<HealthDisplay>().SixtyHealth();
		}
		else if(currentHealthPercentage >= 0.2f){
			TwentyHealth = true;
			EightyHealth = SixtyHealth = FortyHealth = false;
			GetComponentInChildren<HealthDisplay>().FortyHealth();
		}
		else if(currentHealthPercentage < 0.2f){
			EightyHealth = SixtyHealth = FortyHealth = TwentyHealth = false;
			GetComponentInChildren<HealthDisplay>().TwentyHealth();
		}
		else if(currentHealthPercentage <= 0f){
			Death();
		}
	}

	public void SetOriginalSpeedValue(float SpeedIn){
		Speed = SpeedIn;
		OriginalSpeed = SpeedIn;
	}
	
	public void ResetTurrets(){
		KelvinTurrets.Clear();
		SlowStatus = false;
		SpeedReductionValue = 1;
	}
	
	/// <summary>
	/// Divides the current Speed, not OriginalSpeed, and doubles it again while a speed hex boost
	/// is active.
	/// </summary>
	public void AdjustSpeed(float Reduction, GameObject Turret){
		if(!KelvinTurrets.Contains(Turret)){
			KelvinTurrets.Add(Turret);
		}
		
		SpeedReductionValue = Reduction;
		Speed = Speed/Reduction;
		if(SpeedBoost){
			Speed = Speed*2;
		}
		SlowStatus = true;
	}
	
	/// <summary>
	/// Rebuilds Speed from OriginalSpeed using the strongest reduction among the turrets still
	/// listed, after dropping destroyed ones. Example: OriginalSpeed 6 with reductions 1.5 and 3
	/// gives 2, or 4 when boosted. A null argument removes nothing and only recomputes.
	/// </summary>
	public void ResetSpeed(GameObject Turret){
		KelvinTurrets.Remove(Turret);
		
		SpeedReductionValue = 1f;
		KelvinTurrets.RemoveAll(KTurret => KTurret == null);
		foreach(GameObject KelvinTurretss in KelvinTurrets){
			float TempRed = KelvinTurretss.GetComponent<AbsoluteKelvinScript>().CalculatedSpeedReduction();
			if(TempRed > SpeedReductionValue){
				SpeedReductionValue = TempRed;
			}
		}
		// While super-slowed, Speed is left as it is; only SpeedReductionValue is updated.
		if(SpeedReductionValue > 1 && !SuperSlowStatus){
			Speed = OriginalSpeed/SpeedReductionValue;
			if(SpeedBoost){
				Speed = Speed*2;
			}
			SlowStatus = true;
		}
		else if(!SuperSlowStatus){
			Speed = OriginalSpeed;
			if(SpeedBoost){
				Speed = Speed*2;
			}
			SlowStatus = false;
		}
	}
	
	/// <summary>
	/// Clears the slows, boosts and hex contacts left over from the previous life.
	/// </summary>
	private void ResetSpeedStart(){
		KelvinTurrets.Clear();
		SpeedReductionValue = 1f;
		Speed = OriginalSpeed;
		SlowStatus = false;
		SuperSlowStatus = false;
		SpeedBoost = false;
		SpeedHexagonList.Clear();
	}
	
	public void ComparisonReset(){
		// Restores base speed but leaves the slow and boost flags unchanged.
		Speed = OriginalSpeed;
	}
	
	/// <summary>
	/// Divides the current Speed by SuperReduction and sets SuperSlowStatus, which freezes Speed
	/// inside ResetSpeed until SuperSpeedRestore clears it.
	/// </summary>
	public void SuperSpeedReduction(float SuperReduction){
		SpeedReductionValue = SuperReduction;
		Speed = Speed/SuperReduction;
		if(SpeedBoost){
			Speed = Speed*2;
		}
		SuperSlowStatus = true;
	}
	
	/// <summary>
	/// Gives back the slow of the Kelvin turrets whose range the atom is still in.
	/// </summary>
	public void SuperSpeedRestore(){
		SuperSlowStatus = false;
		ResetSpeed(null);
	}

	public void BlackHoleDeath(){
		// Guards against counting one atom twice if it is already dead.
		if (isDead)
			return;
		isDead = true;
		EnemyCounter.EnemyCount -= 1;
		LevelCon.UpdateScore(scoreValue);
		LevelCon.UpdateMultiplier(gameObject.GetComponent<PathFinder>().HexDistanceFromObjective());
		if(GetComponentInChildren<MultiplierDisplay>() != null){
			// Unlike the other death paths, this one also reports the path length to the atom's
			// own MultiplierDisplay.
			GetComponentInChildren<MultiplierDisplay>().EmittMultipler(gameObject.GetComponent<PathFinder>().PathFinal.Count);
		}
		LevelCon.UpdateMoney(CashValue);
		
		GameObject Explosion = PoolingSystem.current.GetExplosion();
		Explosion.transform.position = transform.position;
		Explosion.transform.rotation = transform.rotation;
		
		Explosion.SetActive(true);
		
		Explosion.GetComponent<AtomExplosion>().BlackHoleDeath();
		Explosion.GetComponentInChildren<MultiplierDisplay>().EmittMultipler(gameObject.GetComponent<PathFinder>().HexDistanceFromObjective());
		DeathClock();
	}
	
	/// <summary>
	/// Reached only through TakeDamage; it gives score, multiplier and money, based on the distance
	/// from the objective.
	/// </summary>
	void Death(){
		isDead = true;
		EnemyCounter.EnemyCount -= 1;
		LevelCon.UpdateScore(scoreValue);
		LevelCon.UpdateMultiplier(gameObject.GetComponent<PathFinder>().HexDistanceFromObjective());
		LevelCon.UpdateMoney(CashValue);

		GameObject Explosion = PoolingSystem.current.GetExplosion();
		Explosion.transform.position = transform.position;
		Explosion.transform.rotation = transform.rotation;

		Explosion.SetActive(true);

		Explosion.GetComponent<AtomExplosion>().Death();
		Explosion.GetComponentInChildren<MultiplierDisplay>().EmittMultipler(gameObject.GetComponent<PathFinder>().HexDistanceFromObjective());
		DeathClock();
	}
	
	void DeathClock() {
		// Deactivation is deferred through Invoke rather than done inside the current trigger or
		// damage call. OnDisable's CancelInvoke drops it if the object is disabled first.
		Invoke ("Destroy", 0);
	}

	void OnDisable(){
		// Stops a pooled, inactive atom from taking part in triggers; OnEnable turns the collider
		// back on.
		GetComponent<CapsuleCollider>().enabled = false;
		CancelInvoke();
	}

	void Destroy () {
		gameObject.SetActive (false);
	}


	/// <summary>
	/// Costs a life and gives no score or money. Game over fires only when Lives equals exactly 0.
	/// </summary>
	public void TargetReached(){
		isDead = true;
		EnemyCounter.EnemyCount -= 1;
		LevelCon.UpdateLives(-1);

		if(LevelCon.Lives == 0){
			EnemyCounter.LevelFailAchievementEarned();
			LevelCon.GameOver();
		}

		GameObject Explosion = PoolingSystem.current.GetExplosion();
		Explosion.transform.position = transform.position;
		Explosion.transform.rotation = transform.rotation;

		Explosion.SetActive(true);

		Explosion.GetComponent<AtomExplosion>().TargetReachedDeath();
		DeathClock();
	}

	public float SpeedReturn(){
		return Speed;
	}
	
}
