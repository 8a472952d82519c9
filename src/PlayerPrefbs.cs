/*
 * Saves and restores progress in PlayerPrefs. A level's state is packed into one '|'-separated
 * string under "Level0", "Level1" or "Level2", and the best score is kept under "HighScore".
 * getPlayerPreferences reads the record for the chosen start level and either resumes it paused or
 * starts fresh. setMusic restores the two mute flags.
 */
using UnityEngine;

public class PlayerPrefbs : MonoBehaviour 
{
	private string level0Str;
	public static PlayerPrefbs instance;
	void Start()
	{
		instance = this;
		// Keeps this object, and with it the static instance, alive across scene loads.
		DontDestroyOnLoad(this);
	}
	// save player's  gameplay data
	public void setPlayerPreferences()
	{
		// if game scene is loaded then only
		if(Application.loadedLevelName != "Game") return;
		
		// level 0
		if(CONTROLLER.levelNum == 0)
		{
			// The field order here must match the indices read in resumePrevGame. For example,
			// level 1, start 1, score 250, charger 3, min 0, max 5, time 12.5, ship 2 and base -1
			// give "1|1|250|3|0|5|12.5|2|-1", stored under "Level1".
			level0Str = (CONTROLLER.levelNum)+"|";
			level0Str = level0Str+(CONTROLLER.startLevelNum)+"|";
			level0Str = level0Str+(CONTROLLER.gameScore)+"|";
			level0Str = level0Str+(CONTROLLER.chargerLevel)+"|";
			level0Str = level0Str+(CONTROLLER.minLevel)+"|";
			level0Str = level0Str+(CONTROLLER.maxLevel)+"|";
			level0Str = level0Str+(CONTROLLER.timeTaken)+"|";
			level0Str = level0Str+(CONTROLLER.motherShipYPos)+"|";
			level0Str = level0Str +(CONTROLLER.motherShipBaseYPos);
			
			PlayerPrefs.SetString("Level0",level0Str);
		}
		// level 1
		if(CONTROLLER.levelNum == 1)
		{
			level0Str = (CONTROLLER.levelNum)+"|";
			level0Str = level0Str+(CONTROLLER.startLevelNum)+"|";
			level0Str = level0Str+(CONTROLLER.gameScore)+"|";
			level0Str = level0Str+(CONTROLLER.chargerLevel)+"|";
			level0Str = level0Str+(CONTROLLER.minLevel)+"|";
			level0Str = level0Str+(CONTROLLER.maxLevel)+"|";
			level0Str = level0Str+(CONTROLLER.timeTaken)+"|";
			level0Str = level0Str+(CONTROLLER.motherShipYPos)+"|";
			level0Str = level0Str +(CONTROLLER.motherShipBaseYPos);
			
			PlayerPrefs.SetString("Level1",level0Str);
		}
		// level 2
		if(CONTROLLER.levelNum == 2)
		{
			level0Str = (CONTROLLER.levelNum)+"|";
			level0Str = level0Str+(CONTROLLER.startLevelNum)+"|";
			level0Str = level0Str+(CONTROLLER.gameScore)+"|";
			level0Str = level0Str+(CONTROLLER.chargerLevel)+"|";
			level0Str = level0Str+(CONTROLLER.minLevel)+"|";
			level0Str = level0Str+(CONTROLLER.maxLevel)+"|";
			level0Str = level0Str+(CONTROLLER.timeTaken)+"|";
			level0Str = level0Str+(CONTROLLER.motherShipYPos)+"|";
			level0Str = level0Str +(CONTROLLER.motherShipBaseYPos); 
			
			PlayerPrefs.SetString("Level2",level0Str);
		}
		// This runs even when levelNum matched none of the three branches and nothing was saved.
		setHighScore();
	}
	public void setHighScore()
	{
		// Stores the larger of the current score and the loaded best, so the saved best never
		// drops.
		if(CONTROLLER.gameScore>=CONTROLLER.levelHighScore)
			PlayerPrefs.SetInt("HighScore",CONTROLLER.gameScore);
			else
			PlayerPrefs.SetInt("HighScore",CONTROLLER.levelHighScore);
	}
	//Clear saved Data
	public void clearPlayerPreferenceData()
	{
		// Removes only the current level's record; the high score is rewritten afterwards.
		string levelName = "Level"+CONTROLLER.levelNum;
		if(PlayerPrefs.HasKey(levelName))
			PlayerPrefs.DeleteKey(levelName);
		
		setHighScore();
	}
	
