/*
 * Shows the shared Lives count in this object's Text each frame.
 */
using UnityEngine;
using System.Collections.Generic; //List
using UnityEngine.UI; //Ui

public class LivesManager : MonoBehaviour {
    public static int Lives;
    Text text;

    void Awake()
    {
        // The Text must be on this same object.
        text = GetComponent<Text>();
    }

    void Update ()
    {
        text.text = Lives.ToString();
    }
}
