/*
 * Runs the quit confirmation prompt. On start it saves the current progress; yes then quits
 * through CONTROLLER, and no destroys the prompt and restores the "Play" page.
 */
using UnityEngine;

public class qiutConfirm : MonoBehaviour {
	private Transform quitTransform;
	public UIButton yesBtn,noBtn;
	// Use this for initialization
	void Start () 
	{
		quitTransform = gameObject.transform;
		init();
	}
	
	void init()
	{
		//saving data on global object;
		PlayerPrefbs.instance.setPlayerPreferences();
		yesBtn.SetValueChangedDelegate(yes_click);
		noBtn.SetValueChangedDelegate(no_Click);
	}
	
	void yes_click(IUIObject Control)
	{
		UIButton _btn = Control as UIButton;
		if(_btn!=null)
		{
			CONTROLLER.quitGame();	
			hideMe();
		}
	}
	
	void no_Click(IUIObject Control)
	{
		UIButton _btn = Control as UIButton;
		if(_btn!=null)
		{
			// Destroying the prompt lets a later Escape or exit press spawn a fresh one.
			Destroy(gameObject);
			CONTROLLER.currentPage = "Play";
		}
	}
	
	
	public void hideMe()
	{
		 quitTransform.position = CONTROLLER.HIDEPOS;
	}
}
