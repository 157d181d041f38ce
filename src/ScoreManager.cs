/*
 * Shows the shared static Score as "SCORE: " plus its value every frame, resetting it to 0 on
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	public static int Score;
	
	Text text;
	
	
	void Awake(){
		
		text = GetComponent <Text>();
		Score = 0;
	}
	
	void Update(){
		text.text = "SCORE: " + Score;
	}

}
