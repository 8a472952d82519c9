/*
 * Drives the end-of-level and game-over ship animations as a small state machine. Public entry
 * points set _Status and canPlayAnim, Update advances the state, and each iTween tween continues
 * the chain by calling a private method of this object by name when it finishes. The success path
 * rotates the ship, flies it up to the mothership, lifts the mothership back to y 8 and opens a
 * result screen; the fall path drops the ship and opens a result screen.
 */
using UnityEngine;
using System.Collections;

public class AnimationScript : MonoBehaviour
{
	public string _Status = string.Empty;
	public bool moveShip = true;
	
	public static AnimationScript instance;
	public GameObject motherShip;
	public GameObject motherShipBase;	
	public GameObject spaceShip;
	
	public CongratsScreen CongratsScreenScript;
	public NewHighScore highScoreScript;
	public ShipMovment ShipMovmentScript;
	
	/// <summary>
	/// These are defaults only; Start overwrites both with the scene positions, and resetMotherShip
	/// restores those.
	/// </summary>
	private Vector3 initMotherShipPos = new Vector3(0f, 8f, -0.01f);
	private Vector3 initMotherBasePos = new Vector3(0f, 9.1f, 0.01f);
	/// <summary>
	/// Gates Update: while false, _Status is not processed. Both result screens set it false, so
	/// the animation stops once a screen is shown.
	/// </summary>
	public bool canPlayAnim = false;

	// Use this for initialization
	void Start () 
	{
		instance = this;
		initMotherShipPos = motherShip.transform.position;
		initMotherBasePos = motherShipBase.transform.position;
	}
	
	public void resetMotherShip(int reset)
	{
		// A positive reset restores the start positions. Zero or negative restores the heights
		// saved by setShipPos, and a saved ship height of 0 is treated as nothing saved.
		if(reset > 0)
		{
			motherShip.transform.position = initMotherShipPos;
			motherShipBase.transform.position = initMotherBasePos;
		}
		else
		{
			if(CONTROLLER.motherShipYPos != 0)
			{
				motherShip.transform.position = new Vector3(motherShip.transform.position.x, CONTROLLER.motherShipYPos, motherShip.transform.position.z);
				motherShipBase.transform.position = new Vector3(motherShipBase.transform.position.x, CONTROLLER.motherShipBaseYPos, motherShipBase.transform.position.z);
			}
			else
			{
				motherShip.transform.position = initMotherShipPos;
				motherShipBase.transform.position = initMotherBasePos;
			}
			
			
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!canPlayAnim)
			return;
		
		// rotateShip and shipFall clear _Status after starting their tween, so the tween is not
		// restarted on the next frame.
		switch(_Status)
		{			
			case "moveMotherShip":
				moveShip = false;
				_Status = "rotateShip";
				
				break;
				
			case "rotateShip":
				// Tilt is proportional to horizontal offset; at x = 2 the ship rotates to 17.5
				// degrees about z.
				float angle = spaceShip.transform.position.x * 8.75f;
				
				Hashtable args = new Hashtable();
				args.Add("rotation", new Vector3(0f, 0f, angle));
				args.Add("time", 1.5f);
				// iTween calls moveSpaceShip on this object when the rotation ends, so renaming
				// that method breaks the chain.
				args.Add("oncomplete", "moveSpaceShip");				
				args.Add("oncompletetarget", this.gameObject);
				iTween.RotateTo(spaceShip, args);
				
				_Status = string.Empty;
				break;
				
			case "moveMotherShipBack":
				// Rises 0.1 per frame. Once y reaches 8, the result screen opens and both parts
				// snap to 8 and 9.1, undoing any overshoot; for example 7.95 becomes 8.05 and is
				// then snapped to 8.
				if(motherShip.transform.position.y < 8f)
				{
					motherShip.transform.position = new Vector3(motherShip.transform.position.x, 
																motherShip.transform.position.y + 0.1f, 
																motherShip.transform.position.z);
					
					motherShipBase.transform.position = new Vector3(motherShipBase.transform.position.x, 
																	motherShipBase.transform.position.y + 0.1f, 
																	motherShipBase.transform.position.z);					
				}
				else
				{
					showCongratsScreen();
					motherShip.transform.position = new Vector3(motherShip.transform.position.x,
															    8f,
															    motherShip.transform.position.z);
					
					motherShipBase.transform.position = new Vector3(motherShipBase.transform.position.x, 
																    9.1f, 
																    motherShipBase.transform.position.z);
				}
				break;
				
			case "shipFall":
				_Status = string.Empty;
				shipFallGameOver();
				break;
		}
	}
	
