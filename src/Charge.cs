/*
 * Keeps the battery charge between a minimum and a maximum, and shows it on a bar with a moving
 * slider, text labels and two labels on the ship. Leaving that range in either direction ends the
 * game. Pickups and the red-alien drain call score, which moves the charge, adds points to
 * CONTROLLER.gameScore and passes them on to BatteryLevel. init reloads the range and level from
 * CONTROLLER when saved data exists, and otherwise writes the defaults there. Every setChargeVal
 * writes the values back.
 */
using UnityEngine;


public class Charge : MonoBehaviour 
{
	public SpriteText sliderText;
	public SpriteText maximum;
	public SpriteText minimum;
	
	int minChargeLevel;
	int maxChargeLevel = 25;
	public int currentChargeLevel = 12;
	public float _currentLevel;
	public float minVal;
	public float maxVal;
	
	public UIProgressBar chargerBar;
	public GameObject scoreSlider;
	public static Charge instance;
	public ShipMovment shipMovmentScript;
	public GameOver GameOverScript;
	public GameGUI GameGUIScript;
	public GameObject DetonatorGO;
	public AnimationScript _animation;
	public NewHighScore NewHighScoreScript;
	public GameObject battery;
	
	Transform scoreSliderTransform;
	Transform chargerTransform;
	
	void Start ()
	{
		instance = this;
		setTransform();
		init();
	}
	void Awake ()
	{
	}
	void setTransform ()
	{
		scoreSliderTransform = scoreSlider.gameObject.transform;
		chargerTransform = gameObject.transform;
		chargerTransform.position = new Vector3(CONTROLLER.UIscreenPos.x - 52f, CONTROLLER.UIscreenPos.y - 124f, chargerTransform.position.z);
	}
	public void init () 
	{
		minChargeLevel = 0;
		maxChargeLevel = 25;
		// The default range is 0 to 25. Integer division puts the start at 0 + 25/2 = 12.
		currentChargeLevel = minChargeLevel + Mathf.Abs((maxChargeLevel - minChargeLevel)/2);
		
		if(CONTROLLER.hasData)
		{
			maxChargeLevel = CONTROLLER.maxLevel;
			minChargeLevel = CONTROLLER.minLevel;
			currentChargeLevel = CONTROLLER.chargerLevel;
		}else
		{
			CONTROLLER.maxLevel = maxChargeLevel;
			CONTROLLER.minLevel = minChargeLevel;
			CONTROLLER.chargerLevel = currentChargeLevel;
		}
		
		maximum.Text = maxChargeLevel+"";
		minimum.Text = minChargeLevel+"";
		
		minVal = minChargeLevel;
		maxVal = maxChargeLevel;
		_currentLevel = currentChargeLevel;
		
		if(CONTROLLER.hasData)
		{
			setTransform();
		}
		setChargeVal(_currentLevel);
	}	
	
	public void setChargeVal (float chargerVal)
	{
		// Maps the charge onto 0 to 1 and clamps it. For example, 12 in a 0–25 range gives 0.48.
		// At either end, the slider's offset shrinks to 0.85 of the full travel.
		float tmpVal = (chargerVal - minVal) / (maxVal - minVal);
		float tmpHeightVal = 1.0f;
		if (tmpVal >= 1.0f) {
			tmpVal = 1.0f;
			tmpHeightVal = 0.85f;
		} else if (tmpVal <= 0.0f) {
			tmpVal = 0.0f;
			tmpHeightVal = 0.85f;
		} else {
			tmpHeightVal = 1.0f;
		}
		// The slider sits at charger y + width × (value − 0.5) × factor. With value 0.48 and width
		// 100, that is 2 units below the centre.
		float tmpPos = chargerTransform.position.y + chargerBar.width*(tmpVal - 0.5f)*tmpHeightVal;
		scoreSliderTransform.position = new Vector3(scoreSliderTransform.position.x,tmpPos,scoreSliderTransform.position.z);
		
		chargerBar.Value = tmpVal;
		
		// The charge is saved as a truncated int, so the fractional part is lost between sessions.
		saveChargerValue(chargerVal);
		// Only a charge strictly outside the range ends the game, so sitting exactly at the
		// minimum or maximum is allowed. Going below causes a crash, and going above causes a
		// blast.
		if (chargerVal < minVal && !CONTROLLER.isGameOver)
		{
			callAnimation(-1);
		}
		else if (chargerVal > maxVal && !CONTROLLER.isGameOver)
		{
			callAnimation(1);
		}
		sliderText.Text = (int)_currentLevel+"";
		shipMovmentScript.leftChargeLevel.Text = (int)_currentLevel+"";
		shipMovmentScript.rightChargeLevel.Text = (int)_currentLevel+"";
	}
	
	public void score (float batteryCharge, int scorePoints)
	{
		// The points are also passed to increaseLevel, so they count toward the level-change
		// thresholds.
		_currentLevel += batteryCharge;
		setChargeVal(_currentLevel);
		CONTROLLER.gameScore += scorePoints;
		BatteryLevel.instance.HighScore();
		BatteryLevel.instance.increaseLevel(scorePoints);
	}
	
	private void saveChargerValue(float currentCharge)
	{
		CONTROLLER.chargerLevel = (int)currentCharge;
		CONTROLLER.minLevel = minChargeLevel;
		CONTROLLER.maxLevel = maxChargeLevel;
	}
	
	public void GameOver ()
	{
		showGameOverScreen();
	}
	
	public void showChargerBlast()
	{
		Vector3 pos = new Vector2(CONTROLLER.screenPos.x - 0.5f, CONTROLLER.screenPos.y - 1.5f);
		Instantiate(DetonatorGO, pos, Quaternion.identity);
	}
	
	public void showGameOverScreen ()
	{
		GameOverScript.showMe();
	}
	
	/// <summary>
	/// Both outcomes hide the GUI, clear the saved preferences, store the high score, set pause and
	/// game-over, and mute the background music.
	/// </summary>
	public void callAnimation(int status)
	{
		if(status < 0)
		{
			ShipMovment.instance._crash();
			GameSound.instance.GameSounds("shutDown");
		}else
		{
			ShipMovment.instance.shipBlast();
			GameSound.instance.GameSounds("battery");
			showChargerBlast();
		}	
		GameGUIScript.hideMe();
		PlayerPrefbs.instance.clearPlayerPreferenceData();
		PlayerPrefbs.instance.setHighScore();
		CONTROLLER.isGamePause = true;
		CONTROLLER.isGameOver = true;
		BGMusic.instance.bgAudio.volume = 0;
	}
}
