/*
 * Shows the shared static Multiplier as "X" plus its value, e.g. "X3", resetting it to 1 on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplierManager : MonoBehaviour {

	public static int Multiplier;

	Text text;
	
	void Awake()
	{
		
		text = GetComponent <Text>();
		Multiplier = 1;
	}
	
	void Update()
	{
		text.text = "X" + Multiplier;
	}
}
