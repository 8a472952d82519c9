/*
 * resetAnimation ends a shield: it hides the Shield object, clears alien_type so pickups take
 * StarsRespawn's default scoring, and sets the colour back to 0.
 */
using UnityEngine;

public class ShipShieldAnim : MonoBehaviour {
	
	private Animator ShieldAnim;
	private GameObject Shield;
	private bool isHit;
	
	void Awake()
	{
		Shield=GameObject.Find("Shield").gameObject;
		ShieldAnim=Shield.GetComponent<Animator>();
	}
	
	void resetAnimation()
	{
		Shield.renderer.enabled=false;
		CONTROLLER.alien_type=string.Empty;  // reset
		ShieldAnim.SetInteger("color",0);
	}
}
