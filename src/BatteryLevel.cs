/*
 * Runs the timed round. A coroutine that fires once a second moves timeCount toward 300 seconds,
 * while Update adds score points on a frame count that depends on the level and turns on the flags
 * BonusPlay uses to spawn pickups. Points from the frame counter and from Charge.score both go
 * through increaseLevel, which pauses the game and plays the next-level animation when the run's
 * score reaches a level threshold. moveNextLevel calls CONTROLLER.setGameLevel first and then
 * reads the level's speed entry again. Awake publishes the static instance for other scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BatteryLevel : MonoBehaviour {
	
	public UIProgressBar score;
	public UIProgressBar battery;
	public SpriteText scoreCount;
	public int currentScore;
	public static float finalScore;
	public NextLevelAnimation NextLevelAnimationScript;
	public AnimationScript _animation;
	public GameGUI GameGUIScript;
	public GamePause GamePauseScript;
	public NewHighScore highScoreScript;
	public int highscore;
	
	int _Count;
	int timeSpeed;
	public float timeCount;
	
	bool HscoreAnim;
	
	public bool countTime = true;
	float seconds = 300f;
	string getSeconds = string.Empty;
	
	/// <summary>
	/// Holds three entries, so every lookup by CONTROLLER.levelNum needs a level of 0 to 2.
	/// </summary>
	ArrayList levelSpeed = new ArrayList();
	
	
	void Start ()
	{
		levelSpeed.Add(40);
		levelSpeed.Add(30);
		levelSpeed.Add(20);	
		timeSpeed = (int)levelSpeed[CONTROLLER.levelNum];
	}
	
	public static BatteryLevel instance = null;	
	
	void Awake ()
	{
		instance = this;	
		
		_animation.resetMotherShip(1);
	}
	
	public void initTime ()
	{
		countTime = true;
		_animation.moveShip = true;
		
		StartCoroutine("setTime");
	}
	
	/// <summary>
	/// Each pass waits one second, counts it, and starts itself again unless the game has ended.
	/// Clearing countTime stops the chain at its next pass. The pause flag is not checked before
	/// counting, so seconds keep adding up while paused.
	/// </summary>
	IEnumerator setTime ()
	{
		yield return new WaitForSeconds(1);
		if(!countTime)
		{
			yield break;	
		}
		
		timeCount++;
		// Reaching 300 seconds ends the game and goes down the congratulations path instead of a
		// crash.
		if(timeCount >= seconds) 
		{
			CONTROLLER.isGameOver = true;
			scoreBatteryFilled();
		}
		
		// While a red alien is active, each unpaused second drains one charge point. The drain
		// stops once the charge is no longer above the minimum.
		if(CONTROLLER.alien_type == "red" && !CONTROLLER.isGamePause && Charge.instance._currentLevel > Charge.instance.minVal)
		{
			Charge.instance.score(-1,0);	
		}
		
		if(!CONTROLLER.isGameOver)
		{
			StartCoroutine("setTime");
		}
	}
	
	void Update () 
	{
		// From second 285 onward the mothership moves every frame.
		if(timeCount >= seconds - 15 && _animation.moveShip && !CONTROLLER.isGameOver && !CONTROLLER.isGamePause)
		{
			_animation.moveMotherShip();
		}
		
		if(!CONTROLLER.isGamePause && !CONTROLLER.isGameOver)
		{
			_Count++;
			// One point is added every 45, 30 or 15 frames for levels 0, 1 and 2, so score grows
			// faster at higher levels. Resetting _Count after each point makes the modulo act as a
			// simple countdown.
			if(CONTROLLER.levelNum == 0 && _Count % 45 == 0)
			{
				_Count = 0;
				CONTROLLER.gameScore++;
				increaseLevel(1);
			}
			else if(CONTROLLER.levelNum == 1 && _Count % 30 == 0)
			{
				_Count = 0;
				CONTROLLER.gameScore++;
				increaseLevel(1);
			}
			else if(CONTROLLER.levelNum == 2 && _Count % 15 == 0)
			{
				_Count = 0;
				CONTROLLER.gameScore++;
				increaseLevel(1);
			}
			
			HighScore();
			
			// These flags are only ever switched on here. At 400, 700 and 1000 points they unlock
			// the regular, alien and triple pickups in BonusPlay.
			if(!CONTROLLER.bonusPoints && CONTROLLER.gameScore >= 400) //400
			{
				CONTROLLER.bonusPoints = true;	
			}
			
			if(!CONTROLLER.alienPoints && CONTROLLER.gameScore >= 700) //700
			{
				CONTROLLER.alienPoints = true;	
			}
			
			if(!CONTROLLER.tripleBonus && CONTROLLER.gameScore >= 1000) //1000
			{
				CONTROLLER.tripleBonus = true;	
			}
			
			// The battery bar shows elapsed time as a fraction. For example, 150 of 300 seconds
			// gives 0.5.
			battery.Value = timeCount / seconds;
			CONTROLLER.timeTaken = timeCount;
		}
	}
	
	void scoreBatteryFilled ()
	{
		showCongratsScreen();
	}
	public void showCongratsScreen ()
	{
		PlayerPrefbs.instance.clearPlayerPreferenceData();
		GameSound.instance.GameSounds("claps");
		CONTROLLER.isGamePause = true;
		GameGUIScript.hideMe();
		_animation.moveShipToMotherShip();
	}
	/// <summary>
	/// currentScore counts the points earned in this run. A run that starts at level 0 needs 2500
	/// to leave level 0 and 5000 to leave level 1. A run that starts at level 1 needs 2500 to leave
	/// it.
	/// </summary>
	public void increaseLevel(int score)
	{
		if(!CONTROLLER.isGameOver)
		{
			scoreCount.Text = CONTROLLER.gameScore+"";
			currentScore += score;
			
			if(CONTROLLER.startLevelNum == 0)
			{
				if(currentScore >= 2500 && CONTROLLER.levelNum == 0) //2500
				{
					CONTROLLER.isShowingCongrats = true;
					GameGUIScript.pauseGame();
					NextLevelAnimationScript.showMe();
				}
				else if(currentScore >= 5000 && CONTROLLER.levelNum == 1) //5000
				{
					CONTROLLER.isShowingCongrats = true;
					GameGUIScript.pauseGame();
					NextLevelAnimationScript.showMe();
				}
			}else if(CONTROLLER.startLevelNum == 1 && currentScore >= 2500 && CONTROLLER.levelNum == 1) //2500
			{
				CONTROLLER.isShowingCongrats = true;
				GameGUIScript.pauseGame();
				NextLevelAnimationScript.showMe();
			}
		}
	}
	public void moveNextLevel ()
	{
		CONTROLLER.setGameLevel();
		timeSpeed = (int)levelSpeed[CONTROLLER.levelNum];
		GamePauseScript.resumeGame();
	}
	
	/// <summary>
	/// A score equal to the stored high score also counts, so the high score follows the live score
	/// upward.
	/// </summary>
	public void HighScore()
	{
		if(CONTROLLER.gameScore >= CONTROLLER.levelHighScore)
		{
			CONTROLLER.levelHighScore = CONTROLLER.gameScore;
		}
	}
}
