/*
 * End-of-round panel. showMe moves it on screen, shows gameScore, and hands off after 3 seconds. A
 * positive status uses toggle State0, puts the score at y −130 and then opens the replay screen.
 * Any other status uses State1, puts the score at y −60 and then shows the game-over screen
 * through Charge. hideMe disables the toggle button.
 */
using UnityEngine;

public class CongratsScreen : MonoBehaviour 
{
	public SpriteText score;
	public UIStateToggleBtn scoreToggleBtn;
	public Replay ReplayScript;
	
	void Start ()
	{
		hideMe();
	}
	
	public void hideMe ()
	{
		gameObject.transform.position = CONTROLLER.HIDEPOS;
		scoreToggleBtn.controlIsEnabled = false;
	}
	
	void showReplayScreen ()
	{
		ReplayScript.showMe();
		hideMe();
	}
	
	void showGameOverScreen ()
	{
		Charge.instance.GameOver();
		hideMe();
	}
	
	public void showMe (int status)
	{
		gameObject.transform.position = CONTROLLER.SHOWPOS;
		if(status > 0)
		{
			scoreToggleBtn.SetToggleState("State0");
			score.gameObject.transform.position = new Vector3(score.gameObject.transform.position.x,-130,score.gameObject.transform.position.z);
			// Invoke calls by name, so the string has to match the method name exactly.
			Invoke("showReplayScreen",3);
		}else
		{
			scoreToggleBtn.SetToggleState("State1");
			score.gameObject.transform.position = new Vector3(score.gameObject.transform.position.x,-60,score.gameObject.transform.position.z);
			Invoke("showGameOverScreen",3);
		}
		score.Text = CONTROLLER.gameScore+"";
	}
}
