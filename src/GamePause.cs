/*
 * Pause menu that shows the best score, offers resume, return to menu and help, and toggles sound
 * and music with each choice saved to PlayerPrefs. Buttons are told apart by Data, which init sets
 * to their array index; toggle 0 is game sound and toggle 1 is music. Resuming goes through reset,
 * which saves the mothership height, hides help and undoes GameGUI.pauseGame by restoring time and
 * waking the star and alien bodies.
 */
using UnityEngine;
using System.Collections;

public class GamePause : MonoBehaviour 
{
 	public GameObject howToPlay;
    private Transform GamePauseTransform;
    private Transform howToPlayTransform;
    private Transform closeBtnTransform;

	public GameGUI GameGUIScript;
	public BatteryLevel batteryLevelScript;
	public ShipMovment shipMovmentScript;
	public UIButton helpCloseBtn;
	public AnimationScript _animationScript;
	
	public UIButton[] Btns;
	public UIStateToggleBtn[] ToggleBtns;
	public static GamePause instance;
	public SpriteText highScoreText;

    // Use this for initialization
    void Start()
    {
		GamePauseTransform = gameObject.transform;
		howToPlayTransform = howToPlay.transform;
        instance = this;

        hideMe();

		StartCoroutine(wait(0.1f));
        init();
    }

	IEnumerator wait(float durationSecs)
	{
        yield return new WaitForSeconds(durationSecs);
    }

    private void init()
    {
        // Toggle visuals follow the stored flags: "State 0" when not muted, "State 1" when muted.
        if (!CONTROLLER.muteBGAudio)
        {
            ToggleBtns[1].SetToggleState("State 0");
        }
        else
        {
            ToggleBtns[1].SetToggleState("State 1");
        }

        if (!CONTROLLER.muteGameSound)
        {
            ToggleBtns[0].SetToggleState("State 0");
        }
        else
        {			
            ToggleBtns[0].SetToggleState("State 1");
        }

        for (int i = 0; i < Btns.Length; i++)
        { 
            Btns[i].SetValueChangedDelegate(btn_Clicked);
            Btns[i].Data = i;
		}
		
		 for (int i = 0; i < ToggleBtns.Length; i++)
        {
            ToggleBtns[i].SetValueChangedDelegate(togglebtn_Clicked);
            ToggleBtns[i].Data = i;			
        }
		
		helpCloseBtn.SetValueChangedDelegate(_click);
    }

    private void _click(IUIObject Controls)
    {
        UIButton currentBtn = Controls as UIButton;
        if (currentBtn != null)
        {
			// Help is hidden by moving it to HIDEPOS and then flipping its y, so it sits at the
			// mirrored height of HIDEPOS rather than at HIDEPOS itself; hideMe and reset do the
			// same.
			howToPlayTransform.position = CONTROLLER.HIDEPOS;
			howToPlayTransform.position = new Vector3(howToPlayTransform.position.x, -howToPlayTransform.position.y, -0.02f);
        }
    }
	
	private void btn_Clicked(IUIObject Controls)
    {
        UIButton currentBtn = Controls as UIButton;
        if (currentBtn != null)
        {
            int index = (int)currentBtn.Data;
            // 0 resumes, 1 returns to the Menu scene, and 2 opens the help panel in place.
            if (index == 0)
			{
				_Play();
			}
			else if (index == 1)
			{
				// reset runs first, so the home screen loads with time back at normal speed and
				// the mothership height saved.
				reset();
				loadHomeScreen();
			}
			else if (index == 2)
			{
				howToPlayTransform.position = new Vector3(CONTROLLER.SHOWPOS.x, -CONTROLLER.UIscreenPos.y + 344, -0.02f);
			}
        }
    }

    public void _Play()
    {
		reset();
		hideMe();
		shipMovmentScript.isResume();
		GameGUIScript.showMe();
    }
	
	public void reset()
	{
		// Must run while the mothership is still at its current height, so that resetMotherShip(0)
		// can restore it later.
		_animationScript.setShipPos();
		howToPlayTransform.position = CONTROLLER.HIDEPOS;
		howToPlayTransform.position = new Vector3(howToPlayTransform.position.x, -howToPlayTransform.position.y, -0.02f);
		resumeGame();
	}
	
