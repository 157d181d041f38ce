using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Counts down TransitionDelay seconds, then fades out and opens the next scene in build order.
/// </summary>
public class TransitionScript : MonoBehaviour {
	//This script loads the loading screen, then at the appropriate time, loads the next level.

	//The timing variable allows us to determine how long the load screen is going to be.
	private float Timer;
	public float TransitionDelay = 3f;
	private bool LoadStatus = true;


	// Use this for initialization
	void Start () {
		Timer = TransitionDelay;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Timer follows Time.deltaTime, so a time scale of 0 keeps this screen up indefinitely.
		if (Timer > 0.0f) 
		{
			Timer -= 1f * Time.deltaTime;
		}
		else if(LoadStatus)
		{
			// Cleared before the coroutine starts, so Load runs only once while Update keeps
			// firing.
			LoadStatus = false;
			StartCoroutine(Load());
		}

	}
	
	/// <summary>
	/// Needs a Fading component on this object; BeginFade returns the wait in seconds. Loads build
	/// index current+1, so this scene must not be the last one in the build list.
	/// </summary>
	IEnumerator Load()
	{
		//Here we begin fading from alpha 0 to alpha 1
		float fadeTime = GetComponent<Fading>().BeginFade (1);
		//We wait for the fading to complete
		yield return new WaitForSeconds (fadeTime);
		//Then we replace the level with whatever comes
		Application.LoadLevel (Application.loadedLevel+1);
	}
	

}
