/*
 * Shows the shared wave counters in this object's Text each frame.
 */
using UnityEngine;
using System.Collections.Generic; //List
using UnityEngine.UI; //Ui

public class WaveManager : MonoBehaviour {
    public static int Wave;
    public static int WaveTotal;
    Text text;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    void Update ()
    {
        // Wave 2 with WaveTotal 5 reads "2 / 5".
        text.text = Wave + " / " + WaveTotal;
    }
}
