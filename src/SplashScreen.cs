using UnityEngine;

/// <summary>
/// Goes straight to the Menu scene once this scene starts.
/// </summary>
public class SplashScreen : MonoBehaviour {


	// Use this for initialization
	void Start ()
	{
		loadLevel();
	}
	
	void loadLevel()
	{
		 Application.LoadLevel("Menu");
	}
}
