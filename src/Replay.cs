/*
 * Replay panel. Each button's Data holds its index: 0 restarts the round from startLevelNum, and 1
 * clears currentPage and spawns the quit object. A restart clears the saved state, reloads the
 * charge defaults, resets score, time, ship and GUI, and starts the timer again.
 */
using UnityEngine;

public class Replay : MonoBehaviour 
{
	public UIButton[] _uiButton;
	public ShipMovment ShipMovmentScript;
	public GameGUI GameGUIScript;
	public GameObject _quit;
	
	void Start ()
	{
		hideMe();
		init();
	}
	void init ()
	{
		for (int i = 0; i < _uiButton.Length; i++) 
		{
			// Data is the array index, so the button order in _uiButton decides which action each
			// button runs.
			_uiButton[i].SetValueChangedDelegate(_click);
			_uiButton[i].Data = i;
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
				resetReplay();		
			}else if(control == 1)
			{
				CONTROLLER.currentPage = string.Empty;
				Instantiate(_quit, new Vector3(0,0, -0.02f), Quaternion.identity);
			}
		}
	}
	
	private void resetReplay ()
	{
		// hasData is cleared before Charge.init so init writes the defaults instead of restoring
		// old values. After resetVariables, init runs again and the default charge is drawn.
		CONTROLLER.hasData = false;
		CONTROLLER.isShowingCongrats = false;
		Charge.instance.init();
		BGMusic.instance.bgAudio.volume = 1;
		BatteryLevel.instance.scoreCount.Text = 0+"";
		BatteryLevel.instance.timeCount = 0;
		CONTROLLER.levelNum = CONTROLLER.startLevelNum;
		CONTROLLER.resetVariables();
		Charge.instance.init();
		Charge.instance.setChargeVal(Charge.instance.currentChargeLevel);
		ShipMovmentScript._carterReset();
		GameGUIScript.showMe();
		ShipMovmentScript.resetShipPosition();
		BatteryLevel.instance.currentScore = 0;
		// Sets countTime and starts a new one-second timer chain.
		BatteryLevel.instance.initTime();
		hideMe();
	}
	
	private void showButton ()
	{
	}
	
	private void hideMe ()
	{
		gameObject.transform.position = CONTROLLER.HIDEPOS;
	}
	
	public void showMe ()
	{
		gameObject.transform.position = CONTROLLER.SHOWPOS;
		showButton();
	}
}
