/*
 * Requests and shows AdMob interstitials through a persistent singleton; once an interstitial is
 * shown, CONTROLLER.isAdReceived makes later initAd calls return without requesting another.
 */
using UnityEngine;

public class AdIntergator : MonoBehaviour {

	public static AdIntergator instance;
	public string AdMobAndroidPublisherId;
	public string AdMobIPhonePublisherId;
	private bool isServingAd = false;
	
	void Start () 
	{
		instance = this;
	    DontDestroyOnLoad(gameObject);
	}

	public void initAd()
	{
		if(CONTROLLER.isAdReceived)
			return;
		initAdMob();
	}

	public void initAdMob () 
	{
		AdBinding.destroyAdBanner();
		AdMob.requestInterstital(AdMobAndroidPublisherId,AdMobIPhonePublisherId);
	}
	
	public void showInterstitialAd()
	{
		if(CONTROLLER.showAd)
		{
			if(isServingAd)
			{
				CONTROLLER.isAdReceived = true;
				AdBinding.showInterstitial();
			}
			else
			{
				// Shows the interstitial only if it has loaded; otherwise nothing happens and
				// isAdReceived stays as it was.
				bool isInterstitalReady = AdMob.isInterstitalReady();
				if(isInterstitalReady)
				{
					CONTROLLER.isAdReceived = true;
					AdMob.displayInterstital();
				}
			}
		}
	}
}
