/*
 * In-game HUD. Start parks it off screen and wires up the pause button, and showMe places the
 * pause button, score bar and charger relative to CONTROLLER.UIscreenPos. Pausing stops time,
 * pauses the ship, puts the star and alien bodies to sleep and hands over to GamePause, whose
 * resumeGame undoes these steps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameGUI : MonoBehaviour 
{
	public UIButton pauseBtn;
	public Transform star;
	public Transform alien;
	public UIProgressBar score;
	public UIProgressBar charger;
	
	public GamePause GamePauseScript;
	public ShipMovment shipMovmentScript;
	
	private Transform GameGUITransform;
	private Transform pauseBtnTransform;
	private Transform scoreBtnTransform;
	private Transform chargerTransform;
	
	public static GameGUI instance;
	
	
	// Use this for initialization
	void Start () 
	{
		GameGUITransform = gameObject.transform;
		pauseBtnTransform = pauseBtn.transform;
		scoreBtnTransform = score.transform;
		chargerTransform = charger.transform;
		
		instance = this;
		hideMe();
		
		StartCoroutine(wait(0.5f));
		
		init();
	}
	
	IEnumerator wait(float durationSecs)
	{
        yield return new WaitForSeconds(durationSecs);
    }
	
	private void init()
	{	
		pauseBtn.SetValueChangedDelegate(_click);
	}
	
	private void _click(IUIObject Control)
	{
		UIButton currentBtn = Control as UIButton;
		if(currentBtn != null)
		{
			_pause();
		}
	}
	
	public void _pause()
	{
		// Ignored while already paused or after game over, so a second tap cannot stack pause
		// screens.
		if(!CONTROLLER.isGamePause && !CONTROLLER.isGameOver)
		{
			Time.timeScale = 0f;
			pauseGame();
			hideMe();
			GamePauseScript.showMe();
		}
		
	}
	
	public void pauseGame()
	{
		CONTROLLER.isGamePause = true;
		// Called on its own, pauseGame leaves time running while the congratulations screen is
		// showing.
		if(!CONTROLLER.isShowingCongrats)
		{
			Time.timeScale = 0f;
		}
		
		shipMovmentScript.isPause();
		star.rigidbody2D.Sleep();
		alien.rigidbody2D.Sleep();
	}
	
	public void showMe()
	{
		CONTROLLER.currentPage = "Game";
		GameGUITransform.position = CONTROLLER.SHOWPOS;
		
		// The pause button sits 52 units right of the left edge and 44 below the top. The score
		// bar is inset from the top-right corner by half its size plus 7 and 8.
		pauseBtnTransform.position = new Vector3(-CONTROLLER.UIscreenPos.x + 52, CONTROLLER.UIscreenPos.y - 44, pauseBtnTransform.position.z);
		scoreBtnTransform.position = new Vector3(CONTROLLER.UIscreenPos.x - score.width/2 - 7, CONTROLLER.UIscreenPos.y - score.height/2 - 8, scoreBtnTransform.position.z);
		chargerTransform.position = new Vector3(CONTROLLER.UIscreenPos.x - charger.width/2 + 5, CONTROLLER.UIscreenPos.y - charger.height - 50, scoreBtnTransform.position.z);
	}
	
	public void hideMe()
	{
		GameGUITransform.position = CONTROLLER.HIDEPOS;
	}
}
