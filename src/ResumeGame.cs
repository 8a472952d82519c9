/*
 * Two-button pause menu that hides the game GUI while shown. Button 0 continues, restoring elapsed
 * time and score from CONTROLLER.timeTaken and gameScore and calling resetMotherShip with −1.
 * Button 1 starts over with CONTROLLER reset, time and score at zero, and resetMotherShip(1). Both
 * reload the charge, reposition the ship, restart the timer, show the GUI, set Time.timeScale back
 * to 1 and hide the menu.
 */
using UnityEngine;

public class ResumeGame : MonoBehaviour
{
	public UIButton[] btns;
	public static ResumeGame instance;
	
	public GameGUI GameMenuScript;
	public ShipMovment shipMovmentScript;
	public AnimationScript animationScript;
	
	private Transform resumeGameTransform;
	void Start ()
	{
		instance = this;
		resumeGameTransform = gameObject.transform;
		hideMe();
		init();
	}
	void init ()
	{
		for (int i = 0; i < btns.Length; i++) 
		{
			// Data is the array index, so the order of btns decides which action each button runs.
			btns[i].SetValueChangedDelegate(_click);
			btns[i].Data = i;
		}  
	}
	void _click (IUIObject Controls)
	{
		var B = Controls as UIButton;  
		if(B != null)
		{
			int control = (int)B.Data;
			if(control == 0)
			{
				CONTROLLER.isGamePause = false;
				// The level is set before the charge reloads and before the timer restarts.
				CONTROLLER.setGameLevel();
				Charge.instance.init();
				shipMovmentScript.resetShipPosition();
				CONTROLLER.isShowingCongrats = false;
				BatteryLevel.instance.timeCount = CONTROLLER.timeTaken;
				// currentScore is set to the whole gameScore, so increaseLevel's thresholds are
				// measured against the total score after resuming.
				BatteryLevel.instance.currentScore = CONTROLLER.gameScore;
				BatteryLevel.instance.scoreCount.Text = CONTROLLER.gameScore+"";
				BatteryLevel.instance.initTime();
				animationScript.resetMotherShip(-1);
				GameMenuScript.showMe();
				shipMovmentScript._carterReset();
				// Brings the game clock back to normal speed before play continues.
				Time.timeScale = 1;
				hideMe();
			}else if(control == 1)
			{
				CONTROLLER.resetVariables();
				BatteryLevel.instance.scoreCount.Text = 0+"";
				Charge.instance.init();
				CONTROLLER.isShowingCongrats = false;
				BatteryLevel.instance.timeCount = 0;
				BatteryLevel.instance.currentScore = 0;
				shipMovmentScript.resetShipPosition();
				BatteryLevel.instance.initTime();
				GameMenuScript.showMe();
				animationScript.resetMotherShip(1);
				shipMovmentScript._carterReset();
				Time.timeScale = 1;
				hideMe();
			}
		}
	}
	public void showMe()
	{
		GameMenuScript.hideMe();
		resumeGameTransform.position = CONTROLLER.SHOWPOS;
	}
	void hideMe()
	{
		resumeGameTransform.position = CONTROLLER.HIDEPOS;
	}
}
