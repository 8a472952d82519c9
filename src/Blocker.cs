using UnityEngine;

/// <summary>
/// Full-screen cover shown while switching scenes; it loads the other of the Menu and Game scenes.
/// </summary>
public class Blocker : MonoBehaviour
{	
	//Public Variable
	public UIStateToggleBtn 	_btn;
	
	void Start () 
	{
		CONTROLLER.ResizeToScreen(_btn, 768f, "scaleToFill"); // resize the button according to screen dimension
		hideMe(); // Set blcoker position
	}	
	
	public void showMe()
	{
		//change blocker postion
		gameObject.transform.position = CONTROLLER.SHOWPOS;
		// Clearing currentPage first makes the back key do nothing until the new scene sets its
		// own page.
		if(Application.loadedLevelName == "Menu")
		{
			_btn.gameObject.transform.position = CONTROLLER.SHOWPOS;
			CONTROLLER.currentPage = "";
			Application.LoadLevel("Game");			
		}else
		{
			_btn.gameObject.transform.position = CONTROLLER.HIDEPOS;
			CONTROLLER.currentPage = "";
			Application.LoadLevel("Menu");		
		}
	}
	
	void hideMe()
	{
		gameObject.transform.position = CONTROLLER.HIDEPOS;
	}
}