	public void resumeGame()
	{
		CONTROLLER.isGamePause = false;
		Time.timeScale = 1;
		GameGUIScript.star.rigidbody2D.WakeUp();
		GameGUIScript.alien.rigidbody2D.WakeUp();
	}

    private void loadHomeScreen()
    {
        batteryLevelScript.HighScore();

        // Progress is saved only for an unfinished game; after game over, the prefs are left as
        // they are.
        if (!CONTROLLER.isGameOver)
        {
            PlayerPrefbs.instance.setPlayerPreferences();
        }

        Application.LoadLevel("Menu");
    }

    private void togglebtn_Clicked(IUIObject Controls)
    {
        UIStateToggleBtn currentBtn = Controls as UIStateToggleBtn;
        if (currentBtn != null)
        {
            int index = (int)currentBtn.Data;
            if (index == 0)
            {
                // Stored as 0 for sound on and 1 for muted, matching the flag after the flip.
                CONTROLLER.muteGameSound = !CONTROLLER.muteGameSound;
                if (!CONTROLLER.muteGameSound)
                {
                    PlayerPrefs.SetInt("gameSound", 0);                    
                }
                else
                {
                    PlayerPrefs.SetInt("gameSound", 1);
                }
            }
            else if (index == 1)
            {
                CONTROLLER.muteBGAudio = !CONTROLLER.muteBGAudio;
                if (!CONTROLLER.muteBGAudio)
                {
                    PlayerPrefs.SetInt("bgMusic", 0);
                }
                else
                {
                    PlayerPrefs.SetInt("bgMusic", 1);
                }
				
				// Music is applied at once through BGMusic; the game-sound flag is only stored
				// here.
				BGMusic.instance.muteBGMusic();
            }
        }
    }
	
	private void uiPosition()
	{
		// Lays out the top row 44 units below the top edge. The first two buttons and the first
		// toggle are measured from the left edge, the other two buttons from the right, and the
		// music toggle sits 100 units right of the sound toggle.
		Btns[0].gameObject.transform.position = new Vector3(-CONTROLLER.UIscreenPos.x + 52, CONTROLLER.UIscreenPos.y - 44,  Btns[0].gameObject.transform.position.z);
		Btns[1].gameObject.transform.position = new Vector3(-CONTROLLER.UIscreenPos.x + 227, CONTROLLER.UIscreenPos.y - 44,  Btns[1].gameObject.transform.position.z);
		Btns[2].gameObject.transform.position = new Vector3(CONTROLLER.UIscreenPos.x - 332, CONTROLLER.UIscreenPos.y - 44,  Btns[2].gameObject.transform.position.z);
		Btns[3].gameObject.transform.position = new Vector3(CONTROLLER.UIscreenPos.x - 102, CONTROLLER.UIscreenPos.y - 44,  Btns[3].gameObject.transform.position.z);
		
		ToggleBtns[0].gameObject.transform.position = new Vector3(-CONTROLLER.UIscreenPos.x + 422, CONTROLLER.UIscreenPos.y - 44,  ToggleBtns[0].gameObject.transform.position.z);
		ToggleBtns[1].gameObject.transform.position = new Vector3(ToggleBtns[0].gameObject.transform.position.x + 100, CONTROLLER.UIscreenPos.y - 44,  ToggleBtns[1].gameObject.transform.position.z);
	}
	
	private void hideMe()
	{
		howToPlayTransform.position = CONTROLLER.HIDEPOS;
		howToPlayTransform.position = new Vector3(howToPlayTransform.position.x, -howToPlayTransform.position.y, -0.02f);
		
		GamePauseTransform.position = CONTROLLER.HIDEPOS;
	}
	
	public void showMe()
	{
		CONTROLLER.currentPage = "Pause";
		// Refreshes the level high score from saved prefs, if any, then shows whichever is larger:
		// the current score or that best.
		if(PlayerPrefs.HasKey("HighScore"))
		{
			CONTROLLER.levelHighScore = PlayerPrefs.GetInt("HighScore");
		}
		
		if(CONTROLLER.gameScore >= CONTROLLER.levelHighScore)
		{
			highScoreText.Text = string.Empty + CONTROLLER.gameScore;
		}
		else
		{
			highScoreText.Text = string.Empty + CONTROLLER.levelHighScore;
		}
		GamePauseTransform.position = CONTROLLER.SHOWPOS;
		uiPosition();
	}
}
