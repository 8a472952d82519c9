using UnityEngine;

/// <summary>
/// Only stretches its background to fill the screen.
/// </summary>
public class animatedSplashScreen : MonoBehaviour {
	
	public UIStateToggleBtn _bg; 
	// Use this for initialization
	void Start () 
	{
		// 768 is the reference size used by all screens for scaling.
		CONTROLLER.ResizeToScreen(_bg, 768f, "scaleToFill");
	}
}
