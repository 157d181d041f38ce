/*
 * Shows or hides the sprite that marks a turret as selected; it starts hidden at Awake.
 */
using UnityEngine;

public class TowerSelection : MonoBehaviour {
	
	private void Awake()
	{
		GetComponent<SpriteRenderer>().enabled = false;
	}
	
	public void EnableSelect()
	{
		GetComponent<SpriteRenderer>().enabled = true;
	}
	
	public void DisableSelect()
	{
		GetComponent<SpriteRenderer>().enabled = false;
	}
}
