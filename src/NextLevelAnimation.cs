/*
 * Level-clear effect. showMe fades the panel in over 2 s, advances CONTROLLER.levelNum, clears
 * saved progress, stops the battery timer and spawns fireworks at the origin. After 3 s it opens
 * the NextLevel panel, whose showMe calls hideMe here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NextLevelAnimation : MonoBehaviour 
{
	
		private Transform NextLevelAnimTransform;
		public GameObject fireworks;
		public NextLevel NextLevelScript;
	
		// Use this for initialization
		void Start () 
		{
			NextLevelAnimTransform = gameObject.transform;
			hideMe();
		}
	
		private IEnumerator showNextLevel()
		{	
			yield return new WaitForSeconds(3);
			NextLevelScript.showMe();
		}
		
		private void fadeFrom()
		{
			Color newColor = renderer.material.color;
			// Alpha is reset to 0 on every hide, so the next fadeTo starts from transparent.
			newColor.a = 0;
			renderer.material.color = newColor;
		}
		
		private void fadeTo()
		{
			Hashtable args = new Hashtable();
			args.Add("alpha", 1.0f);
			args.Add("time", 2);
			args.Add("oncompletetarget", this.gameObject);
			iTween.FadeTo(this.gameObject, args);
		}
	
		public void hideMe()
		{
			fadeFrom();
			NextLevelAnimTransform.position = CONTROLLER.HIDEPOS;
		}
		
		private void createFireWork()
		{
			PlayerPrefbs.instance.clearPlayerPreferenceData();
			CONTROLLER.levelNum++;
			BatteryLevel.instance.countTime = false;
			
			Instantiate(fireworks, new Vector3(0,0,0), Quaternion.identity);
			// Started by name, so renaming showNextLevel breaks it.
			StartCoroutine("showNextLevel");
		}
		
		public void showMe()
		{
			fadeTo();
			createFireWork();
			NextLevelAnimTransform.position = new Vector3(CONTROLLER.SHOWPOS.x + 1, CONTROLLER.SHOWPOS.y, CONTROLLER.SHOWPOS.z);
		}
}
