/*
 * Shows or hides a blast animation. It switches the Animator's isBlast flag and moves the object
 * between CONTROLLER.HIDEPOS and a spot offset from the UI screen position. The object starts
 * hidden.
 */
using UnityEngine;

public class ChargerBlast : MonoBehaviour {
	
	Animator anim;
	Transform BlastTransform;
	public GameObject Charge;

	void Start ()
	{
		BlastTransform = gameObject.transform;
		anim = gameObject.GetComponent<Animator>();
		hideMe();	
	}
	
	public void hideMe ()
	{
		anim.SetBool("isBlast",false);
		BlastTransform.position = CONTROLLER.HIDEPOS;
	}
	
	public void showMe ()
	{
		// Uses the same x offset as the charge bar in Charge, placed 34 units lower.
		BlastTransform.position = new Vector3(CONTROLLER.UIscreenPos.x - 52f, CONTROLLER.UIscreenPos.y - 158f, 0.01f);
		anim.SetBool("isBlast",true);
	}
}