	public void moveMotherShip()
	{
		// Lowers both parts by 0.017 per call until the ship reaches 0.5, then pins the ship at
		// 0.5 and its base at 1.65.
		if(motherShip.transform.position.y > 0.5f)
		{
			motherShip.transform.position = new Vector3(motherShip.transform.position.x, 
														motherShip.transform.position.y - 0.017f, 
														motherShip.transform.position.z);
     
			motherShipBase.transform.position = new Vector3(motherShipBase.transform.position.x, 
															motherShipBase.transform.position.y - 0.017f, 
															motherShipBase.transform.position.z);
		}
		else
		{
			motherShip.transform.position = new Vector3(motherShip.transform.position.x, 
														0.5f, 
														motherShip.transform.position.z);
			
			motherShipBase.transform.position = new Vector3(motherShipBase.transform.position.x, 
															1.65f, 
															motherShipBase.transform.position.z);
		}
	}
	
	public void setShipPos()
	{
		// Saved for resetMotherShip(0); GamePause.reset calls this before resuming.
		CONTROLLER.motherShipYPos = motherShip.transform.position.y;
		CONTROLLER.motherShipBaseYPos = motherShipBase.transform.position.y;
	}
	
	private void shipFallGameOver()
	{
		ShipMovmentScript.leftChargeIndicator.SetActiveRecursively(false);
    	ShipMovmentScript.rightChargeIndicator.SetActiveRecursively(false);
    	ShipMovmentScript.Shield.SetActiveRecursively(false);
		
		Hashtable args = new Hashtable();
		args.Add("position", new Vector3(0f, -4.5f, 0f));
		args.Add("easetype", iTween.EaseType.easeInSine);
		args.Add("time", 1.5f);
		args.Add("oncomplete", "showGameOverScreen");				
		args.Add("oncompletetarget", this.gameObject);
		iTween.MoveTo(spaceShip, args);
		
		Hashtable rotateArgs = new Hashtable();
		// The tumble angle scales with trackShipPos: a result of 1 gives z = -30, and 2 gives -60.
		int i = ShipMovmentScript.trackShipPos();
		rotateArgs.Add("rotation", new Vector3(0, -32, -30*i));
		rotateArgs.Add("time", 0.5f);
		iTween.RotateTo(spaceShip, rotateArgs);
	}
	
	private void moveSpaceShip()
	{
		Hashtable args = new Hashtable();
		args.Add("position", new Vector3(0f, 1.75f, 0f));
		args.Add("easetype", iTween.EaseType.easeInSine);
		args.Add("time", 1.5f);
		// joinMotherShip continues the chain once the ship reaches y 1.75.
		args.Add("oncomplete", "joinMotherShip");				
		args.Add("oncompletetarget", this.gameObject);
		iTween.MoveTo(spaceShip, args);
		
		Hashtable rotateArgs = new Hashtable();
		rotateArgs.Add("rotation", new Vector3(0, 0, 0));
		rotateArgs.Add("time", 1.5f);
		iTween.RotateTo(spaceShip, rotateArgs);
	}
	
	private void joinMotherShip()
	{
		Hashtable args = new Hashtable();
		args.Add("position", new Vector3(0f, 5f, 0f));
		args.Add("easetype", iTween.EaseType.easeInSine);
		args.Add("time", 1.5f);
		// moveMotherShipBack only sets the state; Update then raises the mothership frame by
		// frame.
		args.Add("oncomplete", "moveMotherShipBack");				
		args.Add("oncompletetarget", this.gameObject);
		iTween.MoveTo(spaceShip, args);
	}
	
	private void moveMotherShipBack()
	{
		_Status = "moveMotherShipBack";
	}
	
	private void showGameOverScreen()
	{
		
		canPlayAnim = false;
		// A tie with the high score counts as a new high score. gameOverType 2 marks the fall
		// path; showCongratsScreen uses 1.
		if( CONTROLLER.gameScore >= CONTROLLER.levelHighScore )
		{
			CONTROLLER.gameOverType = 2;
			highScoreScript.showMe();
		}
		else
		{
			// showCongratsScreen passes 1 to the same screen.
			CongratsScreenScript.showMe(-1);
		}
	}
	
	private void showCongratsScreen()
	{
		canPlayAnim = false;
		_Status = string.Empty;
		if( CONTROLLER.gameScore >= CONTROLLER.levelHighScore )
		{
			CONTROLLER.gameOverType = 1;
			highScoreScript.showMe();
		}
		else
		{
			CongratsScreenScript.showMe(1);
		}
	}
	
	public void makeShipFall()
	{
		canPlayAnim = true;
		_Status = "shipFall";
	}
	
	public void moveShipToMotherShip()
	{
		ShipMovmentScript.leftChargeIndicator.SetActiveRecursively(false);
    	ShipMovmentScript.rightChargeIndicator.SetActiveRecursively(false);
    	ShipMovmentScript.Shield.SetActiveRecursively(false);
		
		canPlayAnim = true;
		_Status = "moveMotherShip";
	}
}
