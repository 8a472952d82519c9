/*
 * Plays the shieldCreate animation once each time ShipMovment.shieldAnimation raises
 * BonusPlay.start, then clears the flag.
 */
using UnityEngine;

public class Shield : MonoBehaviour {
	public Transform  shieldCreate;
	private  Animation anim;
	
	void  Awake (){
		anim=shieldCreate.GetComponent<Animation>();
	}
	
	void  Update (){
		if(BonusPlay.start){
			anim.Play();
			BonusPlay.start=false;
		}else{
			BonusPlay.start=false;
		}
	}
}