	//Load Data
	public void getPlayerPreferences(int startLevel)
	{
		string dataString = "";
		// The flag is reset first, so a missing record leaves it false for callers.
		CONTROLLER.hasData = false;
		if(PlayerPrefs.HasKey("HighScore"))
			CONTROLLER.levelHighScore= PlayerPrefs.GetInt("HighScore");
		
		// Only the record whose number equals startLevel is read; records for other levels are
		// left alone.
		if(PlayerPrefs.HasKey("Level0") && startLevel == 0)
		{
			dataString = PlayerPrefs.GetString("Level0");
			CONTROLLER.hasData = true;
		}else if(PlayerPrefs.HasKey("Level1") && startLevel == 1)
		{
			dataString = PlayerPrefs.GetString("Level1");
			CONTROLLER.hasData = true;
		}else if(PlayerPrefs.HasKey("Level2") && startLevel == 2)
		{
			dataString = PlayerPrefs.GetString("Level2");
			CONTROLLER.hasData = true;
		}		
		// Using Player Prefbs Data
		if(CONTROLLER.hasData)
		{
			CONTROLLER.isGamePause = true;
			resumePrevGame(dataString);
		}else{
			if(GameGUI.instance != null)
				GameGUI.instance.showMe();			
			if(BatteryLevel.instance != null)		
				BatteryLevel.instance.initTime();				
		}	
		
	}
	// split data string and set the data
	void resumePrevGame(string Data)
	{
		// Freezes game time until the resume prompt is answered.
		Time.timeScale = 0;		
		string[] splitStr = Data.Split("|"[0]);
		CONTROLLER.startLevelNum = int.Parse(splitStr[1]);
		CONTROLLER.gameScore = int.Parse(splitStr[2]);
		CONTROLLER.chargerLevel = int.Parse(splitStr[3]);
		CONTROLLER.minLevel = int.Parse(splitStr[4]);
		CONTROLLER.maxLevel = int.Parse(splitStr[5]);
		CONTROLLER.timeTaken =float.Parse(splitStr[6]);
		CONTROLLER.motherShipYPos = float.Parse(splitStr[7]);
		CONTROLLER.motherShipBaseYPos = float.Parse(splitStr[8]);
		
		// Field 0 is the level the record was saved from. The resume prompt appears only when it
		// equals the current level, though the other fields are applied either way.
		if(CONTROLLER.levelNum == int.Parse(splitStr[0]))
		{
			ShipMovment.instance.onResume(false);
			ResumeGame.instance.showMe();
		}
	}
	 // save Music Settings
	public void setMusic()
	{
		int muteMusic = 0;
		if(PlayerPrefs.HasKey("bgMusic"))
		{
			// Any stored value other than 0 means muted; when the key is absent, the current flag
			// is kept.
			muteMusic = PlayerPrefs.GetInt("bgMusic");
			if(muteMusic == 0)
			CONTROLLER.muteBGAudio= false;
			else
			CONTROLLER.muteBGAudio= true;
		}
		
		if(PlayerPrefs.HasKey("gameSound"))
		{
			muteMusic = PlayerPrefs.GetInt("gameSound");
			if(muteMusic == 0)
			CONTROLLER.muteGameSound= false;
			else
			CONTROLLER.muteGameSound= true;
		}
	
		if(BGMusic.instance != null)
		BGMusic.instance.muteBGMusic();	
	}
	
}
