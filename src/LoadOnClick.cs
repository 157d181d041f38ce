using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Menu button handler that opens scenes by build index, set up as the click target in the
/// inspector.
/// </summary>
public class LoadOnClick : MonoBehaviour 
{
    public GameObject LoadingImage; //Reference to Loading Screen
	
	void Start()
	{
        
    }

    /// <summary>
    /// Shows the loading screen before the load call so it is already visible while the next scene
    /// loads.
    /// </summary>
    public void LoadScene(int level) //Function used to Load Scenes
	{
        LoadingImage.SetActive(true); //Turns on Loading Screen
		Application.LoadLevel(level); //Loads level from number in inspector
	}

    /// <summary>
    /// Loads without the loading screen, so the tutorial scene opens with no overlay turned on.
    /// </summary>
    public void LoadTutorial(int level) //Function used to Load Tutorial
    {
        Application.LoadLevel(level); //Loads level from number in inspector
    }
}
