using UnityEngine;

/// <summary>
/// Mode selection screen; button index 3 is back and every other index is passed on as the level
/// number.
/// </summary>
public class GameMode : MonoBehaviour {
	
		//Public Variable
	public UIStateToggleBtn _bg; 
	
	// Btn
	public UIButton [] Btns;
	
	//Script
	public static GameMode instance;
	public GameScreen GameScreenScript;
	public Blocker BlockerScript;
	//Vector 3
	private Transform GameModeTransform;
	
	void Start ()
	{
		instance = this;
		CONTROLLER.ResizeToScreen(_bg, 768f, "scaleToFill");
		GameModeTransform = gameObject.transform;
		hideMe();
		init();
	}
	
	void init()
	{
		for(int i =0; i < Btns.Length; i++)
		{			
			Btns[i].SetValueChangedDelegate(_click);
			// The index stored in Data is what _click reads back, so Btns order defines the level
			// numbers.
			Btns[i].Data = i;			
		}		
	}
	
	void _click(IUIObject Control)
	{
		UIButton _btn = Control as UIButton;
		if(_btn!=null)
		{
			int btnIndex = (int)_btn.Data;
			if(btnIndex == 3)
			{
				_backBtnClicked();
			}else{
				loadGame(btnIndex);
			}
		}
	}
	
	void loadGame(int levelIndex)
	{
		// Both values start equal; PlayerPrefbs later saves and restores them separately.
		CONTROLLER.levelNum = levelIndex;
		CONTROLLER.startLevelNum = levelIndex;
		hideMe();
		CONTROLLER.currentPage = "";
		BlockerScript.showMe();
	}
	
	public void _backBtnClicked()
	{
		GameScreenScript.showMe();
		hideMe();
	}
	
	public void hideMe()
	{
		 GameModeTransform.position = CONTROLLER.HIDEPOS;
	}
	public void showMe()
	{
		CONTROLLER.currentPage = "Mode";
		GameModeTransform.position = CONTROLLER.SHOWPOS;
		// Places the back button 92 units left of the right edge and 59 above the bottom edge of
		// the UI area, as GameScreen places its play and help buttons.
		Btns[3].gameObject.transform.position = new Vector3((CONTROLLER.UIscreenPos.x-92),-(CONTROLLER.UIscreenPos.y-59),Btns[3].gameObject.transform.position.z);
	}
}
