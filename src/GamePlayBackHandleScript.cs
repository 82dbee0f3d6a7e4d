/*
 * Hides both power-up bars when gameplay starts. It creates the bottom banner ad only while the
 * Banner pref is 0 (MainMenuBackHandleScript resets it on quit), shows the banner, and pauses on
 * escape.
 */
using UnityEngine;

public class GamePlayBackHandleScript : MonoBehaviour {
	
	public ClickManagerScript clickManager;
	
	public float pauseTimeValue;
	
	// Use this for initialization
	void Awake () {
		
	}
	
	
	
	void Start () {
		clickManager.invisibleProgressPowerImage();
		clickManager.invisibleSecondProgressPowerImage();
		
   		if(PlayerPrefs.GetInt("Banner")==0)
		{
			AdMobAndroid.createBanner(AdMobAndroidAd.Banner,AdMobAdPlacement.BOTTOM_CENTER);
        	PlayerPrefs.SetInt("Banner",1);
		}
		
	    AdMobAndroid.hideBanner (false);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKey ("escape") && Time.deltaTime != 0)
		{
			pauseTimeValue = Time.realtimeSinceStartup;
			clickManager.PauseClickBtn();
		}
	}
}
