/*
 * Shows and hides the instructions overlay, and restores the "Play" page when its close button is
 * pressed.
 */
using UnityEngine;

public class HelpPage : MonoBehaviour {
	
	// Btn
	public UIButton closeBtn;
	
	//Script
	public GameScreen GameScreenScript;
	
	//Vector 3
	private Transform helpPageTransform;
	
	public static HelpPage instance;
	
	void Start () 
	{
		instance = this;
		// Help Screen
		helpPageTransform = gameObject.transform;
		hideMe();
		init();
	}
	
	void init()
	{
		closeBtn.SetValueChangedDelegate(_click);
	}
	
	void _click(IUIObject Control)
	{
		UIButton _btn = Control as UIButton;
		if(_btn!=null)
		{
			hideMe();
			CONTROLLER.currentPage = "Play";
		}
	}
	
	public void hideMe()
	{
		 helpPageTransform.position = CONTROLLER.HIDEPOS;
	}
	public void showMe()
	{
		CONTROLLER.currentPage = "Instruction";
		// The z of -0.03 puts the overlay in front of the main screen, which stays shown
		// underneath.
		helpPageTransform.position = new Vector3(CONTROLLER.SHOWPOS.x,CONTROLLER.SHOWPOS.y,-0.03f);
	}
	
}
