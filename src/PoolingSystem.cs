using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The scene's one pool of atoms, effects and anti-matter orbs. Each Get hands back an inactive
/// instance of its prefab for the caller to place and activate; instances deactivate themselves
/// when done and are handed out again.
/// </summary>
public class PoolingSystem : MonoBehaviour {
	
	public static PoolingSystem current;
	
	public GameObject AlphaParticle;
	public GameObject BetaParticle;
	public GameObject GammaParticle;
	public GameObject NeutronParticle;
	public GameObject AtomSplit;
	public GameObject Explosion;
	public GameObject AntiMatterAmmo;
	
	private List<GameObject> AlphaPool = new List<GameObject>();
	private List<GameObject> BetaPool = new List<GameObject>();
	private List<GameObject> GammaPool = new List<GameObject>();
	private List<GameObject> NeutronPool = new List<GameObject>();
	private List<GameObject> AtomSplitPool = new List<GameObject>();
	private List<GameObject> ExplosionPool = new List<GameObject>();
	private List<GameObject> AntiMatterAmmoPool = new List<GameObject>();
	
	void Awake()
	{
		current = this;
	}
	
	public GameObject GetAlphaParticle()
	{
		return GetPooledObject(AlphaParticle, AlphaPool);
	}
	
	public GameObject GetBetaParticle()
	{
		return GetPooledObject(BetaParticle, BetaPool);
	}
	
	public GameObject GetGammaParticle()
	{
		return GetPooledObject(GammaParticle, GammaPool);
	}
	
	public GameObject GetNeutronParticle()
	{
		return GetPooledObject(NeutronParticle, NeutronPool);
	}
	
	public GameObject GetAtomSplit()
	{
		return GetPooledObject(AtomSplit, AtomSplitPool);
	}
	
	public GameObject GetExplosion()
	{
		return GetPooledObject(Explosion, ExplosionPool);
	}
	
	public GameObject GetAntiMatterAmmo()
	{
		return GetPooledObject(AntiMatterAmmo, AntiMatterAmmoPool);
	}
	
	/// <summary>
	/// Instances are made on demand, so none is made before the grid has numbered its hexes: an
	/// atom's PathFinder plans its path from the start hex as it wakes.
	/// </summary>
	GameObject GetPooledObject(GameObject Prefab, List<GameObject> Pool)
	{
		foreach(GameObject PooledObject in Pool)
		{
			if(!PooledObject.activeSelf)
			{
				return PooledObject;
			}
		}
		GameObject NewObject = Instantiate(Prefab) as GameObject;
		NewObject.SetActive(false);
		Pool.Add(NewObject);
		return NewObject;
	}
}
