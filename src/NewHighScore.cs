/*
 * Shows the new-high-score panel. showMe spawns an effect, shows the level high score and scales
 * the panel up from zero over one second with iTween. When that ends, iTween calls afterAnmi by
 * name, which spawns another effect and waits two seconds. It then saves the high score and opens
 * CongratsScreen: gameOverType 1 gives status 1 (replay), and 2 gives −1 (game over). Any other
 * value leaves the panel showing.
 */
using UnityEngine;
using System.Collections;

public class NewHighScore : MonoBehaviour 
{
	public SpriteText ScoreText;
	public BatteryLevel BatteryLevelScript;
	public CongratsScreen CongratsScreenScript;
	public Charge ChargeScript;
	public GameObject effects;
	
	void Start ()
	{
		hideMe();
	}
	public void hideMe()
	{
		gameObject.transform.position = CONTROLLER.HIDEPOS;
	}
	public void showMe()
	{
		newHighScoreCelebration();
		ScoreText.Text = CONTROLLER.levelHighScore+"";
		gameObject.transform.position = CONTROLLER.SHOWPOS;
		// The scale is set to 1 first because ScaleFrom animates from the given zero scale back to
		// the current one.
		gameObject.transform.localScale = new Vector3(1,1,1);
		Hashtable route = new Hashtable();
		route.Add("scale", new Vector3(0, 0, 0));
		route.Add("time", 1);
		route.Add("oncomplete", "afterAnmi");
		route.Add("oncompletetarget", gameObject);
		
		iTween.ScaleFrom(gameObject, route);
	}
	
	private void afterAnmi ()
	{
		newHighScoreCelebration();
		Invoke("showGameOverScreen",2f);
	}
	
	void newHighScoreCelebration ()
	{
		Instantiate(effects, new Vector3(0,0,0), Quaternion.identity);
	}
	
	private void showGameOverScreen ()
	{
		PlayerPrefbs.instance.setHighScore();
		if(CONTROLLER.gameOverType == 1)
		{
			hideMe();
			CongratsScreenScript.showMe(1);
		}else if(CONTROLLER.gameOverType == 2)
		{
			hideMe();
			CongratsScreenScript.showMe(-1);
		}
	}
}
