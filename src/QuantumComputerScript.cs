/*
 * A turret that boosts nearby turrets instead of firing. It gathers turret objects on the "QD"
 * layer within its range into Turrets, then pushes its QModifier to each one through
 * Turret.QuantumEnhance. Update prunes destroyed entries and, every PipeTime seconds, draws a beam
 * from QuantumComputerLocation to a randomly chosen boosted turret. The super ability widens the
 * search to 700 units. When the super expires inside QuantumPipe, the boost is withdrawn from
 * every listed turret, and the list is rebuilt at normal range and reapplied. Upgrades raise
 * QModifier per level and recolor the beam.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QuantumComputerScript : Turret {

	public Transform QuantumComputerLocation;
	private LineRenderer Line;
	public float PipeTime;
	public Color LevelTwoStart;
	public Color LevelThreeStart;
	public Color LevelFourStart;
	public Color LevelFiveStart;
	public Color FinishColor;

	public float QModifier;
	
	private float RePipe;
	private ParticleSystem SuperParticle;
	
	public List<GameObject> Turrets = new List<GameObject>();
	
	public override void Awake()
	{
		// Level-1 boost. UpgradeTurret raises it to 1.175, 1.25, 1.35 and 1.5 at levels 2 to 5.
		QModifier = 1.075f;
		// Sets the trigger sphere to the raw Range here; base.Awake then calls UpdateRange, which
		// resizes it to Range * RangeBoost.
		GetComponent<SphereCollider>().radius = Range;
		Line = GetComponentInChildren<LineRenderer>();
		Line.enabled = false;
		// Line must be fetched before this call, because RemoveTurrets inside QuantumEnhance
		// disables it when no turrets are found.
		QuantumEnhance();
		SuperParticle = GameObject.FindGameObjectWithTag("QuantumSuper").GetComponentInChildren<ParticleSystem>();
		base.Awake();
	}
	
	void Update()
	{
		// RePipe starts at 0, so the first beam fires on the first frame that has a boosted
		// turret; later beams wait PipeTime.
		if(RePipe <= Time.time && Turrets.Count > 0 && !UpgradeInProgress && !HoverMode)
		{
			RemoveTurrets();
			if(Turrets.Count > 0)
			{
				QuantumPipe();
			}
		}
		if(UpgradeInProgress||SuperActive)
		{
			Line.enabled = false;
		}
		// Scrolls the beam texture by a third of a unit per second to animate it.
		Line.renderer.material.mainTextureOffset = new Vector2(Time.time / 3, 0);
	}
	
	void QuantumPipe()
	{
		if(!SuperActive)
		{
			audio.PlayOneShot(SoundList[0]);
			Line.enabled = true;
			int PipeRandom = Random.Range(0,Turrets.Count);
			Line.SetPosition(0,QuantumComputerLocation.position);
			Line.SetPosition(1,Turrets[PipeRandom].transform.position + new Vector3(0,6f,0));
			RePipe = Time.time + PipeTime;
		}
		// The super's expiry is checked only here, and QuantumPipe runs only while Turrets is
		// non-empty and no upgrade or hover is in progress.
		if(SuperTime <= Time.time && SuperActive)
		{
			SuperActive = false;
			UpdateRange();
			QuantumEnhanceRemoval();
			// Clearing before QuantumEnhance drops turrets that were reachable only at the
			// 700-unit super radius.
			Turrets.Clear();
			QuantumEnhance();
			GameControllerRange.GetComponent<LevelController>().RangeEnable();
		}
	}
	
	public override void EnableSuperAbility()
	{
		audio.PlayOneShot(SoundList[1]);
		SuperParticle.enableEmission = true;
		SuperParticle.Play();
		base.EnableSuperAbility();
		QuantumEnhance();
	}
	
	public void QuantumEnhance()
	{
		RemoveTurrets();
		TurretCheck();
		ModifyTurrets();
	}
	
	public void QuantumEnhanceRemoval()
	{
		foreach(GameObject PlayerTurret in Turrets)
		{
			if(PlayerTurret != null && PlayerTurret.tag != "TurretQuantum")
			{
				PlayerTurret.GetComponent<Turret>().RemoveQuantumEnhance(gameObject, QModifier);
			}
		}
	}
	
	public void TurretCheck()
	{
		int QuantumLayerMask = 1 << LayerMask.NameToLayer("QD");
		Collider[] PotentialTargets;
		if(SuperActive)
		{
			PotentialTargets = Physics.OverlapSphere(transform.position, 700f, QuantumLayerMask);
		}
		else
		{
			PotentialTargets = Physics.OverlapSphere(transform.position, Range, QuantumLayerMask);
		}
		for(int i = 0; i < PotentialTargets.Length; i++)
		{
			// Trigger colliders are skipped, so a turret's range sphere doesn't count; only its
			// solid collider adds it.
			if(PotentialTargets[i].gameObject.tag.Contains("Turret") && !PotentialTargets[i].collider.isTrigger)
			{
				float Distance = Vector3.Distance(transform.position, PotentialTargets[i].gameObject.transform.position);
				if(SuperActive)
				{
					if(!Turrets.Contains(PotentialTargets[i].gameObject) && PotentialTargets[i].tag != "TurretQuantum")
					{
						Turrets.Add(PotentialTargets[i].gameObject);
					}
				}
				else
				{
					// OverlapSphere matches any collider touching the sphere, so this distance
					// check on the object's position narrows it to turrets whose centre lies
					// within Range.
					if(!Turrets.Contains(PotentialTargets[i].gameObject) && PotentialTargets[i].tag != "TurretQuantum" && Distance <= Range)
					{
						Turrets.Add(PotentialTargets[i].gameObject);
					}
				}
				
			}
		}
	}
	
	public void RemoveTurrets()
	{
		Turrets.RemoveAll(PlayerTurret => PlayerTurret == null);
		if(Turrets.Count==0)
		{
			Line.enabled = false;
		}
	}
	
	void ModifyTurrets()
	{
		foreach(GameObject PlayerTurret in Turrets)
		{
			if(PlayerTurret != null && PlayerTurret.tag != "TurretQuantum")
			{
				PlayerTurret.GetComponent<Turret>().QuantumEnhance(gameObject, QModifier);
			}
		}
	}
	
	public override void UpgradeTurret(float UpgradeTime)
	{
		base.UpgradeTurret(UpgradeTime);
		if(UpgradeLevel == 2)
		{
			QModifier = 1.175f;
			Line.SetColors(LevelTwoStart, FinishColor);
		}
		else if(UpgradeLevel == 3)
		{
			QModifier = 1.25f;
			Line.SetColors(LevelThreeStart, FinishColor);
		}
		else if(UpgradeLevel == 4)
		{
			QModifier = 1.35f;
			Line.SetColors(LevelFourStart, FinishColor);
		}
		else if(UpgradeLevel == 5)
		{
			QModifier = 1.5f;
			Line.SetColors(LevelFiveStart, FinishColor);
		}
		// Re-sends the raised QModifier. Receivers keep it only if it beats their current
		// modifier.
		ModifyTurrets();
	}
	
	public override IEnumerator UpgradeDisplay(float UpgradeTime)
	{
		yield return StartCoroutine(base.UpgradeDisplay(UpgradeTime));
		QuantumEnhance();
	}
	
	public bool SuperStatus()
	{
		return SuperActive;
	}
}
