/*
 * Plays a high-score animation by moving the animated object on or off screen and switching its
 * AnimOn flag. hideAndShowAnimation hands control to NewHighScore.
 */
using UnityEngine;

public class HighScore : MonoBehaviour 
{
	public GameObject effects;
	public GameObject HscoreAnim;
	
	Animator anim;
	
	public NewHighScore newHighScoreScript;
	
	void Start ()
	{
		anim = HscoreAnim.GetComponent<Animator>();
		hideMe();
	}

	public void hideAndShowAnimation ()
	{
		newHighScoreScript.showMe();	
	}
	public void hideMe()
	{
		anim.SetBool("AnimOn",false);
		HscoreAnim.transform.position = CONTROLLER.HIDEPOS;
	}
	public void showMe()
	{
		HscoreAnim.transform.position = CONTROLLER.SHOWPOS;
		anim.SetBool("AnimOn",true);
	}
	void newHighScoreCelebration ()
	{
		Instantiate(effects, new Vector3(0,0,0), Quaternion.identity);
		// The integer Random.Range leaves out 3, so these effects land at x 0, 1 or 2, half a
		// screen below and above the centre.
		Instantiate(effects, new Vector3(Random.Range(0,3),-CONTROLLER.screenPos.y/2,0), Quaternion.identity);
		Instantiate(effects, new Vector3(Random.Range(0,3),CONTROLLER.screenPos.y/2,0), Quaternion.identity);
	}
}
