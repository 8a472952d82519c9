/*
 * Spawns falling stars in pairs. init builds evenly spaced x columns between the screen edges into
 * CONTROLLER.refPoints and copies them into a local pool. Every launchStars+1 fixed steps,
 * FixedUpdate draws two columns at random without replacement, refilling the pool when it is
 * empty. It instantiates a star at each column, scaled by CONTROLLER.scaleFactor, with a fall
 * speed drawn from the current level's range.
 */
using UnityEngine;
using System;
using System.Collections;

public class StarFall : MonoBehaviour {

	public GameObject stars;
	public int no_of_stars;
	int _Count;
	float splitTime = 0.7f;
	int launchStars;
	float _prevstar=0;
	float _prevstar1=0;
	
	private  ArrayList array=new ArrayList();
	private float[] minSpeed=new float[3];
	private float[] maxSpeed=new float[3];
	float initWid;
	float diff=0.95f;
	
	GameObject Star1;
	GameObject Star2;
	int GOIndex;
	public static int stars_Count = 0;
	
	//####################################
	void Start ()
	{
		CONTROLLER.setGameLevel();
	}
	
	//create array of spawn positions
	public void init(){
		CONTROLLER.refPoints.Clear();
		float maximum, minimum;
		if(CONTROLLER.isSmallerSize){
		 	// The enlarged layout uses 0.3 margins and 1.1 spacing, against 0.5 margins and 0.95
		 	// spacing otherwise; maximum holds the left bound and minimum the right.
		 	diff=1.1f;
			maximum=CONTROLLER.toppos.x+0.3f;
			minimum=CONTROLLER.toppos2.x-0.3f;
		}else{
			maximum=CONTROLLER.toppos.x+0.5f;
			minimum=CONTROLLER.toppos2.x-0.5f;
		}
		// Starts half a step left of the left bound, so the first column lands half a step inside
		// it: with left -3 and diff 0.95, the columns are -2.525, -1.575, and so on, never past
		// the right bound.
		initWid=maximum-diff/2;
		split(minimum);
		copy();
		
		minSpeed[0]=1.1f;
		minSpeed[1]=1.7f;
		minSpeed[2]=1.9f;
	
		maxSpeed[0]=2f;
		maxSpeed[1]=2.3f;
		maxSpeed[2]=2.5f;
	}
	
	void copy(){
		for(int i=0;i<CONTROLLER.refPoints.Count;i++){
			array.Add(CONTROLLER.refPoints[i]);
		}
	}
	
	/// <summary>
	/// Adds one column per recursive call while the next column stays at or below _maximum.
	/// </summary>
	void split(float _maximum){
		if(initWid<=_maximum-diff){
			initWid+=diff;
			CONTROLLER.refPoints.Add(initWid);
			split(_maximum);
		}
	}
	
	void FixedUpdate ()
	{
		if(!CONTROLLER.isGamePause){
			splitTime -= Time.deltaTime;
			_Count++;
			// GOIndex only feeds object names and wraps after 1000.
			if(GOIndex > 1000)
				GOIndex=0;
			
			if (_Count > CONTROLLER.launchStars){
				
				
				if(array.Count==0)
					copy();
				
				// Integer Random.Range excludes the upper bound, so any pool index can be drawn;
				// removing it stops a column repeating until the pool refills.
				int random=UnityEngine.Random.Range(0,array.Count);
				float leftCor=(float)array[random];
				array.RemoveAt(random);
				
				// for another star:*************
				if(array.Count==0)
					copy();
				
				int random1=UnityEngine.Random.Range(0,array.Count);
				float rightCor=(float)array[random1];
				array.RemoveAt(random1);
				//**********************************
				
				
				_Count=0;
				GOIndex++;
				
				//********* LFAT LINE  ****************

				Star1 = (GameObject)Instantiate(stars, new Vector3(leftCor,-(CONTROLLER.toppos.y-2),-0.02f), Quaternion.identity);
				Star1.transform.localScale=CONTROLLER.scaleFactor;
				Star1.name="Bubble_" + GOIndex;
				StarsRespawn StarsRespawnScript1 = (StarsRespawn)Star1.GetComponent("StarsRespawn");
				GOIndex++;
				// levelNum indexes the three speed ranges, so it must be 0 to 2.
				StarsRespawnScript1._speed = UnityEngine.Random.Range(minSpeed[CONTROLLER.levelNum], maxSpeed[CONTROLLER.levelNum]);
				
				
				
				// ******* RIGHT LINE  ***********			
				
				Star1 = (GameObject)Instantiate(stars, new Vector3(rightCor,-(CONTROLLER.toppos2.y-2),-0.02f), Quaternion.identity);
				Star1.transform.localScale=CONTROLLER.scaleFactor;
				Star1.name="Bubble_" + GOIndex;
				StarsRespawn StarsRespawnScript2 = (StarsRespawn)Star1.GetComponent("StarsRespawn");
				StarsRespawnScript2._speed = UnityEngine.Random.Range(minSpeed[CONTROLLER.levelNum], maxSpeed[CONTROLLER.levelNum]);
				
				
		}
			
			if (splitTime < 0)
		  		splitTime = 0.7f;
		} 
	}
	
}
