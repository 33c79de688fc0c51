using UnityEngine;


/// <summary>
/// Runs once each time a scene holding this component starts, so ads are requested again on every
/// load of that scene.
/// </summary>
public class AdsInit : MonoBehaviour
    {  void Awake(){
    }

    void Start()
    {

         // Setup the manager with your ad Unit ID. Edit it in the manager itself if you wish.     
       AdsManager easyAds = AdsManager.SharedObject();  
		
	   easyAds.admobBannerID="YOUR_ADMOB_BANNER_UNIT_ID";
	   // False keeps the banner at the bottom of the screen.
	   easyAds.showBannerAtTop = false;
	   easyAds.admobIntertitialID="YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
     easyAds.Initialize ();
       // show your ad every time this script runs.
	   easyAds.ShowBanner();
       easyAds.ShowAdmobInterstitial();
    }



    // Update is called once per frame
    void Update()
    {
      
    }
}
