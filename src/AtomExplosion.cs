/*
 * Pooled explosion effect: it plays the clip for the cause of death, indexed 0, 1 or 2, and
 * deactivates itself two seconds after each activation.
 */
using UnityEngine;

public class AtomExplosion : MonoBehaviour {

	public AudioClip[] SoundList;

	void OnEnable(){
		Invoke ("Destroy", 2);
	}

	void Destroy(){
		gameObject.SetActive(false);
	}

	void OnDisable(){
		CancelInvoke();
	}

	public void Death(){
		audio.PlayOneShot(SoundList[0]);
	}

	public void TargetReachedDeath(){
		audio.PlayOneShot(SoundList[1]);
	}
	public void BlackHoleDeath(){
		audio.PlayOneShot(SoundList[2]);
	}
}
