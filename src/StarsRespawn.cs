/*
 * Runs one falling star. On Start it gets a random numeric label and bubble sprite, and each
 * unpaused FixedUpdate moves it down by _speed units per second. Overlapping stars swap speeds on
 * entry and swap positions while in contact, and isTriggered blocks repeat swaps for 0.05 s.
 * Touching the Player scores its label through Charge, depending on CONTROLLER.alien_type. Game
 * over or the congratulations screen shrinks it away with iTween, and it destroys itself below the
 * screen.
 */
using UnityEngine;
using System.Collections;

public class StarsRespawn : MonoBehaviour {
	
	public SpriteText numbers;
	public UIStateToggleBtn Bubbles;
	public static int randomNumber;
	private GameObject Ship;
	private Animator anim;
	private int random;
	public float _speed;
	private bool isHit;
	private Transform starsTransform;
	private float[] minSpeed=new float[3];
	private float[] maxSpeed=new float[3];
	private bool gameOver;
	public bool isTriggered;
	private bool checkCollision;
	private StarsRespawn otherStar;
	
	void Start () 
	{
		starsTransform=gameObject.transform;
		#region random number tween
		// Integer Random.Range excludes the max, so labels run from -12 to 11; the text is parsed
		// back as the star's value on pickup, and the static field holds only the latest star's
		// number.
		randomNumber = UnityEngine.Random.Range(-12,12);
		numbers.Text=randomNumber.ToString();
		init();
		#endregion
		random=randomSprite();
		// Range(0,5) yields 0 to 4, giving states "State 0" to "State 4".
		Bubbles.SetToggleState("State " + (random));
	}
	
	private void init(){
		
	}
	
	void  Awake (){
		Ship=GameObject.Find("spaceShip").gameObject;
		anim=Ship.GetComponent<Animator>();
	}
	
	void FixedUpdate () {
		if(!CONTROLLER.isGamePause && !CONTROLLER.isGameOver){
			GravitySpeed();
		}
		
		
		// gameOver latches, so the shrink starts once, whether game over or the congratulations
		// screen triggered it.
		if(!gameOver && CONTROLLER.isGameOver){
			gameOver=true;
			playAnimation();	
		}
		
		if(CONTROLLER.isShowingCongrats && !gameOver ){
			gameOver=true;
			playAnimation();
		}
		
		// Stars below the negated top-edge y are removed.
		if(starsTransform.position.y < -CONTROLLER.screenPos.y){
			destroyGameStars();
		}
	}
	
	/// <summary>
	/// Scales to zero over 0.9 s, after which iTween calls destroyGameStars by name on this object.
	/// </summary>
	private void playAnimation(){
		
		Hashtable hash=new Hashtable();
		hash.Add("scale",new Vector3(0,0,0));
		hash.Add("time",0.9f);
		hash.Add("oncomplete","destroyGameStars");
		hash.Add("oncompletetarget",this.gameObject);
		iTween.ScaleTo(this.gameObject,hash);
	}
	
	private void destroyGameStars(){
		// Decrements the shared counter but keeps it at zero or above.
		if(StarFall.stars_Count == 0)
			StarFall.stars_Count=0;
		else
			StarFall.stars_Count--;
		
		Destroy(this.gameObject);
	}
	
	#region switching bubbles
	
	void  OnTriggerStay2D (Collider2D other)
	{
		if(other.gameObject.tag=="star" && !CONTROLLER.isGameOver){
			GameObject go = other.gameObject;
			if ( this.gameObject != go ){
				Vector3 temp=new Vector3(0f,0f,0f);
				otherStar = go.GetComponent("StarsRespawn") as StarsRespawn;
				// Only the star that is not faster moves: it jumps to 0.8 above the other, and the
				// other takes its old position; both are flagged until resetTrigger.
				if(otherStar._speed >= this._speed && !otherStar.isTriggered){
					temp=this.gameObject.transform.position;
					this.gameObject.transform.position=new Vector3(this.gameObject.transform.position.x,go.transform.position.y+0.8f,this.gameObject.transform.position.z);
					go.transform.position=temp;
					otherStar.isTriggered=true;
					this.isTriggered=true;
				}
				
			}
		}
	}
	
	void  OnTriggerEnter2D (Collider2D other)
	{
		if(other.gameObject.tag=="star" && !CONTROLLER.isGameOver){
			GameObject go = other.gameObject;
			if ( this.gameObject != go ){
				float temp=0f;
				otherStar = go.GetComponent("StarsRespawn") as StarsRespawn;
				// The slower or equal star takes the faster speed and vice versa, so speeds 1.2
				// and 2.0 become 2.0 and 1.2.
				if(otherStar._speed >= this._speed && !otherStar.isTriggered){
					temp=this._speed;
					this._speed=otherStar._speed;
					otherStar._speed=temp;
					otherStar.isTriggered=true;
					this.isTriggered=true;
				}
				
			}
		}
		
		
		if(other.gameObject.tag=="Player" && !CONTROLLER.isGameOver){
				// Green doubles the points; orange rejects a pickup that would push Charge's level
				// outside minVal..maxVal, scoring 0 and leaving the star falling (level 8, max 10,
				// label 5 gives 13, so it is rejected); any other type, including empty, scores
				// normally.
				if(CONTROLLER.alien_type=="green" ){
					playStarSound(int.Parse(numbers.Text));
					Charge.instance.score(float.Parse(numbers.Text),2*CONTROLLER.startPoints);
					destroyGameStars();
				}
				else if(CONTROLLER.alien_type=="orange"){
					if(float.Parse(numbers.Text)+Charge.instance._currentLevel>Charge.instance.maxVal 
						|| float.Parse(numbers.Text)+Charge.instance._currentLevel <Charge.instance.minVal){
							Charge.instance.score(0,0);
						}else{
							playStarSound(int.Parse(numbers.Text));
							Charge.instance.score(float.Parse(numbers.Text),CONTROLLER.startPoints);
							destroyGameStars();
						}
				}
				else{
					playStarSound(int.Parse(numbers.Text));
					Charge.instance.score(float.Parse(numbers.Text),CONTROLLER.startPoints);
					destroyGameStars();
				}
		}
	}
	#endregion
	
	/// <summary>
	/// Also sets collect on the ship's animator; zero counts as positive and plays the plus sound.
	/// </summary>
	private void playStarSound(int chargeVal){
			isHit=true;
			anim.SetBool("collect",isHit);
			if(chargeVal >= 0){
				GameSound.instance.GameSounds("plus");
			}else if(chargeVal < 0){
				GameSound.instance.GameSounds("minus");
			}
	}
	
	private void GravitySpeed(){
		// checkCollision stops repeated Invoke calls, so isTriggered clears once, 0.05 s after a
		// swap.
		if(isTriggered && !checkCollision){
			checkCollision=true;
			Invoke("resetTrigger", 0.05f);
		}
		// Scaled by deltaTime, so a _speed of 2 drops 2 units per second.
		starsTransform.position=new Vector3(starsTransform.position.x,starsTransform.position.y-_speed*Time.deltaTime,starsTransform.position.z);
	}
	
	private void resetTrigger(){
		checkCollision=false;
		isTriggered=false;
	}
	
	
	
	private int  randomSprite ()
	{
		return UnityEngine.Random.Range(0,5);
	}
}
