/*
 * On levels 1 and 2, shows a+b or a-b with even chance, with a and b from 1 to 9, and stores the
 * result (-8 to 18) in tripleBonusValue; on other levels the text is untouched and the value stays
 * 0.
 */
using UnityEngine;

public class TripleBonus : MonoBehaviour {

	private int aVal=0;
	private int bVal=0;
	private int cVal=0;
	public SpriteText tripleText;
	public int tripleBonusValue=0;
	
	void  Start ()
	{
		aVal=UnityEngine.Random.Range(1,10);
		bVal=UnityEngine.Random.Range(1,10);
		cVal=UnityEngine.Random.Range(1,10);
		if(CONTROLLER.levelNum==1 || CONTROLLER.levelNum==2)
		{			
			if(UnityEngine.Random.Range(0,10)%2==0){
				tripleText.Text=(""+aVal+"+"+bVal);
				tripleBonusValue=aVal+bVal;
			}
			else{
				tripleText.Text=(""+aVal+"-"+bVal);
				tripleBonusValue=aVal-bVal;
			}
		}
	}
}
