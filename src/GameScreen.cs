/*
 * Drives the main menu screen: Start sizes the background, caches transforms and shows the screen,
 * then wires three buttons. Play swaps to the GameMode screen, help overlays HelpPage, and exit
 * spawns the quit prefab. CONTROLLER.currentPage is set on each move, so the Escape handler knows
 * which screen is up.
 */
using UnityEngine;

public class GameScreen : MonoBehaviour {
	
	//Public Variable
	public UIStateToggleBtn _bg; 
	
	// Btn
	public UIButton playBtn,helpBtn,exitBtn;
	
	//Script
	public GameMode GameModeScript;
	public HelpPage HelpPageScript;
	// Exit
	public GameObject _quit;
	//Vector 3
	private Transform GameScreenTransform,playBtnTransfrom,helpBtnTransfrom,exitBtnTransfrom;
	
	void Start () 
	{
		CONTROLLER.ResizeToScreen(_bg, 768f, "scaleToFill");
		CONTROLLER.getScreenResoultion();
		// The transforms must be cached before showMe runs, because showMe reads them.
		GameScreenTransform = gameObject.transform;
		playBtnTransfrom = playBtn.gameObject.transform;
		helpBtnTransfrom = helpBtn.gameObject.transform;
		exitBtnTransfrom = exitBtn.gameObject.transform;
		showMe();
		init();
	}
	
	void showAd()
	{
		AdIntergator.instance.initAd();
		AdIntergator.instance.showInterstitialAd();
	}
	
	void init()
	{
		playBtn.SetValueChangedDelegate(_click);
		helpBtn.SetValueChangedDelegate(helpClick);
		exitBtn.SetValueChangedDelegate(_exit);
	}
	
	void _click(IUIObject Control)
	{
		UIButton _btn = Control as UIButton;
		if(_btn!=null)
		{
			GameModeScript.showMe();
			hideMe();
		}
	}
	
	void helpClick(IUIObject Control)
	{
		UIButton _btn = Control as UIButton;
		if(_btn!=null)
		{
			HelpPageScript.showMe();
		}
	}
	
	void _exit(IUIObject Control)
	{
		UIButton _btn = Control as UIButton;
		if(_btn!=null)
		{
			CONTROLLER.currentPage = "";
			// Clearing the page first makes the Escape handler ignore the key while the dialog is
			// open.
			Instantiate (_quit, new Vector3(0, 0, -0.02f), Quaternion.identity);
		}
	}
	
	public void hideMe()
	{
		 GameScreenTransform.position = CONTROLLER.HIDEPOS;
	}
	public void showMe()
	{
		// This runs on every show, so each return to this screen requests an interstitial.
		CONTROLLER.showAd = true;
		showAd();
		CONTROLLER.currentPage = "Play";
		GameScreenTransform.position = CONTROLLER.SHOWPOS;
		
		// With UIscreenPos at (512, 384), play lands at (240, -260), help at (430, -260) and exit
		// at (460, 330), above the other two.
		playBtnTransfrom.position = new Vector3((CONTROLLER.UIscreenPos.x-272),-(CONTROLLER.UIscreenPos.y-124),playBtnTransfrom.position.z);
		helpBtnTransfrom.position = new Vector3((CONTROLLER.UIscreenPos.x-82),-(CONTROLLER.UIscreenPos.y-124),helpBtnTransfrom.position.z);
		exitBtnTransfrom.position = new Vector3((CONTROLLER.UIscreenPos.x-52),(CONTROLLER.UIscreenPos.y-54),exitBtnTransfrom.position.z);
	}
	
}
