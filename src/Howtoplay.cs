/*
 * Help panel that parks itself at HIDEPOS on start and when its close button is pressed. showMe
 * places the panel at SHOWPOS.x with y = 344 - UIscreenPos.y, and puts the close button 134 units
 * below UIscreenPos.y.
 */
using UnityEngine;

public class Howtoplay : MonoBehaviour 
{
	private Transform howToPlayTransform;
    private Transform closeBtnTransform;
	public UIButton closeBtn;
	
	// Use this for initialization
	void Start () 
	{
		howToPlayTransform = gameObject.transform;
		closeBtnTransform = closeBtn.transform;
		hideMe();
		
		init();
	}
	
	private void init()
	{
		closeBtn.SetValueChangedDelegate(_click);
	}
	
	private void _click(IUIObject Controls)
	{
		UIButton currentBtn = Controls as UIButton;
		if(currentBtn != null)
		{
			hideMe();
		}
	}
	
	public void hideMe()
	{
		howToPlayTransform.position = CONTROLLER.HIDEPOS;
	}
	
	public void showMe()
	{
		howToPlayTransform.position = new Vector3(CONTROLLER.SHOWPOS.x, -CONTROLLER.UIscreenPos.y + 344, CONTROLLER.SHOWPOS.z);
		closeBtnTransform.position = new Vector3(closeBtnTransform.position.x, CONTROLLER.UIscreenPos.y - 134, closeBtnTransform.position.z);
	}
}
