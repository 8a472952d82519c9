/*
 * Controls one falling pickup spawned by BonusPlay. Its bonusType string must be set before
 * setBonusType, because that method reads it to choose the sprite. On a catch, a regular bonus
 * adds score through Charge, an alien starts a shield animation on the ship, and a triple changes
 * both charge and score. Each unpaused frame the pickup falls at its random speed. When the game
 * ends or the congratulations state starts, it shrinks away. It is removed once it drops below the
 * screen. destroyGameObject lowers the shared BonusPlay.bonusCount and, for a regular bonus, lets
 * BonusPlay spawn the next one.
 */
using UnityEngine;
using System.Collections;

public class BonusDestroy : MonoBehaviour
{

	float _speed;
	public Sprite[] bonus;
	public GameObject alien;
	Animator anim;
	GameObject Ship;
	bool isHit;
	bool gameOver;
	int alienType;
	int bonusCountGO;
	Transform bonusTransform;
	public string bonusType = string.Empty;
	
	float[] minSpeed = new float[3];
	float[] maxSpeed = new float[3];
	
	void Start()
	{
		bonusTransform = gameObject.transform;
		minSpeed[0] = 1.1f;
		minSpeed[1] = 1.7f;
		minSpeed[2] = 1.9f;
		
		maxSpeed[0] = 2;
		maxSpeed[1] = 2.3f;
		maxSpeed[2] = 2.5f;
		// The level index picks the fall-speed range, so levelNum must be 0 to 2. A triple, set up
		// before Start, always takes the first and slowest range.
		_speed = Random.Range(minSpeed[CONTROLLER.levelNum], maxSpeed[CONTROLLER.levelNum]);
		if(bonusType == "triple")
		{
			_speed = Random.Range(minSpeed[0], maxSpeed[0]);
		}
	}
	
	/// <summary>
	/// Awake runs inside Instantiate, so the ship's Animator is found before setBonusType or any
	/// collision. This needs a scene object named spaceShip.
	/// </summary>
	void Awake ()
	{
		Ship = GameObject.Find("spaceShip").gameObject;
		anim = Ship.GetComponent<Animator>();
	}
	
	/// <summary>
	/// Holds each of 1, 2 and 3 four times, so each alien sprite is equally likely. Sprites 0 and 4
	/// are never chosen for an alien.
	/// </summary>
	int[] _alien = new int[12];
	void setAlienArray ()
	{
		_alien[0] = 1;
		_alien[1] = 2;
		_alien[2] = 3;
		_alien[3] = 2;
		_alien[4] = 3;
		_alien[5] = 1;
		_alien[6] = 3;
		_alien[7] = 2;
		_alien[8] = 1;
		_alien[9] = 2;
		_alien[10] = 1;
		_alien[11] = 3;
	}
	
	public void setBonusType ()
	{
		if(bonusType == "bonus")
		{
		}
		else if(bonusType == "alien")
		{
			setAlienArray();
			// The integer form of Random.Range leaves out the upper bound, so num runs from 0 to
			// 11.
			int num = Random.Range(0,_alien.Length);
			alienType = _alien[num];
			alien.GetComponent<SpriteRenderer>().sprite = bonus[alienType];
		}
		else if(bonusType == "triple")
		{
			_speed = Random.Range(minSpeed[0], maxSpeed[0]);
			alien.GetComponent<SpriteRenderer>().sprite = bonus[4];
		}
	}
	
	void OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag == "Player" && !CONTROLLER.isGameOver)
		{
			isHit = true;
			anim.SetBool("collect",isHit);
			if(bonusType == "bonus")
			{
				// noOfBonus counts a streak of catches: 1, 2, 3, then back to 1. Catches one and
				// two give 2 × startPoints and show title State 0. Catch three gives 250 and shows
				// State 1. A regular bonus that falls off screen sets the count to 0, so the
				// streak starts over.
				CONTROLLER.noOfBonus++;
				if(CONTROLLER.noOfBonus > 3)
				{
					CONTROLLER.noOfBonus = 1;
				}
				if(CONTROLLER.noOfBonus <= 2)
				{
					ShipMovment.instance.bonusTitle.Hide(false);
					ShipMovment.instance.bonusTitle.SetToggleState("State 0");
					ShipMovment.instance.resetBonusText();
					GameSound.instance.GameSounds("single");
					Charge.instance.score(0,(2 * CONTROLLER.startPoints));
				}else if(CONTROLLER.noOfBonus == 3)
				{
					ShipMovment.instance.bonusTitle.Hide(false);
					ShipMovment.instance.bonusTitle.SetToggleState("State 1");
					ShipMovment.instance.resetBonusText();
					GameSound.instance.GameSounds("triple");
					Charge.instance.score(0,250);
				}
			}else if(bonusType == "alien")
			{
				ShipMovment.instance.shieldAnimation(alienType);
			}
			
			if(bonusType == "triple")
			{
				// Needs the second child of the pickup to carry a TripleBonus component that
				// supplies the charge change.
				TripleBonus TripleBonusScript = (TripleBonus)transform.GetChild(1).gameObject.GetComponent("TripleBonus");
				int batteryBonus =TripleBonusScript.tripleBonusValue;
				// During an orange alien, a catch that would push charge over the maximum or drop it
				// below the minimum is refused, as the bubbles are.
				if(CONTROLLER.alien_type == "orange" && ((batteryBonus + Charge.instance._currentLevel) > Charge.instance.maxVal 
				   || (batteryBonus + Charge.instance._currentLevel) < Charge.instance.minVal))
				{
					// A refused catch adds no charge and no points, but it still refreshes the
					// charge display. The pickup is not destroyed and keeps falling.
					Charge.instance.score(0,0);	
				}
				else
				{
					Charge.instance.score(batteryBonus,100);
					destroyGameObject();
					GameSound.instance.GameSounds("triple");
				}
			}
			
			if(bonusType != "triple")
			{
				destroyGameObject();
			}
		}
	}

	void destroyGameObject ()
	{
		if(bonusType == "bonus")
		{
			CONTROLLER.canGenrateBonus = true;	
		}
		
		Destroy(gameObject);
		// bonusCount goes down on every removal of any pickup type.
		BonusPlay.bonusCount--;
	}
	
	/// <summary>
	/// Shrinks the pickup to zero over 0.9 seconds, after which iTween calls destroyGameObject by
	/// name on this object.
	/// </summary>
	void playAnimation ()
	{
		Hashtable route = new Hashtable();
		route.Add("scale", new Vector3(0, 0, 0));
		route.Add("time", 0.9f);
		route.Add("oncomplete", "destroyGameObject");
		route.Add("oncompletetarget", gameObject);
		
		iTween.ScaleTo(gameObject, route);
	}	
	
	void Update ()
	{
		if(!CONTROLLER.isGamePause && !CONTROLLER.isGameOver)
		{
			bonusTransform.position = new Vector3(bonusTransform.position.x, bonusTransform.position.y - _speed * Time.deltaTime, bonusTransform.position.z);
		}
		
		// The shared gameOver flag makes sure the shrink starts only once, whichever end state
		// comes first.
		if(CONTROLLER.isShowingCongrats && !gameOver)
		{
			gameOver = true;
			playAnimation();
		}
		
		if(!gameOver && CONTROLLER.isGameOver)
		{
			gameOver = true;
			playAnimation();
		}
		
		if(bonusTransform.position.y < -CONTROLLER.screenPos.y)
		{
			if(bonusType == "bonus")
			{
				CONTROLLER.noOfBonus = 0;
			}
			destroyGameObject();
		}
	}
}
