using UnityEngine;
using UnityEngine.UI;
public class CashManager : MonoBehaviour {
	//This script takes a static variable and applies it to text on the Canvas. This makes the 'Credit' system.
	static public int Cash;
	Text text;
	void Awake()
	{
		text = GetComponent<Text>();
	}

	void Update () {
		// Rewritten every frame, so a change to the static Cash shows on the next frame.
		text.text = "$" +Cash;
	}
}
