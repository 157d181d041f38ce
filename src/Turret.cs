/*
 * Base class for placeable turrets, holding shared range, targeting, upgrade, super-ability and
 * quantum-boost state. Trigger callbacks pick the first active "Atom" in the sphere collider as
 * TargetEnemy and clear it when it leaves; subclasses do the aiming and firing. UpdateRange sizes
 * that collider from Range * RangeBoost, or from SuperRange while the super runs, so any change to
 * those values must be followed by a call to it. UpgradeTurret raises the level and starts the
 * UpgradeDisplay coroutine, which steps a child UpgradeDisplay through thirteen stages. Quantum
 * computers register through QuantumEnhance, and the modifier is the largest among them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Turret : MonoBehaviour {
	
	public GameObject GameControllerRange;
	
	public bool HoverMode;
	public int UpgradeLevel = 1;
	
	public Transform TargetEnemy;
	
	public bool SelectedTurret;
	public float Range;
	public float RangeBoost;
	public Texture ValidRange;
	public Texture InvalidRange;
	public int DamageValue;
	
	public AudioClip[] SoundList;
	
	/// <summary>
	/// Every quantum computer currently boosting this turret. QuantumModifier is the largest
	/// QModifier among them, or 1 when the list is empty.
	/// </summary>
	public List<GameObject> QuantumComputers;
	public bool QuantumEnhanced;
	public float QuantumModifier = 1;
	
	public GameObject UpgradeGraphic;
	public bool UpgradeInProgress;
	/// <summary>
	/// Per-level time scale read from the LevelController, indexed by UpgradeLevel - 1 before the
	/// level is raised.
	/// </summary>
	protected float[] UpgradeTimeMultiplier;
	/// <summary>
	/// One-shot flags so that each display stage fires only once per upgrade.
	/// </summary>
	protected bool UpgradeStart;
	protected bool Upgrade1;
	protected bool Upgrade2;
	protected bool Upgrade3;
	protected bool Upgrade4;
	protected bool Upgrade5;
	protected bool Upgrade6;
	protected bool Upgrade7;
	protected bool Upgrade8;
	protected bool Upgrade9;
	protected bool Upgrade10;
	protected bool Upgrade11;
	protected bool Upgrade12;
	
	public bool SuperActive;
	public float SuperActiveTime;
	public float SuperRange;
	/// <summary>
	/// Time.time at which the super ends; subclasses compare against it when deciding to switch the
	/// super off.
	/// </summary>
	protected float SuperTime;
	
	protected float NextFireTime;
	protected float TickTime;
	
	protected float AimDelay;
	protected bool NoTarget;
	
	public virtual void Awake()
	{
		RangeBoost = 1;
		HoverMode = false;
		
		UpgradeTimeMultiplier = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelController>().UpgradeTimerMultiplier;
		UpdateRange();
		UpgradeStart = Upgrade1 = Upgrade2 = Upgrade3 = Upgrade4 = Upgrade5 = Upgrade6 = Upgrade7 = Upgrade8 = Upgrade9 = Upgrade10 = Upgrade11 = Upgrade12 = true;
		UpgradeGraphic.SetActive(false);
		
		SuperActive = false;
		GameControllerRange = GameObject.FindGameObjectWithTag("GameController");
	}
	
	protected virtual void OnTriggerStay(Collider Enemy)
	{
		// Keeps the current target until it exits or is cleared, so the turret doesn't retarget
		// while it holds one.
		if(!TargetEnemy)
		{
				if(Enemy.gameObject.tag == "Atom" && Enemy.gameObject.activeSelf)
				{
					TargetEnemy = Enemy.gameObject.transform;
				}
		}
	}
	
	protected virtual void OnTriggerExit(Collider Enemy)
	{
		if(Enemy.gameObject.transform == TargetEnemy)
		{
			TargetEnemy = null;
		}
	
	}
	
	public void Selected()
	{
		if(!UpgradeInProgress)
		{
			SelectedTurret = true;
			GetComponentInChildren<TowerSelection>().EnableSelect();
		}
	}
	
	public void RemoveSelected()
	{
		SelectedTurret = false;
		GetComponentInChildren<TowerSelection>().DisableSelect();
	}
	
	public virtual void EnableSuperAbility()
	{
		SuperActive = true;
		SuperTime = Time.time + SuperActiveTime;
		UpdateRange();
	}
	
	public virtual void UpgradeTurret(float UpgradeTime)
	{
		// Example: from level 1 the time is scaled by entry 0, and the turret then becomes level
		// 2.
		UpgradeTime *= UpgradeTimeMultiplier[UpgradeLevel-1];
		// The coroutine starts first and the level rises at once, so stats and range change before
		// the display finishes.
		StartCoroutine(UpgradeDisplay(UpgradeTime));
		UpgradeLevel++;
		if(UpgradeLevel == 2)
		{
			RangeBoost = 1.1f;
		}
		else if(UpgradeLevel == 3)
		{
			RangeBoost = 1.15f;
		}
		else if(UpgradeLevel == 4)
		{
			RangeBoost = 1.2f;
		}
		else if(UpgradeLevel == 5)
		{
			RangeBoost = 1.25f;
		}
		// Levels beyond 5 keep the 1.25 boost.
		UpdateRange();
	}
	
	public virtual IEnumerator UpgradeDisplay(float UpgradeTime)
	{
		RemoveSelected();
		float DelayTime = Time.time + UpgradeTime;
		float OriginalUpgradeTime = UpgradeTime;
		UpgradeGraphic.SetActive(true);
		// Polls every 0.5 s, and each poll triggers at most one stage, so short upgrades skip
		// stages. Example: a 1 s upgrade shows only the initial stage, Level6 and Level12.
		while(Time.time <= DelayTime)
		{
			// Counts down by the poll interval, not by real elapsed time. Example: 6 s gives 12/12
			// on the first tick, then 11/12 = 0.917, 10/12, and so on.
			float TimePercentage = UpgradeTime/OriginalUpgradeTime;
			UpgradeTime -= 0.5f;
			if(UpgradeStart && TimePercentage <= 1 && TimePercentage > 0.917f)
			{
				GetComponentInChildren<UpgradeDisplay>().InitialUpgrade();
				UpgradeStart = false;
			}
			else if(Upgrade1 && TimePercentage <= 0.917f && TimePercentage > 0.833f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level1();
				Upgrade1 = false;
			}
			else if(Upgrade2 && TimePercentage <= 0.833f && TimePercentage > 0.75f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level2();
				Upgrade2 = false;
			}
			else if(Upgrade3 && TimePercentage <= 0.75f && TimePercentage > 0.667f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level3();
				Upgrade3 = false;
			}
			else if(Upgrade4 && TimePercentage <= 0.667f && TimePercentage > 0.583f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level4();
				Upgrade4 = false;
			}
			else if(Upgrade5 && TimePercentage <= 0.583f && TimePercentage > 0.5f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level5();
				Upgrade5 = false;
			}
			else if(Upgrade6 && TimePercentage <= 0.5f && TimePercentage > 0.417f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level6();
				Upgrade6 = false;
			}
			else if(Upgrade7 && TimePercentage <= 0.417f && TimePercentage > 0.333f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level7();
				Upgrade7 = false;
			}
			else if(Upgrade8 && TimePercentage <= 0.333f && TimePercentage > 0.25f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level8();
				Upgrade8 = false;
			}
			else if(Upgrade9 && TimePercentage <= 0.25f && TimePercentage > 0.167f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level9();
				Upgrade9 = false;
			}
			else if(Upgrade10 && TimePercentage <= 0.167f && TimePercentage > 0.083f)
			{
				GetComponentInChildren<UpgradeDisplay>().Level10();
				Upgrade10 = false;
			}
			else if(Upgrade11 && TimePercentage <= 0.083f && TimePercentage > 0)
			{
				GetComponentInChildren<UpgradeDisplay>().Level11();
				Upgrade11 = false;
			}
			else if(Upgrade12 && TimePercentage <= 0)
			{
				GetComponentInChildren<UpgradeDisplay>().Level12();
				Upgrade12 = false;
			}
			yield return new WaitForSeconds(0.5f);
		}
		// Resetting the flags lets the next upgrade replay every stage.
		UpgradeStart = Upgrade1 = Upgrade2 = Upgrade3 = Upgrade4 = Upgrade5 = Upgrade6 = Upgrade7 = Upgrade8 = Upgrade9 = Upgrade10 = Upgrade11 = Upgrade12 = true;
		// The graphic stays up if UpgradeInProgress is still set; the coroutine itself never
		// changes that flag.
		if(!UpgradeInProgress)
		{
			UpgradeGraphic.SetActive(false);
		}
	}
	
	public void QuantumEnhance(GameObject QuantumComputerIn, float QuantumEnhancerIn)
	{
		if(!QuantumComputers.Contains(QuantumComputerIn))
		{
			QuantumComputers.Add(QuantumComputerIn);
		}
		// Only raises the modifier, so a weaker computer never lowers it. Example: 1.25 followed
		// by 1.175 leaves 1.25.
		if(!QuantumEnhanced)
		{
			QuantumEnhanced = true;
			QuantumModifier = QuantumEnhancerIn;
		}
		else if(QuantumEnhanced && QuantumModifier < QuantumEnhancerIn)
		{
			QuantumModifier = QuantumEnhancerIn;
		}
	}
	
	public void RemoveQuantumEnhance(GameObject QuantumComputerIn, float QuantumEnhancerIn)
	{
		QuantumComputers.Remove(QuantumComputerIn);
		if(QuantumComputers.Count > 0)
		{
			QuantumModifier = 1;
			foreach(GameObject currentQuantumComputer in QuantumComputers)
			{
				// Example: remaining computers at 1.175 and 1.35 give 1.35.
				float currentModifier = currentQuantumComputer.GetComponent<QuantumComputerScript>().QModifier;
				if(currentModifier > QuantumModifier)
				{
					QuantumModifier = currentModifier;
				}
			}
		}
		else
		{
			QuantumModifier = 1;
			QuantumEnhanced = false;
		}
	}
	
	protected virtual void UpdateRange()
	{
		if(SuperActive)
		{
			GetComponent<SphereCollider>().radius = SuperRange;
		}
		else
		{
			GetComponent<SphereCollider>().radius = Range * RangeBoost;
		}
	}
	
	public float TotalDamage()
	{
		// Matches RailGun's shot damage. Example: DamageValue 20 at level 2 with modifier 1.5
		// gives 60.
		return DamageValue * UpgradeLevel * QuantumModifier;
	}
	
	public float TotalRange()
	{
		// Excludes SuperRange, so it reports the normal range even during a super.
		return Range * RangeBoost;
	}
}
