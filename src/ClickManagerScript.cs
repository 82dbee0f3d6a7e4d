/*
 * Handles menu and in-game UI clicks: it switches which HUD panels are active, sets the game state
 * held by the MainScript field, and keeps small settings in PlayerPrefs. Start caches components
 * from the assigned objects, starts an analytics session, grants a daily coin bonus, restores the
 * sound setting and, when the GameState pref is restart, goes straight into gameplay. Pause,
 * resume, home and restart keep Time.timeScale in step with the game state. Home and restart
 * reload the templeRun scene and pass intent across the reload through the GameState and
 * LoadScreen prefs. Power-up bars and the daily-coin banner are shown and hidden through tweens
 * and timed Invoke chains.
 */
using UnityEngine;
using System;


public class ClickManagerScript : MonoBehaviour {
	
	public GameObject Main_menuHUD;
	public GameObject Game_playHUD;
	public GameObject Game_pauseHUD;
	public GameObject MovingPanel_GamePauseHUD;
	public GameObject Game_overHUD;
	
	public GameObject ShopHUD;
	
	public GameObject SoundBtn;
	public GameObject PauseSoundButton;
	
	public GameObject grid;
	public GameObject bgGrid;
	
	public GameObject _progressbar;
	public GameObject _multiplyerIcon;
	
	public GameObject _secondProgressbar;
	public GameObject _secondMultiplyerIcon;
	
	/// <summary>
	/// Static handle to the Android activity, filled in Start from the Unity player class's
	/// currentActivity field.
	/// </summary>
	public static AndroidJavaObject mCurrentActivity = null;
	
	public GameObject FbButton;
	
	public GameObject MeCharacterHUD;
	
	public GameObject MissionHUD;
	public ScoreManager scoreScript;
	
	public GameObject Splash;
	
	private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
	
	
	/// <summary>
	/// Holds the AudioSources found when Start runs; sources created later are not in this array,
	/// so the mute toggles do not reach them.
	/// </summary>
	private AudioSource[] audioSources;
	private UISlicedSprite bg;
	private UISlicedSprite PauseSoundBtnBg;
	private UISlicedSprite LikedFbButtonBg;
	public  MainScript _gameStateValue;
	
	private UISprite progressBar_Sprite;
	private UISprite secondProgressBar_Sprite;
	
	private UISlider slider;
	private UISlider secondSlider;
	
	public GameObject DailyCoinsToken;
	
	private UILabel DailyTokenLabel;
	
	
	
	public NerdFlurry mNerdFlurry;
	/// <summary>
	/// Holds whether the settings grid is slid up; settinsclick flips it on each call.
	/// </summary>
	private bool shareButtonBool;
	public static AndroidJavaClass mShareContext;
	string shareWhatsApp="Hey Friend Download This Awesome PandaRun 3D Game for Free  Click Here :-    https://play.google.com/store/apps/details?id=com.melrilin.runpandarun3d";
	string shareCommon = "Hey Friend Download This Awesome PandaRun 3D Game for Free  Click Here :-     https://play.google.com/store/apps/details?id=com.melrilin.runpandarun3d";
	
	// Use this for initialization
	void Start () {
		
		// The daily-coin object's first child must carry the label that DailyToken writes into.
		DailyTokenLabel = DailyCoinsToken.transform.GetChild(0).gameObject.GetComponent<UILabel>();
		
		mNerdFlurry = new NerdFlurry();
		mNerdFlurry.StartSession(FLURRY_API_KEY);
		mNerdFlurry.LogEvent("3DJungleRunner Event",true);
		
		// The bonus is keyed on today's date string. Any stored value other than today's date adds
		// 500 coins and stores the date, so later launches on the same day skip it.
		string today = DateTime.Now.ToString ("MM/dd/yyyy");
		if(!PlayerPrefs.GetString("Todaydate").Equals(today))
		{
			scoreScript.SaveCoins(500);
			DailyToken("500  Coins  Added");
			PlayerPrefs.SetString("Todaydate",today);
		}
		
		// Sound Begin
		
		audioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[]; 
		// Each button needs a child named Background whose sliced sprite shows the button's state.
		bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		PauseSoundBtnBg = PauseSoundButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		LikedFbButtonBg=FbButton.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		
		progressBar_Sprite = _multiplyerIcon.GetComponent<UISprite>();
		secondProgressBar_Sprite = _secondMultiplyerIcon.GetComponent<UISprite>();
		slider = _progressbar.GetComponent<UISlider>();
		secondSlider = _secondProgressbar.GetComponent<UISlider>();
		
		// Android lookup: this fetches the running activity and the sharing class that the two
		// share buttons call into.
		AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mCurrentActivity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
		mShareContext = new AndroidJavaClass("com.melrilin.sharingsdk.MainActivity");
		
		// A pref of 1 means the Facebook reward was already claimed, so the button shows the
		// fb-desaturat sprite on every launch.
		if(PlayerPrefs.GetInt("FacebookButton") == 1)
		{
			LikedFbButtonBg.spriteName = "fb-desaturat";
		}
		
		// RestartClickBtn and RestartScreen write restart before reloading, so the reloaded scene
		// bypasses the main menu.
		if(PlayerPrefs.GetString("GameState").Equals("restart"))
		{
			Main_menuHUD.SetActiveRecursively(false);
			Game_playHUD.SetActiveRecursively(true);
			_gameStateValue.gameState = GameState.GameRunning;
			
			
		}
		
		
		// Only an exact off mutes; any other stored value starts with sound on.
		if ( PlayerPrefs.GetString("sound").Equals("off"))
		{
			bg.spriteName = "mute_button";
			StopSound();
			
		}
		else
		{
			bg.spriteName = "sound_button";
			StartSound();
		}
		
		Invoke("awaitForLoadingScreen",2);
	}
		
