/*
 * Drives the player ship. Each unpaused frame it lowers the _carter object toward y -6.5 and, in
 * the editor or with exactly one touch, snaps the ship's x to the pointer, clamped inside the
 * screen edges in CONTROLLER, toggling the left or right charge indicator near an edge. It also
 * owns the shield bonus (colour, duration, animator speed), the crash and blast animations, the
 * game-over hand-off to the high-score or congratulations screen, and a reset to the start pose
 * saved in Start. Other scripts reach it through the static instance.
 */
using UnityEngine;

public class ShipMovment : MonoBehaviour {
	
	private Transform shipTransform;
	public Camera renderCamera;
	public SpriteText leftChargeLevel;
	public SpriteText rightChargeLevel;
	public GameObject leftChargeIndicator;
	public GameObject rightChargeIndicator;
	public static ShipMovment instance;
	public UIStateToggleBtn bonusTitle;
	public GameObject Shield;
	private Animator anim;
	private Animator ShieldAnim;
	public GameObject tail;
	public CongratsScreen CongratsScreenScript;
	public NewHighScore highScoreScript;
	public AnimationScript _animation;

	private bool _right;
	private bool _left;
	private bool isHit;
	private bool isStart;
	/// <summary>
	/// Bonus duration in seconds; the shield animator runs at its reciprocal, and isResume restores
	/// that speed after a pause.
	/// </summary>
	private float shieldTime;
	public float maxSpeed;
	private Vector3 destinationPosition;
	private float destinationDistance;
	private float distance; // distance the ship still needs to walk to catch up with the mouse
	private float speed; // the current speed of the ship
	private float velocity; // the height of the slow down curve for the movement
	private bool move=true;
	private Vector3 clickPos;
	private Vector3 shipPos;
	private bool right;
	private bool left;
	public GameObject _carter;
	private Transform _carterTransform;
	private Vector3 _carterPos;
	
	void  Awake ()
	{
		Shield=GameObject.Find("Shield").gameObject;
		ShieldAnim=Shield.GetComponent<Animator>();
		CONTROLLER.getScreenResoultion ();
		anim=GetComponent<Animator>();
		bonusTitle.Hide(true);
	}
	
	void  Start ()
	{
		instance=this;
		shipTransform=gameObject.transform;
		// Saved here so resetShipPosition can restore the starting pose.
		CONTROLLER.shipintialPos=shipTransform.position;
		CONTROLLER.shipintialRotation=shipTransform.localEulerAngles;
		Shield.renderer.enabled=false;
		bonusTitle.Hide(true);
		_carterTransform=_carter.transform;
		_carterPos=_carterTransform.position;
		// A saved session (hasData true) starts with indicators and shield hidden; otherwise they
		// are shown.
		onResume(!CONTROLLER.hasData);
		tail.renderer.enabled=true;
	}	
	
	void Update()
	{
		// Carter Movment
		if(!CONTROLLER.isGameOver && !CONTROLLER.isGamePause){
			// Moves down 0.0025 units per Update call with no deltaTime, until it passes y -6.5;
			// _carterReset puts it back.
			if(_carterTransform.position.y>-6.5f){
				_carterTransform.position=new Vector3(_carterTransform.position.x,_carterTransform.position.y-0.0025f,_carterTransform.position.z);
			}
		}
			
		if(!CONTROLLER.isGamePause && !CONTROLLER.isGameOver)
		{		
			// Ship Movement
			if (Application.isEditor){
				shipControl();
			}else if (Input.touchCount == 1)  {
				shipControl();
			}
		}
	}
	
	/// <summary>
	/// Returns 1 when the ship is at or left of x 0, and -1 otherwise.
	/// </summary>
	public int trackShipPos(){
		int _shipPos;
		if(shipTransform.position.x<=0)
		{
			_shipPos=1;
		}else{
			_shipPos=-1;
		}
		
		return _shipPos;
		
	}
	
	public void _carterReset()
	{
		_carterTransform.position=_carterPos;
	}
	
