using UnityEngine;
using System.Collections;

/// <summary>
/// State shared by every script: the page the back key acts on, the level and its pace, the score,
/// the charge range, the game flags, the sound settings and the screen measures.
/// </summary>
public class CONTROLLER
{
	public static Vector3 SHOWPOS = new Vector3(0, 0, 0);
	public static Vector3 HIDEPOS = new Vector3(0, 1000, 0);
	public static string currentPage = "";
	
	public static int levelNum;
	public static int startLevelNum;
	public static int gameScore;
	public static int levelHighScore;
	public static int gameOverType;
	public static int noOfBonus;
	public static int startPoints;
	public static int launchStars;
	public static int chargerLevel;
	public static int minLevel;
	public static int maxLevel;
	
	public static float timeTaken;
	public static float motherShipYPos;
	public static float motherShipBaseYPos;
	
	public static bool isGamePause;
	public static bool isGameOver;
	public static bool isShowingCongrats;
	public static bool hasData;
	public static bool bonusPoints;
	public static bool alienPoints;
	public static bool tripleBonus;
	public static bool muteBGAudio;
	public static bool muteGameSound;
	public static bool showAd;
	public static bool isAdReceived;
	public static bool isSmallerSize;
	public static bool canGenrateBonus = true;
	public static string alien_type = string.Empty;
	
	public static Camera renderCamera;
	public static Vector2 screen;
	public static Vector3 screenPos;
	public static Vector3 toppos;
	public static Vector3 toppos2;
	public static Vector3 UIscreenPos;
	public static Vector3 shipintialPos;
	public static Vector3 shipintialRotation;
	public static Vector3 scaleFactor = new Vector3(1, 1, 1);
	public static ArrayList refPoints = new ArrayList();
	
	/// <summary>
	/// The level's pace: frames between bubble pairs and points for a caught bubble.
	/// </summary>
	public static void setGameLevel()
	{
		if(levelNum == 0)
		{
			launchStars = 80;
			startPoints = 10;
		}
		else if(levelNum == 1)
		{
			launchStars = 70;
			startPoints = 15;
		}
		else if(levelNum == 2)
		{
			launchStars = 60;
			startPoints = 20;
		}
	}
	
	/// <summary>
	/// A new game: score, clock, mother ship, bonuses and flags back to their start.
	/// </summary>
	public static void resetVariables()
	{
		gameScore = 0;
		timeTaken = 0;
		motherShipYPos = 0;
		motherShipBaseYPos = 0;
		gameOverType = 0;
		noOfBonus = 0;
		alien_type = string.Empty;
		bonusPoints = false;
		alienPoints = false;
		tripleBonus = false;
		canGenrateBonus = true;
		isGamePause = false;
		isGameOver = false;
		isShowingCongrats = false;
		hasData = false;
		setGameLevel();
	}
	
	/// <summary>
	/// The top-right corner of the UI, which is 768 units high.
	/// </summary>
	public static void getScreenResoultion()
	{
		UIscreenPos = new Vector3(384f * Screen.width / Screen.height, 384f, 0);
	}
	
	public static void ResizeToScreen(UIStateToggleBtn btn, float size, string mode)
	{
		if(mode == "scaleToFill")
		{
			btn.SetSize(size * Screen.width / Screen.height, size);
		}
	}
	
	public static void quitGame()
	{
		Application.Quit();
	}
}