	void OnApplicationPause(bool pause)
	{
		// When the app goes to the background during a run, the game is paused, so returning finds
		// the pause menu open.
		if(pause)
		{	
			if(_gameStateValue.gameState == GameState.GameRunning)
			{
				PauseClickBtn();
			}
		}
	}
	
	void awaitForLoadingScreen()
	{
		Splash.SetActiveRecursively(false);
	}
	
	public void MoreApp()
	{
		mNerdFlurry.LogEvent("Moreapp Clicked", false);
		
		Application.OpenURL("http://moreapps.example/webmoreapp/games/latestGames.php?packagename=com.common.game");
	}
	
	void PlayClickBtn()
	{
		// Requests an interstitial ad while play starts; MainMenuBackHandleScript's Start displays
		// it if it is ready.
		AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_ID");
		_gameStateValue.gameState = GameState.GameRunning;
		
		Main_menuHUD.SetActiveRecursively(false);
		Game_playHUD.SetActiveRecursively(true);
	}
	
	
	public void MeButtonClick()
	{
		Main_menuHUD.SetActiveRecursively(false);
		MeCharacterHUD.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Leaves the character screen by reloading the whole scene rather than swapping panels, with
	/// LoadScreen set to LoadAdd for the reload.
	/// </summary>
	public	void BackButtonOnMeHUDClick()
	{
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		Application.LoadLevel("templeRun");
		
	}
	
	public void MissionBtnClick()
	{
		mNerdFlurry.LogEvent("Mission Button Clicked", false);
		Main_menuHUD.SetActiveRecursively(false);
		MissionHUD.SetActiveRecursively(true);
	}
	
	public	void BackButtonOnMissionClick()
	{
		MissionHUD.SetActiveRecursively(false);
		Main_menuHUD.SetActiveRecursively(true);
	}
	
	public void FbButtonClick()
	{
		mNerdFlurry.LogEvent("Fb Button Clicked", false);
		
		// The 2000-coin reward is granted once. The pref flips from 0 to 1 on the first click, and
		// later clicks do nothing.
		if(PlayerPrefs.GetInt("FacebookButton") == 0)
		{
			scoreScript.SaveCoins(2000);
			
			Application.OpenURL("https://www.facebook.com/drasaria");
			LikedFbButtonBg.spriteName = "fb-desaturat";
			PlayerPrefs.SetInt("FacebookButton",1);
		}	
	}
	
	void ShopClickBtn()
	{
		mNerdFlurry.LogEvent("Shop Button Clicked", false);
		Main_menuHUD.SetActiveRecursively(false);
		ShopHUD.SetActiveRecursively(true);
	}
	
	public void  MainMenuRateThisAppClick() 
	{
		Application.OpenURL("market://details?id=com.melrilin.runpandarun3d");	
	}
	
	public void settinsclick()
	{
		
		// Tweens both grids over half a second, to y 21.81496 when opening and to y -137.095 when
		// closing.
		if(!shareButtonBool)
		{
			TweenPosition.Begin(bgGrid.gameObject,0.5f,new Vector3(0.0f,21.81496f,0.0f));
			TweenPosition.Begin(grid.gameObject,0.5f,new Vector3(0.0f,21.81496f,0.0f));
			shareButtonBool=true;
		}
		else
		{
			TweenPosition.Begin(bgGrid.gameObject,0.5f,new Vector3(0.0f,-137.095f,0.0f));
			TweenPosition.Begin(grid.gameObject,0.5f,new Vector3(0.0f,-137.095f,0.0f));
			
			shareButtonBool=false;
		}
	}
	void SoundClickBtn()
	{
		// The current sprite name serves as the sound state. The pause menu's sound button is
		// updated too, so both screens show the same icon.
		if ( bg.spriteName == "sound_button")
		{
			PlayerPrefs.SetString("sound", "off");
			bg.spriteName = "mute_button";
			PauseSoundBtnBg.spriteName = "mute_button";
			StopSound();
		}
		else
		{
			PlayerPrefs.SetString("sound", "on");
			bg.spriteName = "sound_button";
			PauseSoundBtnBg.spriteName = "sound_button";
			StartSound();
		}
	}
	
	public void PauseClickBtn()
	{
		_gameStateValue.gameState = GameState.GamePaused;
		
		// A time scale of 0 also makes Time.deltaTime 0. GamePlayBackHandleScript checks this, so
		// a held escape key does not pause again.
		Time.timeScale = 0;
		Game_pauseHUD.SetActiveRecursively(true);
		
		TweenPosition.Begin(MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(56.9537f, 0.0f, 15.66136f));
	}
	
	public void showProgressPowerImage(string power)
	{
		progressBar_Sprite.spriteName = power;
		_multiplyerIcon.SetActiveRecursively(true);
		_progressbar.SetActiveRecursively(true);
	}
	
	public void showSecondProgressPowerImage(string secondpower)
	{
		secondProgressBar_Sprite.spriteName = secondpower;
		_secondMultiplyerIcon.SetActiveRecursively(true);
		_secondProgressbar.SetActiveRecursively(true);
	}
	
	public void invisibleProgressPowerImage()
	{
		_multiplyerIcon.SetActiveRecursively(false);
		_progressbar.SetActiveRecursively(false);
	}
	
	public void invisibleSecondProgressPowerImage()
	{
		_secondMultiplyerIcon.SetActiveRecursively(false);
		_secondProgressbar.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Values below 0.01 count as empty and hide the bar and its icon; for example, 0.005 hides
	/// them and 0.02 keeps them.
	/// </summary>
	public void progressSliderUpdate(float x)
	{
		slider.sliderValue=x;
		if(x<0.01f)
		{
			invisibleProgressPowerImage();
		}
	}
	
	public void secondProgressSliderUpdate(float x)
	{
		secondSlider.sliderValue=x;
		if(x<0.01f)
		{
			invisibleSecondProgressPowerImage();
		}
	}
	
	public void shareButtonWhatsApp()
	{
		mShareContext.CallStatic("whatAppSharing",shareWhatsApp);
	}
	public void shareButtonCommon()
	{
		mShareContext.CallStatic("commomnSharing",shareCommon);
	}
	
	
	void HomeClickBtn()
	{
		// The time scale is global, so it must be restored before reloading or the new scene would
		// start frozen after a pause.
		Time.timeScale = 1.0f;
		
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		PlayerPrefs.SetString("GameState","Home");
		Application.LoadLevel("templeRun");
	}
	
	void RestartClickBtn()
	{
		Time.timeScale = 1.0f;
		PlayerPrefs.SetString("GameState","restart");
		
		Application.LoadLevel("templeRun");
		
	}
	
	/// <summary>
	/// Slides the pause panel away, then disables the whole pause HUD after 0.6 seconds, just after
	/// the 0.5-second tween finishes.
	/// </summary>
	void ResumeClickBtn()
	{
		Time.timeScale = 1.0f;
		
		_gameStateValue.gameState = GameState.GameRunning;
		TweenPosition.Begin(MovingPanel_GamePauseHUD.gameObject, 0.5f, new Vector3(-65.36075f, 0.0f, 0.0f));
		
		Invoke("DisableGamePauseHUD", 0.6f);
	}
	
	void DisableGamePauseHUD()
	{
		Game_pauseHUD.SetActiveRecursively(false);
	}
	
	
	public void CallingGameOver()
	{
		Invoke("CallingAfterGameOver",1f);
	}
	
	void CallingAfterGameOver()
	{
		Game_playHUD.SetActiveRecursively(false);
		Game_overHUD.SetActiveRecursively(true);	
	}
	void HomeScreen()
	{
		PlayerPrefs.SetString("LoadScreen","LoadAdd");
		PlayerPrefs.SetString("GameState",null);
		Application.LoadLevel("templeRun");
	}
	
	void RestartScreen()
	{
		PlayerPrefs.SetString("GameState","restart");
		Application.LoadLevel("templeRun");
		
		
	}		
	
	void StartSound()
	{
		foreach(AudioSource a in audioSources)
		{
			a.mute = false; 
		}
	}
		
	void StopSound()
	{
		foreach(AudioSource a in audioSources)
		{
			a.mute = true;
		}
	}
	 
	void OnApplicationQuit () 
	{
		PlayerPrefs.SetString("GameState",null);
	}
	
	/// <summary>
	/// Shows the message and slides it in over one second. After three seconds ResetDailyToken
	/// slides it back out, and DeactiveToken hides it one second later.
	/// </summary>
	void DailyToken(string TokenValue)
	{
		DailyCoinsToken.SetActiveRecursively(true);
		DailyTokenLabel.text = TokenValue;
		TweenPosition.Begin(DailyCoinsToken,1.0f,new Vector3(0.0f,417.92f,0.0f));
		Invoke ("ResetDailyToken",3);
	}
	
	void ResetDailyToken()
	{
		TweenPosition.Begin(DailyCoinsToken,1.0f,new Vector3(0.0f,511.8535f,0.0f));
		Invoke ("DeactiveToken",1);
	}
	
	void DeactiveToken()
	{
		DailyCoinsToken.SetActiveRecursively(false);
	}

}
