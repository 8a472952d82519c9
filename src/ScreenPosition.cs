/*
 * Records the main camera and its world-space screen edges in CONTROLLER when the scene starts,
 * and fits the background camera to the aspect ratio. On non-tablet screens whose ratio differs
 * from 4:3, it enlarges and shifts the charge HUD widgets and sets a larger star scale factor,
 * then has StarFall build its spawn columns from those edges. Preferences load 0.1 s later, after
 * CONTROLLER.resetVariables has run. When the app pauses, it pauses the game through GameGUI and
 * saves preferences unless the game is over.
 */
using UnityEngine;

public class ScreenPosition : MonoBehaviour {

	public UIProgressBar Battery;
	public UIProgressBar Charger;
	public UIStateToggleBtn SliderLine;
	public SpriteText BatteryScore;
	public SpriteText SliderLineText;
	public SpriteText maxVal;
	public SpriteText minVal;
	public  AnimationScript _animation;
	public ShipMovment shipMovmentScript;
	public GameGUI GameGUIScript;
	public StarFall StarFallScript;
	public Camera bgCamera;
	
	// Use this for initialization
	void  Start (){
		CONTROLLER.renderCamera=GameObject.Find ("Main Camera").camera;
		
		if(CONTROLLER.renderCamera!=null){
			CONTROLLER.screen=new Vector2(CONTROLLER.renderCamera.pixelWidth,CONTROLLER.renderCamera.pixelHeight);
			// screenPos is the world point of the top-right pixel; toppos and toppos2 take pixel x
			// values (half of screenPos.x, and the right pixel edge) at pixel y 0, and ShipMovment
			// and StarFall use their x as left and right bounds.
			CONTROLLER.screenPos=CONTROLLER.renderCamera.ScreenToWorldPoint(new Vector2(CONTROLLER.screen.x,CONTROLLER.screen.y));
			CONTROLLER.toppos=CONTROLLER.renderCamera.ScreenToWorldPoint(new Vector3(CONTROLLER.screenPos.x/2,0,0));
			CONTROLLER.toppos2=CONTROLLER.renderCamera.ScreenToWorldPoint(new Vector3(CONTROLLER.screen.x,0,0));
		}
		
		setWidthAndHeight();
		CONTROLLER.resetVariables();
		Invoke ("getPreferences",0.1f);
	}
	
	void  getPreferences (){
		PlayerPrefbs.instance.getPlayerPreferences(CONTROLLER.levelNum);
	}
	
	void setWidthAndHeight(){	
		float iPadWidth=Screen.width;
		float iPadHeight=Screen.height;
		float ratio=iPadWidth/iPadHeight;
		float iPhoneRatio=(float)4/3; 
		// Scales the orthographic size from 0.375 at 4:3; a 16:9 screen (ratio 1.778) gives
		// 0.375*1.333/1.778 = 0.281.
		bgCamera.orthographicSize=0.375f*iPhoneRatio/ratio;
		
		bool tab=IsTablet();
		
		// Exact float comparison, so only a ratio equal to 4/3 skips this; each widget grows by
		// 70% and the texts go to character size 50.
		if(ratio!=iPhoneRatio && !tab){
			
			Battery.SetSize(Battery.width+Battery.width*0.7f, Battery.height+Battery.height*0.7f);
			Charger.SetSize(Charger.width+Charger.width*0.7f, Charger.height+Charger.height*0.7f);
			SliderLine.SetSize(SliderLine.width+SliderLine.width*0.7f, SliderLine.height+SliderLine.height*0.7f);
			SliderLine.transform.position=new Vector3(SliderLine.transform.position.x-13,SliderLine.transform.position.y+SliderLine.height/2,SliderLine.transform.position.z);
			SliderLineText.SetCharacterSize(50);
			SliderLineText.transform.position=new Vector3(SliderLineText.transform.position.x+25-5-SliderLine.width/4,SliderLineText.transform.position.y,SliderLineText.transform.position.z);
			maxVal.SetCharacterSize(50);
			maxVal.transform.position=new Vector3(maxVal.transform.position.x+25,maxVal.transform.position.y+25 ,maxVal.transform.position.z);
			minVal.SetCharacterSize(50);
			minVal.transform.position=new Vector3(minVal.transform.position.x+25,minVal.transform.position.y-25,minVal.transform.position.z);
			BatteryScore.SetCharacterSize(50);
			
			// StarFall.init reads isSmallerSize and scaleFactor is applied to every spawned star,
			// so both must be set before the init call below.
			CONTROLLER.isSmallerSize=true;
		    CONTROLLER.scaleFactor= new Vector3(1.3f, 1.3f, 1);
		}
		
		StarFallScript.init();
	}
	
	void OnApplicationPause(bool focus) 
	{
		
		// Unity passes true when the app is paused; a resume (false) returns here unless the
		// congratulations screen is showing.
		if(!focus && !CONTROLLER.isShowingCongrats){
			return;
		}
		
		if(!CONTROLLER.isGamePause && !CONTROLLER.isGameOver)
		{
			GameGUIScript._pause();	
		}		
		if(!CONTROLLER.isGameOver){
			PlayerPrefbs.instance.setPlayerPreferences();
		}
	}
	
	private bool IsTablet() 
	{
        if (Application.platform == RuntimePlatform.Android) 
		{
            // Physical diagonal in inches from pixels and dpi; Android devices of 6 inches or more
            // count as tablets, and no other platform does. A dpi of 0 yields infinity and so
            // counts as a tablet.
            float screenWidth = Screen.width / Screen.dpi;
            float screenHeight = Screen.height / Screen.dpi;
            double size = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

            if (size >= 6) 
			{
                return true;
            }
            return false;
        }
		else 
		{
        	return false;
        }
	}

}
