/*
 * Controls the range disc drawn under a turret. Awake hides the child mesh and copies the valid
 * and invalid textures from the parent Turret. DisplayRange scales the disc to the parent's sphere
 * collider radius and shows it unless that turret is mid-upgrade, picking the subclass by tag
 * substring. ResetColor and InvalidPlacement swap the texture and the ValidPlacement flag during
 * placement, and RangeDisplayStatus reports whether the disc is showing.
 */
using UnityEngine;

public class TurretRange : MonoBehaviour {
	
	private bool RangeDisplayed;
	public bool ValidPlacement;
	private Texture ValidRange;
	private Texture InvalidRange;
	
	private void Awake()
	{
		ValidPlacement = false;
		// The chained assignment hides the mesh and records false in one step; the branches below
		// use the same pattern.
		RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = false;
		ValidRange = GetComponentInParent<Turret>().ValidRange;
		InvalidRange = GetComponentInParent<Turret>().InvalidRange;
	}
	
	public void DisplayRange()
	{
		RangeDisplayed = true;
		float tempRadius = GetComponentInParent<SphereCollider>().radius;
		// The collider radius becomes the disc's X and Z scale. Example: Range 30 with boost 1.1
		// gives a scale of 33, or SuperRange during a super.
		transform.localScale = new Vector3(tempRadius, 1, tempRadius);
		
		// Uses Contains, not equality, so any tag that includes the type name matches; branches
		// are checked in order.
		if(gameObject.tag.Contains("TurretRailGun"))
		{
			if(!GetComponentInParent<RailGun>().UpgradeInProgress)
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = true;
			}
			else
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = false;
			}
		}
		else if(gameObject.tag.Contains("TurretKelvin"))
		{
			if(!GetComponentInParent<AbsoluteKelvinScript>().UpgradeInProgress)
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = true;
			}
			else
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = false;
			}
		}
		else if(gameObject.tag.Contains("TurretAntiMatter"))
		{
			if(!GetComponentInParent<AntiMatterTurretScript>().UpgradeInProgress)
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = true;
			}
			else
			{
				RangeDisplayed= GetComponentInChildren<MeshRenderer>().enabled = false;
			}
		}
		else if(gameObject.tag.Contains("TurretElectro"))
		{
			if(!GetComponentInParent<ElectroScript>().UpgradeInProgress)
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = true;
			}
			else
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = false;
			}
		}
		else if(gameObject.tag.Contains("TurretQuantum"))
		{
			if(!GetComponentInParent<QuantumComputerScript>().UpgradeInProgress)
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = true;
			}
			else
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = false;
			}
		}
		else if(gameObject.tag.Contains("TurretLaser"))
		{
			if(!GetComponentInParent<PlasmaLaserScript>().UpgradeInProgress)
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = true;
			}
			else
			{
				RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = false;
			}
		}
	}
	
	public void DisableRange()
	{
		RangeDisplayed = GetComponentInChildren<MeshRenderer>().enabled = false;
	}
	
	public void ResetColor()
	{
		ValidPlacement = true;
		GetComponentInChildren<MeshRenderer>().material.mainTexture = ValidRange;
	}
	
	public void InvalidPlacement()
	{
		ValidPlacement = false;
		GetComponentInChildren<MeshRenderer>().material.mainTexture = InvalidRange;
	}
	
	public bool RangeDisplayStatus()
	{
		return RangeDisplayed;
	}
}