	//###### RESET SIP POSITION ######
	public void resetShipPosition(){
		clickPos=new Vector3(0,0,0);
		shipPos=new Vector3(0,0,0);
		shipTransform.position=CONTROLLER.shipintialPos;
		shipTransform.localEulerAngles=CONTROLLER.shipintialRotation;
		isStart=false;
		
		// REST MOTHER SHIP
		_animation.resetMotherShip(1);
		// ENANABLE SHOP TAIL
		tail.renderer.enabled=true;
		// onResume(true) leaves the left indicator and the shield active and the right indicator
		// off.
		onResume(true);
		_animation.resetMotherShip(1);
		// Reset ship
		anim.speed=1;
		anim.SetBool("crash",false);
		anim.SetBool("blast",false);
		
		// Reset Shield
		Shield.renderer.enabled=false;
		hideBonusText();
	}
	
	//###### RESUME ANIMATIONS  ######
	public void onResume(bool canShow){
		
		// Later calls override earlier ones: with canShow true, the net result is the left
		// indicator and Shield active and the right indicator inactive; with false, all three are
		// deactivated.
		if(canShow){
			leftChargeIndicator.SetActiveRecursively(canShow);
			rightChargeIndicator.SetActiveRecursively(canShow);
			Shield.SetActiveRecursively(canShow);
			rightChargeIndicator.SetActiveRecursively(!canShow);
			leftChargeIndicator.SetActiveRecursively(canShow);
		}else{
			leftChargeIndicator.SetActiveRecursively(canShow);
			rightChargeIndicator.SetActiveRecursively(canShow);
			Shield.SetActiveRecursively(canShow);
			rightChargeIndicator.SetActiveRecursively(canShow);
			leftChargeIndicator.SetActiveRecursively(canShow);
		}
	}
	

	//###### START SHIELD ANIMATION ######
	public void shieldAnimation(int _color){
		// Colour 1 (green) and 2 (orange) last 15 s, and any other value is red for 10 s;
		// StarsRespawn reads alien_type on each pickup to choose its scoring.
		if(_color==1){
			// GREEN SHIELD
			CONTROLLER.alien_type="green";
			shieldTime=15.0f;
		}else if(_color==2){
			// ORANGE SHIELD
			shieldTime=15.0f;
			CONTROLLER.alien_type="orange";		
		}else{
			// RED SHIELD
			shieldTime=10.0f;
			CONTROLLER.alien_type="red";
		}
		
		GameSound.instance.GameSounds(CONTROLLER.alien_type);
		isStart=true;
		// SHIELD START
		BonusPlay.start=true;
		Shield.renderer.enabled=true;
		ShieldAnim.SetInteger("color",_color);
		// A 15 s shield gives speed 0.0667, so the animator runs at that fraction of its normal
		// rate.
		ShieldAnim.speed=1/shieldTime;
	}
	
	public void isPause(){
		// Only touches the animator while the shield is visible, so pausing without a shield
		// leaves its speed unchanged.
		if(Shield.renderer.enabled){
			ShieldAnim.speed=0;
		}
	}
	
	public void isResume(){
		if(Shield.renderer.enabled){
			ShieldAnim.speed=1/shieldTime;
		}
	}
	
	public void _crash(){
		leftChargeIndicator.SetActiveRecursively(false);
		rightChargeIndicator.SetActiveRecursively(false);
		Shield.SetActiveRecursively(false);
		anim.SetBool("crash",true);
	}


	//###### SHIP BLAST ON GAME OVER ######
	public void shipBlast(){
		tail.renderer.enabled=false;
		leftChargeIndicator.SetActiveRecursively(false);
		rightChargeIndicator.SetActiveRecursively(false);
		Shield.SetActiveRecursively(false);
		anim.SetBool("blast",true);
	}
	
	//###### BLAST ANIMATION FINISH (CALLED FROM ANIMAITON) ######
	public void stopShipBlast(){
		anim.speed=0;
		// A score equal to the stored high score also counts as a new high score (gameOverType 2).
		if(CONTROLLER.gameScore>=CONTROLLER.levelHighScore){
			CONTROLLER.gameOverType=2;
			highScoreScript.showMe();
		}
		else{
			CongratsScreenScript.showMe(-1);
		}
	}
	
