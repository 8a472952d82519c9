/*
 * Handles the Escape key in every scene, since the object survives loads, and acts on
 * CONTROLLER.currentPage. On the main screen it opens the quit prompt, sub-screens return to the
 * main screen, the game pauses, and the pause screen resumes.
 */
using UnityEngine;

public class _Back : MonoBehaviour {
	
	public GameObject _quit;
	
	void Start()
	{
		DontDestroyOnLoad(this);
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// An empty page, as set while the quit prompt is open or before a scene load, makes
			// the key do nothing.
			if(CONTROLLER.currentPage == "") return;
			if(CONTROLLER.currentPage == "Play")
			{
				CONTROLLER.currentPage = "";
				Instantiate (_quit, new Vector3(0, 0, -0.02f), Quaternion.identity);
			}else if(CONTROLLER.currentPage == "Mode")
			{
				if(GameMode.instance != null)
				{
					GameMode.instance._backBtnClicked();
					CONTROLLER.currentPage = "Play";
				}
			}else if(CONTROLLER.currentPage == "Instruction")
			{
				if(HelpPage.instance != null)
				{
					HelpPage.instance.hideMe();
					CONTROLLER.currentPage = "Play";
				}
			}else if(CONTROLLER.currentPage == "Game")
			{
				if(GameGUI.instance != null)
				{
					if(!CONTROLLER.isShowingCongrats && !CONTROLLER.isGameOver) // setting back button not work when evaluation screen come
					GameGUI.instance._pause();		
				}
			}else if(CONTROLLER.currentPage == "Pause")
			{
				if(GamePause.instance != null)
				GamePause.instance._Play();		
			}
		}
	}
}
