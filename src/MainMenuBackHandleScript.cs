/*
 * Shows an interstitial when the main menu starts, falling back to AppLovin if AdMob has none
 * ready. It also handles the back key, ignoring presses until one second after the menu is
 * enabled. An accepted press increments the rateapp counter and quits, unless the count is even
 * and nonzero and rating is still pending, in which case the rate dialog opens instead.
 */
using UnityEngine;
using System.Collections;
using System;

public class MainMenuBackHandleScript : MonoBehaviour {

	public GameObject RateDialogBox;
	private bool backValue;
	public ClickManagerScript clickManager;
	
	
	// Use this for initialization
	void Start () {
		
		AdMobAndroid.hideBanner (true);
		
		if (AdMobAndroid.isInterstitalReady ())
              {
                   AdMobAndroid.displayInterstital ();
              }
              else
              {
                   AppLovin.ShowInterstitial ();
              }
		
	}
	
	void OnEnable()
	{
		
		StartCoroutine("WaitAndPrint");
		
	}
	
	 void OnDisable()
	{
		backValue = false;
	}
	
		IEnumerator WaitAndPrint() 
	{
		yield return new WaitForSeconds(1);
		backValue =true;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKey("escape")) 
		{
			// Trace: a stored count of 0 or 1 quits and increments. A count of 2 opens the dialog
			// and stores 3, after which backValue stays false until the menu is re-enabled, so
			// only the ratequit branch can act.
			if(PlayerPrefs.GetInt("rateapp")%2==0&&PlayerPrefs.GetInt("rateapp")!=0&&!PlayerPrefs.GetString("ratequit").Equals("yes")&&backValue==true)
			{
				backValue = false;
				PlayerPrefs.SetInt("rateapp",PlayerPrefs.GetInt("rateapp")+1);
				RateDialogBox.SetActiveRecursively(true);
			}
			else if(backValue==true)
			{
				PlayerPrefs.SetInt("rateapp",PlayerPrefs.GetInt("rateapp")+1);
				
				backValue = false;
				clickManager.mNerdFlurry.EndSession();
				Application.Quit();
			}
			else if(PlayerPrefs.GetString("ratequit").Equals("yes"))
			{
				
				if(PlayerPrefs.GetInt("onetimecall")!=1)
				{
				PlayerPrefs.SetInt("onetimecall",1);
				clickManager.mNerdFlurry.EndSession();
				Application.Quit();
				}
			}
		}
	}
		
	void OnApplicationQuit () 
	{
	
			PlayerPrefs.SetInt("Banner",0);
	}
	
	void RateLaterButton()
	{
		clickManager.mNerdFlurry.EndSession();
		Application.Quit();
	}
	
		void ShowRateLink()
	{
		Application.OpenURL("market://details?id=com.melrilin.runpandarun3d");
		PlayerPrefs.SetString("ratequit","yes");
		RateDialogBox.SetActiveRecursively(false);
		
	}
	

	
}
