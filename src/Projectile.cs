using UnityEngine;

/// <summary>
/// The RailGun's shot. It flies straight along its forward; an atom it touches reads its damage and
/// destroys it, and one that hits nothing removes itself after its lifetime.
/// </summary>
public class Projectile : MonoBehaviour {
	
	// RailGun leads its aim for this speed.
	public float Speed = 400f;
	public float LifeTime = 2f;
	private float Damage;
	
	void Start()
	{
		Destroy(gameObject, LifeTime);
	}
	
	void Update()
	{
		transform.Translate(Vector3.forward * Speed * Time.deltaTime);
	}
	
	public void SetDamage(float DamageIn)
	{
		Damage = DamageIn;
	}
	
	public float DamageValue()
	{
		return Damage;
	}
}
