/*
 * Keeps a sound player that survives scene loads. Awake marks the object to persist, adds one
 * AudioSource per effect and loads a matching clip from Resources. GameSounds later plays the clip
 * chosen by a string key. Start stores the component in the static instance that callers use. Each
 * effect has its own source, so different effects can sound at once.
 */
using UnityEngine;

public class GameSound : MonoBehaviour {
	public static GameSound instance;
	protected AudioSource greenAlien,orangeAlien, redAlien, singleBonus,tripleBonus,claps,batteryExplode,minus
												,nextLevel,plus,takeOff, shutDown;
	
	protected AudioClip greenAlienClip ,orangeAlienClip, redAlienClip, singleBonusClip,tripleBonusClip,clapsClip,batteryExplodeClip,minusClip
														,nextLevelClip,plusClip,takeOffClip, shutDownClip;
	// Use this for initialization
	void Awake () 
	{
		// Without this, the sources and clips would be dropped when another scene loads.
		DontDestroyOnLoad(gameObject);
		loadGameSounds();
	}
	 
	void Start () 
	{
		instance = this;
	}
	
	void loadGameSounds()
	{
		// Each AddComponent call adds a further AudioSource to the same GameObject. Turning
		// playOnAwake off keeps each one silent until a key asks for it.
		greenAlien = this.gameObject.AddComponent<AudioSource>();	// This Function is Used to attached AudioSource to gameobject
		greenAlien.playOnAwake = false; 		//specifies whether AudioSource should start playing on awake
	
		orangeAlien = this.gameObject.AddComponent<AudioSource>();	
		orangeAlien.playOnAwake = false; 		
	
	 	redAlien = this.gameObject.AddComponent<AudioSource>();	
		redAlien.playOnAwake = false;
	
		singleBonus = this.gameObject.AddComponent<AudioSource>();	
		singleBonus.playOnAwake = false; 		
	
		tripleBonus = this.gameObject.AddComponent<AudioSource>();	
		tripleBonus.playOnAwake = false; 	
		
		claps = this.gameObject.AddComponent<AudioSource>();	
		claps.playOnAwake = false; 	
		
		batteryExplode = this.gameObject.AddComponent<AudioSource>();	
		batteryExplode.playOnAwake = false; 	
		
		minus = this.gameObject.AddComponent<AudioSource>();	
		minus.playOnAwake = false; 	
		
		nextLevel = this.gameObject.AddComponent<AudioSource>();	
		nextLevel.playOnAwake = false; 	
		
		plus = this.gameObject.AddComponent<AudioSource>();	
		plus.playOnAwake = false; 	
		
		takeOff = this.gameObject.AddComponent<AudioSource>();	
		takeOff.playOnAwake = false; 	
		
		shutDown = this.gameObject.AddComponent<AudioSource>();	
		shutDown.playOnAwake = false; 	
		
		setAudioClip();
	}
	// Set Audio Clip
	void setAudioClip()
	{
		// The paths are relative to a Resources folder. "as AudioClip" leaves the field null when
		// the asset is missing or is of another type.
		greenAlienClip  =  Resources.Load("Audio/soundAlienGreen") as AudioClip;
		orangeAlienClip =  Resources.Load("Audio/soundAlienOrange") as AudioClip;
		redAlienClip    =  Resources.Load("Audio/soundAlienRed") as AudioClip;
		singleBonusClip =  Resources.Load("Audio/soundBonusSingle") as AudioClip;
		tripleBonusClip =  Resources.Load("Audio/soundBonusTriple") as AudioClip;
		clapsClip  		=  Resources.Load("Audio/soundClaps") as AudioClip;
		batteryExplodeClip =  Resources.Load("Audio/soundExplodeBattery") as AudioClip;
		minusClip 		=  Resources.Load("Audio/soundMinus") as AudioClip;
		nextLevelClip 	=  Resources.Load("Audio/soundNextLevel") as AudioClip;
		plusClip 		=  Resources.Load("Audio/soundPlus") as AudioClip;
		takeOffClip 		=  Resources.Load("Audio/soundShipTakeoff") as AudioClip;
		shutDownClip 		=  Resources.Load("Audio/ShutDown") as AudioClip;
	}
	
	//Game Sound 
	public void GameSounds(string soundType)
	{
		// While the game-sound mute flag is set, every key is ignored.
		if(!CONTROLLER.muteGameSound)
		{
			
		
		// Keys are matched exactly and case-sensitively. The twelve keys are distinct, so at most
		// one branch plays, and an unknown key plays nothing. PlayOneShot lets repeated calls
		// overlap instead of restarting the sound.
		if(soundType == "green")
		{
			greenAlien.clip = greenAlienClip;
			greenAlien.audio.PlayOneShot(greenAlienClip);
		}
		if(soundType == "orange")
		{
			orangeAlien.clip = orangeAlienClip;
			orangeAlien.PlayOneShot(orangeAlienClip);
		}
		if(soundType == "red")
		{
			redAlien.clip = redAlienClip;
			redAlien.PlayOneShot(redAlienClip);
		}
		if(soundType == "single")
		{
			singleBonus.clip = singleBonusClip;
			singleBonus.PlayOneShot(singleBonusClip);
		}
		if(soundType == "triple")
		{
			tripleBonus.clip = tripleBonusClip;
			tripleBonus.PlayOneShot(tripleBonusClip);
		}	
		if(soundType == "claps")
		{
			claps.clip = clapsClip;
			claps.PlayOneShot(clapsClip);
		}	
		if(soundType == "battery")
		{
			batteryExplode.clip = batteryExplodeClip;
			batteryExplode.PlayOneShot(batteryExplodeClip);
		}	
		if(soundType == "minus")
		{
			minus.clip = minusClip;
			minus.PlayOneShot(minusClip);
		}	
		if(soundType == "next")
		{
			nextLevel.clip = nextLevelClip;
			nextLevel.PlayOneShot(nextLevelClip);
		}
		if(soundType == "plus")
		{
			plus.clip = plusClip;
			plus.PlayOneShot(plusClip);
		}
		if(soundType == "takeOff")
		{
			takeOff.clip = takeOffClip;
			takeOff.PlayOneShot(takeOffClip);
		}
		if(soundType == "shutDown")
		{
			shutDown.clip = shutDownClip;
			shutDown.PlayOneShot(shutDownClip);
		}
		
		}
	}
	
}