	//###### STOP ANIMATION AFTER 6 LEVEL COMPLETE ######
	public void stopAnim(){
		anim.speed=0;
		_animation.makeShipFall();
	}
	
	/// <summary>
	/// Copies isHit into the collect parameter; this class leaves isHit at its default false.
	/// </summary>
	private void reset(){
		// set the false so the collect animation will not repeat again
		anim.SetBool("collect",isHit);
	}
	
	//#################################################### SHIP BONUS TEXT ############################################
	public void resetBonusText(){
		// Hides the bonus title after 0.3 s, so it stays visible briefly.
		Invoke("hideBonusText",0.3f);
	}
	
	// ## HIDE BONUS TEXT #####
	private void hideBonusText(){
		instance.bonusTitle.Hide(true);
	}
	
	
	/************************************************** SHIP CONTROL ****************************************************/
	void shipControl(){
		// ship is not paused
		shipPos=shipTransform.position;             // position of the ship
		float shipX=0, touchX=0;
			
		// wants to find the new destination?
		if (Input.GetMouseButton(0))
		{
			// find the mouse destination
			clickPos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			
			// Presses at world y 1 or above are ignored for this frame, leaving the direction
			// flags and the position unchanged.
			if(clickPos.y>=1)
				return;
			
			shipX=shipPos.x;
			touchX=clickPos.x;
			distance=Vector3.Distance(clickPos, shipPos);
			
			//###### SHIP CHARGE INDICATOR #########
			
			float xcor=Mathf.Abs((shipPos-clickPos).x);
			
			// The direction flags change only when the pointer is at least 0.68 units away
			// horizontally; closer presses keep the previous flags.
			if(xcor>=0.68f){
				
				if(shipX==touchX){
					speed=0.0f;
				}
				
				if(shipX>touchX && shipX!=touchX){
					left=true;
					right=false;				
				}else if(shipX<touchX && shipX!=touchX){
					right=true;
					left=false;
				}
			}
		}
		
		// The flags persist between frames and clear when the ship reaches the touch x or comes
		// within 0.7 of an edge; on frames without a press, shipX and touchX are both 0.
		if(left){
			speed=-8.0f;
			if(shipX<=touchX || shipPos.x<=CONTROLLER.toppos.x+0.7f){
				speed=0;
				left=false;
				
			}
		}else if(right){
			speed=8.0f;
			if(shipX>=touchX || shipPos.x>=CONTROLLER.toppos2.x-0.7f){
				speed=0;
				right=false;
			}
		}
			
		
		// Uses the stored clickPos, which persists between frames: within 1.3 of the left edge the
		// left indicator shows, within 1.3 of the right edge the right one, and in between neither
		// changes.
		if(clickPos.y<1){
			if(clickPos.x<=CONTROLLER.toppos.x+1.3f){
				rightChargeIndicator.SetActiveRecursively(false);
				leftChargeIndicator.SetActiveRecursively(true);
			}else if(clickPos.x>=CONTROLLER.toppos2.x-1.3f){
				rightChargeIndicator.SetActiveRecursively(true);
				leftChargeIndicator.SetActiveRecursively(false);
			}
		}
	
				
		// Offset the ship Position On Touch When Not Using Shield
		if(!Shield.renderer.enabled){
			if(clickPos.x<=CONTROLLER.toppos.x+0.7f){
				clickPos.x=(CONTROLLER.toppos.x+0.7f);
			}
			else if(clickPos.x>=CONTROLLER.toppos2.x-0.7f){
				clickPos.x=CONTROLLER.toppos2.x-0.7f;
			}
		}
		
		// Offset the ship Position On Touch blast Using Shield
		else{
			if(clickPos.x<=CONTROLLER.toppos.x+0.9f){
				clickPos.x=(CONTROLLER.toppos.x+0.9f);
			}
			else if(clickPos.x>=CONTROLLER.toppos2.x-0.9f){
				clickPos.x=CONTROLLER.toppos2.x-0.9f;
			}
		}
		
		// The ship jumps straight to the clamped x; y and z are kept.
		if(clickPos.y<1){
			shipTransform.position=new Vector3(clickPos.x,shipTransform.position.y,shipTransform.position.z);
		}
	}
}
