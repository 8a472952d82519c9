/*
 * Game-over panel with two buttons whose Data holds their array index. Button 0 restarts the run
 * in this scene; button 1 resets state and shows the blocker through the pause screen. Hiding this
 * panel also hides the new-high-score panel.
 */
using UnityEngine;

public class GameOver : MonoBehaviour 
{
	private Transform GameOverTransform;
	
	public UIButton[] btns;
	public GameObject ship;
	
	public GameGUI GameMenuScript;
	public GamePause GamePauseScript;
	public NewHighScore NewHighScoreScript;
	public ShipMovment shipMovmentScript;
	public Blocker BlockerScript;

	// Use this for initialization
	void Start () 
	{
		GameOverTransform = gameObject.transform;
		hideMe();
		init();
	}
	
	private void init()
	{
		for(int i = 0; i < btns.Length; i++)
		{ 
			btns[i].SetValueChangedDelegate(_click);
			btns[i].Data = i;
		}
	}
	
	private void _click(IUIObject Controls)
	{
		UIButton currentBtn = Controls as UIButton;
		if(currentBtn != null)
		{
			int index = (int) currentBtn.Data;
			switch(index)
			{
				case 0:
				// Restart: zero the battery score and timer, restore music volume and return to
				// the starting level. Then reset the controller, ship and charge before showing
				// the HUD.
				CONTROLLER.isShowingCongrats = false;
				
				BatteryLevel.instance.scoreCount.Text = string.Empty + 0;
				BatteryLevel.instance.timeCount = 0f;
				BatteryLevel.instance.currentScore = 0;
				BatteryLevel.instance.initTime();
				BGMusic.instance.bgAudio.volume =1f;
				
				CONTROLLER.levelNum = CONTROLLER.startLevelNum;
				CONTROLLER.resetVariables();
				shipMovmentScript._carterReset();
				reset();
				GameMenuScript.showMe();
				hideMe();
				break;
				
				case 1:
				BGMusic.instance.bgAudio.volume =1f;
				
				CONTROLLER.resetVariables();
				CONTROLLER.refPoints.Clear();
				
				hideMe();
				loadLevel();
				break;
			}
		}	
	}
	
	private void reset()
	{
		CONTROLLER.hasData = false;
		shipMovmentScript.resetShipPosition();
		// Re-initialises Charge, then re-applies its currentChargeLevel to the display.
		Charge.instance.init();
		Charge.instance.setChargeVal(Charge.instance.currentChargeLevel);
	}
	
	private void loadLevel()
	{
		CONTROLLER.currentPage = string.Empty;
		
		// GamePause.reset also restores Time.timeScale to 1 and wakes the physics bodies before
		// the blocker appears.
		GamePauseScript.reset();
		GameMenuScript.hideMe();
		BlockerScript.showMe();
	}
	
	public void showMe()
	{
		GameMenuScript.hideMe();
		GameOverTransform.position = CONTROLLER.SHOWPOS;
	}
	
	private void hideMe()
	{
		NewHighScoreScript.hideMe();
	
		GameOverTransform.position = CONTROLLER.HIDEPOS;
	}
}
