using UnityEngine;

/// <summary>
/// The anti-matter generator's pooled shot. It carries the damage it was fired with and flies at
/// its target; an atom it touches deactivates it, and it deactivates itself when its target is gone.
/// </summary>
public class AntiMatterOrb : MonoBehaviour {
	
	public float Speed = 60f;
	private float Damage;
	private Transform Target;
	
	public void Fire(Transform TargetIn, float DamageIn)
	{
		Target = TargetIn;
		Damage = DamageIn;
	}
	
	void Update()
	{
		if(!Target || !Target.gameObject.activeSelf)
		{
			gameObject.SetActive(false);
			return;
		}
		transform.position += (Target.position - transform.position).normalized * Speed * Time.deltaTime;
	}
	
	public float DamageValue()
	{
		return Damage;
	}
}
