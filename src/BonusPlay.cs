/*
 * Spawns pickups by counting frames while the game is not paused: a regular bonus, an alien and,
 * from level 1 on, a triple bonus. Each kind is gated by the score flags that BatteryLevel sets.
 * Every spawn picks a new random interval for its kind and a random x from CONTROLLER.refPoints.
 * It then creates the shared prefab at a height derived from CONTROLLER.toppos2 and scales it by
 * CONTROLLER.scaleFactor. Finally it sets BonusDestroy.bonusType and calls setBonusType.
 */
using UnityEngine;

public class BonusPlay : MonoBehaviour 
{
	/// <summary>
	/// These are the first intervals, in frames. After each spawn, the method for that kind picks a
	/// new one.
	/// </summary>
	int initBonus = 250;
	int initAlien = 450;
	int initTripleBonus = 500;
	
	public static int bonusCount = 0;	
	public GameObject bonus;
	public static bool start;
	
	int bonus_Count;
	int alien_Count;
	int triple_Count;
	
	GameObject bonusGO;
	GameObject tripleBonusGO;
	public GameObject tripleBonusText;
	
	void Update ()
	{
		if(!CONTROLLER.isGamePause)
		{
			bonus_Count++;
			alien_Count++;
			triple_Count++;
			
			// The counter resets at each interval even when a spawn is blocked, so the next try
			// waits a full interval. canGenrateBonus stays false until BonusDestroy removes the
			// current regular bonus, so only one is on screen at a time.
			if(CONTROLLER.bonusPoints && bonus_Count % initBonus == 0)
			{
				bonus_Count = 0;
				if(CONTROLLER.canGenrateBonus)
				{
					CONTROLLER.canGenrateBonus = false;
					Bonus();
				}
			}	
			
			if(CONTROLLER.alienPoints && alien_Count % initAlien == 0)
			{
				alien_Count = 0;
				// An alien spawns only when no alien effect is active, which is when alien_type is
				// empty.
				if(CONTROLLER.alien_type == string.Empty)
				{
					Alien();
				}
			}
			
			if(CONTROLLER.tripleBonus && triple_Count % initTripleBonus == 0 && CONTROLLER.levelNum >= 1 )
			{
				triple_Count = 0;
				tripleBonus();
			}
		}
	}
	void Bonus ()
	{
		// The integer range leaves out 750, so the next interval is 500 to 749 frames.
		initBonus = Random.Range(500,750);
		float xPos = (float)CONTROLLER.refPoints[Random.Range(0,CONTROLLER.refPoints.Count)];
		
		bonusGO = (GameObject)Instantiate(bonus,new Vector3(xPos, -(CONTROLLER.toppos2.y - 2), -0.02f), Quaternion.identity);
		bonusGO.transform.localScale = CONTROLLER.scaleFactor;
		
		BonusDestroy BonusDestroyScript = (BonusDestroy)bonusGO.GetComponent("BonusDestroy");
		
		BonusDestroyScript.bonusType = "bonus";
		BonusDestroyScript.setBonusType();
	}
	void Alien ()
	{
		initAlien = Random.Range(400,550);
		float xPos = (float)CONTROLLER.refPoints[Random.Range(0,CONTROLLER.refPoints.Count)];
		
		bonusGO = (GameObject)Instantiate(bonus,new Vector3(xPos, -(CONTROLLER.toppos2.y - 2), -0.02f), Quaternion.identity);
		bonusGO.transform.localScale = CONTROLLER.scaleFactor;
		
		BonusDestroy BonusDestroyScript = (BonusDestroy)bonusGO.GetComponent("BonusDestroy");
		
		BonusDestroyScript.bonusType = "alien";
		BonusDestroyScript.setBonusType();
	}
	void tripleBonus ()
	{
		initTripleBonus = Random.Range(950,1050);
		float xPos = (float)CONTROLLER.refPoints[Random.Range(0,CONTROLLER.refPoints.Count)];
		bonusGO = (GameObject)Instantiate(bonus,new Vector3(xPos, -(CONTROLLER.toppos2.y - 2), -0.02f), Quaternion.identity);
		// The label is parented to the pickup so it falls and is destroyed with it. Its
		// prefab-local rotation and position are copied after parenting, so they apply relative to
		// the pickup.
		tripleBonusGO = (GameObject)Instantiate(tripleBonusText, new Vector3(xPos, -(CONTROLLER.toppos2.y - 2), -0.02f), Quaternion.identity);
		tripleBonusGO.name = "tripleBonusText";
		bonusGO.transform.localScale = CONTROLLER.scaleFactor;
		tripleBonusGO.transform.localScale = CONTROLLER.scaleFactor;
		
		BonusDestroy BonusDestroyScript = (BonusDestroy)bonusGO.GetComponent("BonusDestroy");
		
		tripleBonusGO.gameObject.transform.parent = bonusGO.transform;
		tripleBonusGO.gameObject.transform.localEulerAngles = tripleBonusText.gameObject.transform.localEulerAngles;
		tripleBonusGO.gameObject.transform.localPosition = tripleBonusText.gameObject.transform.localPosition;
		
		// The type has to be set before setBonusType, which reads it to choose the sprite.
		BonusDestroyScript.bonusType = "triple";
		BonusDestroyScript.setBonusType();
	}
}
