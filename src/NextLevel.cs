/*
 * Level-complete panel. showMe hides the HUD and the level animation before appearing. Pressing OK
 * clears the congratulations flag, resumes the ship, restarts the battery timer, calls
 * moveNextLevel and brings the HUD back.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour 
{
	public BatteryLevel batteryLevelScript;
	public NextLevelAnimation NextLevelAnimationScript;
	public UIButton okBtn;
	
	private Transform levelTransform;
	public GameGUI GameMenuScript;
	public ShipMovment shipMovmentScript;
	
	// Use this for initialization
	void Start () 
	{
		levelTransform = gameObject.transform;
		
		init();
		hideMe();
	}
	
	private void init()
	{
		okBtn.SetValueChangedDelegate(_click);
	}
	
	private void _click(IUIObject Controls)
	{
		UIButton currentBtn = Controls as UIButton;
		if(currentBtn != null)
		{
			// Cleared first so that later pauses stop time again.
			CONTROLLER.isShowingCongrats = false;
			
			shipMovmentScript.isResume();
			
			batteryLevelScript.initTime();
			batteryLevelScript.moveNextLevel();
			GameMenuScript.showMe();
			
			hideMe();
		}
	}
	
	public void hideMe()
	{
		levelTransform.position = CONTROLLER.HIDEPOS;
	}
	
	public void showMe()
	{
		GameMenuScript.hideMe();
		NextLevelAnimationScript.hideMe();
		
		levelTransform.position = CONTROLLER.SHOWPOS;
	}
}
