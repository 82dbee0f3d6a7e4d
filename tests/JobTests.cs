/*
 * Checks the example end to end: xUnit builds a new JobTests for each test, and its constructor
 * sends console output to a StringWriter, deletes all PlayerPrefs and launches the level. Tests
 * then feed command lines through Program.Run, most of which end with a frame, and read results
 * from the scene through Find, from PlayerPrefs, and from printed plug-in lines through Printed.
 * Parallel runs are turned off because the scene list, time, held keys, console and prefs file are
 * all static and shared between tests.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/JOBS.md, each on a fresh templeRun scene from empty prefs, driven by the
/// example's own commands.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Never reset, so after a relaunch within one test Printed counts lines from both launches.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// Redirected before Launch so lines printed while the level starts, such as the Flurry
		// session, are captured.
		System.Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		TempleRun.Register();
		EngineHost.Launch("templeRun");
	}

	static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// Takes the first object anywhere in the scene with the first name, children included,
		// then walks child names; a missing first name throws from First, a missing later one
		// throws on the null step.
		Transform t = EngineHost.Objects.First(o => o.name == names[0]).transform;
		return names.Skip(1).Aggregate(t, (parent, name) => parent.FindChild(name)).gameObject;
	}

	static bool Shown(string path)
	{
		// Reads the object's own flag, so a child can count as shown under a hidden parent.
		return Find(path).active;
	}

	static string Sprite(string path)
	{
		return Find(path).GetComponent<UISprite>().spriteName;
	}

	static GameState State
	{
		get { return Find("ClickManager").GetComponent<MainScript>().gameState; }
	}

	int Printed(string line)
	{
		// Counts output lines starting with the text, so "AdMobAndroid.createBanner" also matches
		// "AdMobAndroid.createBanner Banner BOTTOM_CENTER".
		return Regex.Matches(output.ToString(), "^" + Regex.Escape(line), RegexOptions.Multiline).Count;
	}

	[Fact]
	public void LaunchShowsSplashAndAddsDailyBonusOnceADay()
	{
		Assert.True(Shown("Splash"));
		Assert.Equal(1, Printed("NerdFlurry.StartSession"));
		Assert.Equal(1, Printed("NerdFlurry.LogEvent 3DJungleRunner Event"));
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal("500  Coins  Added", Find("DailyCoinsToken/Label").GetComponent<UILabel>().text);
		// 1.5 s is 96 frames of 1/64 s; the token's slide reads realtimeSinceStartup, which Launch
		// set back to zero.
		Do("wait 1.5");
		Assert.Equal(417.92f, Find("DailyCoinsToken").transform.localPosition.y, 2);
		Do("wait 1");
		Assert.False(Shown("Splash"));
		Assert.True(Shown("Main_menuHUD"));
		Do("wait 1");
		Assert.True(Shown("DailyCoinsToken"));
		Assert.InRange(Find("DailyCoinsToken").transform.localPosition.y, 418, 511);
		Do("wait 1");
		Assert.False(Shown("DailyCoinsToken"));
		// The relaunch keeps prefs, so coins must stay at 500 and the token hidden.
		EngineHost.Launch("templeRun");
		Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
		Assert.False(Shown("DailyCoinsToken"));
	}

	[Fact]
	public void MainMenuShowsAppLovinUnlessAnInterstitialWasRequested()
	{
		Assert.Equal(1, Printed("AdMobAndroid.hideBanner True"));
		Assert.Equal(1, Printed("AppLovin.ShowInterstitial"));
		Do("PlayClickBtn", "HomeClickBtn");
		Assert.Equal(1, Printed("AdMobAndroid.displayInterstital"));
		Assert.Equal(1, Printed("AppLovin.ShowInterstitial"));
	}

	[Fact]
	public void SoundButtonMutesBothButtonsAndIsKept()
	{
		Do("SoundClickBtn");
		Assert.Equal("mute_button", Sprite("SoundBtn/Background"));
		Assert.Equal("mute_button", Sprite("Game_pauseHUD/MovingPanel/PauseSoundButton/Background"));
		Assert.True(Find("Music").GetComponent<AudioSource>().mute && Find("Sounds").GetComponent<AudioSource>().mute);
		// quit broadcasts OnApplicationQuit; Launch rebuilds the scene with prefs kept, so the
		// mute has to come back from them.
		Do("quit");
		EngineHost.Launch("templeRun");
		Assert.Equal("mute_button", Sprite("SoundBtn/Background"));
		Assert.True(Find("Music").GetComponent<AudioSource>().mute);
		Do("PlayClickBtn", "PauseClickBtn");
		Assert.Equal("mute_button", Sprite("Game_pauseHUD/MovingPanel/PauseSoundButton/Background"));
		Do("SoundClickBtn");
		Assert.Equal("sound_button", Sprite("SoundBtn/Background"));
		Assert.Equal("sound_button", Sprite("Game_pauseHUD/MovingPanel/PauseSoundButton/Background"));
		Assert.False(Find("Music").GetComponent<AudioSource>().mute);
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
	}

	[Fact]
	public void PlayShowsTheGameWithHiddenBarsAndCreatesTheBannerOnce()
	{
		Do("PlayClickBtn");
		Assert.False(Shown("Main_menuHUD"));
		Assert.True(Shown("Game_playHUD"));
		Assert.False(Shown("Game_playHUD/Progressbar") || Shown("Game_playHUD/SecondMultiplyerIcon"));
		Assert.Equal(GameState.GameRunning, State);
		Assert.Equal(1, Printed("AdMobAndroid.requestInterstital"));
		Assert.Equal(1, Printed("AdMobAndroid.createBanner Banner BOTTOM_CENTER"));
		Do("HomeClickBtn", "PlayClickBtn");
		// A prefix count, so it covers the earlier line with its arguments and shows no second
		// banner was created.
		Assert.Equal(1, Printed("AdMobAndroid.createBanner"));
		Assert.Equal(2, Printed("AdMobAndroid.hideBanner False"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeHidesThePanelAfterItSlidesOut()
	{
		Do("PlayClickBtn", "PauseClickBtn", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameState.GamePaused, State);
		Assert.True(Shown("Game_pauseHUD"));
		Assert.Equal(56.9537f, Find("Game_pauseHUD/MovingPanel").transform.localPosition.x, 3);
		Do("ResumeClickBtn", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.GameRunning, State);
		Assert.True(Shown("Game_pauseHUD"));
		Assert.Equal(-65.36075f, Find("Game_pauseHUD/MovingPanel").transform.localPosition.x, 3);
		Do("wait 0.2");
		Assert.False(Shown("Game_pauseHUD"));
	}

	[Fact]
	public void EscapeAndBackgroundPauseOnlyARunningGame()
	{
		Do("background");
		Assert.False(Shown("Game_pauseHUD"));
		Assert.Equal(1, Time.timeScale);
		// The key is held only for the one frame Program.Run steps after it, so each escape is a
		// single press.
		Do("PlayClickBtn", "key escape");
		Assert.Equal(GameState.GamePaused, State);
		GamePlayBackHandleScript play = Find("Game_playHUD").GetComponent<GamePlayBackHandleScript>();
		float pausedAt = play.pauseTimeValue;
		Do("wait 1", "key escape");
		// A second escape while paused must not record a new pause time.
		Assert.Equal(pausedAt, play.pauseTimeValue);
		Do("ResumeClickBtn", "wait 1", "background");
		Assert.Equal(GameState.GamePaused, State);
		Assert.True(Shown("Game_pauseHUD"));
	}

	[Fact]
	public void HomeAndRestartReloadTheSceneWithTimeRunning()
	{
		Do("PlayClickBtn", "PauseClickBtn", "RestartClickBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Main_menuHUD"));
		Assert.True(Shown("Game_playHUD"));
		Assert.Equal(GameState.GameRunning, State);
		Do("PauseClickBtn", "HomeClickBtn");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown("Main_menuHUD"));
		Assert.False(Shown("Game_playHUD"));
		// 1.1 s is 70 frames, 70.4 rounded.
		Do("PlayClickBtn", "CallingGameOver", "wait 1.1", "RestartScreen");
		Assert.True(Shown("Game_playHUD"));
		Assert.False(Shown("Main_menuHUD"));
		Do("CallingGameOver", "wait 1.1", "HomeScreen");
		Assert.True(Shown("Main_menuHUD"));
		Assert.Equal(GameState.GameMenu, State);
	}

	[Fact]
	public void GameOverShowsOneSecondLater()
	{
		Do("PlayClickBtn", "CallingGameOver", "wait 0.9");
		Assert.True(Shown("Game_playHUD"));
		// By now 59 frames have run since CallingGameOver, one after it plus 58 for 0.9 s, about
		// 0.92 s; 13 more make 72 frames, 1.125 s.
		Do("wait 0.2");
		Assert.False(Shown("Game_playHUD"));
		Assert.True(Shown("Game_overHUD"));
	}

	[Fact]
	public void PowerBarsShowTheirSpriteAndHideOnlyBelowOneHundredth()
	{
		// Send turns "0.01" into a float; 0.01 keeps bar and icon shown, 0.009 hides both.
		Do("PlayClickBtn", "showProgressPowerImage magnet", "progressSliderUpdate 0.01");
		Assert.Equal("magnet", Sprite("Game_playHUD/MultiplyerIcon"));
		Assert.True(Shown("Game_playHUD/Progressbar") && Shown("Game_playHUD/MultiplyerIcon"));
		Assert.Equal(0.01f, Find("Game_playHUD/Progressbar").GetComponent<UISlider>().sliderValue);
		Do("progressSliderUpdate 0.009");
		Assert.False(Shown("Game_playHUD/Progressbar") || Shown("Game_playHUD/MultiplyerIcon"));
		Do("showSecondProgressPowerImage shield", "secondProgressSliderUpdate 0.5");
		Assert.Equal("shield", Sprite("Game_playHUD/SecondMultiplyerIcon"));
		Assert.Equal(0.5f, Find("Game_playHUD/SecondProgressbar").GetComponent<UISlider>().sliderValue);
		Assert.True(Shown("Game_playHUD/SecondProgressbar") && Shown("Game_playHUD/SecondMultiplyerIcon"));
		Do("secondProgressSliderUpdate 0.005");
		Assert.False(Shown("Game_playHUD/SecondProgressbar") || Shown("Game_playHUD/SecondMultiplyerIcon"));
	}

	[Fact]
	public void CharacterScreenStoresOnlyTheSelectedCharacter()
	{
		Do("MeButtonClick");
		Assert.True(Shown("MeCharacterHUD/MainCharacter") && Shown("MeCharacterHUD/MainCharacterName"));
		Assert.False(Shown("MeCharacterHUD/GirlCharacter") || Shown("MeCharacterHUD/ChinessCharacter"));
		Assert.Equal("selected_bnt", Sprite("MeCharacterHUD/MainButton"));
		Do("SelectChinessCharacter", "SelectButton");
		Assert.Equal(1, PlayerPrefs.GetInt("Character"));
		// Only SelectButton stores a choice; selecting the girl alone changes the view but leaves
		// Character at 1.
		Do("SelectGirlCharacter");
		Assert.True(Shown("MeCharacterHUD/GirlCharacter"));
		Assert.False(Shown("MeCharacterHUD/ChinessCharacter"));
		Assert.Equal(1, PlayerPrefs.GetInt("Character"));
		Do("SelectButton");
		Assert.Equal(2, PlayerPrefs.GetInt("Character"));
		Assert.Equal(new[] { "unselected_bnt", "unselected_bnt", "selected_bnt" }, new[] { "Main", "Chiness", "Girl" }.Select(n => Sprite("MeCharacterHUD/" + n + "Button")));
		Do("BackButtonOnMeHUDClick");
		Assert.True(Shown("Main_menuHUD"));
		Assert.False(Shown("MeCharacterHUD"));
		Do("MeButtonClick");
		Assert.True(Shown("MeCharacterHUD/GirlCharacter"));
		Assert.False(Shown("MeCharacterHUD/MainCharacter"));
		Assert.Equal("selected_bnt", Sprite("MeCharacterHUD/GirlButton"));
	}

	[Fact]
	public void MissionScreenShowsTheCurrentMissionAndTheTickForTheLast()
	{
		// Set before the click; stored mission 3 must read "- 4", while 10 below reads "- 10" with
		// another sprite.
		PlayerPrefs.SetInt("Mission", 3);
		Do("MissionBtnClick");
		Assert.Equal(1, Printed("NerdFlurry.LogEvent Mission Button Clicked"));
		Assert.False(Shown("Main_menuHUD"));
		Assert.Equal("- 4", Find("MissionHUD/MissionNo").GetComponent<UILabel>().text);
		Assert.Equal("Roll form 10 berriacde in one run", Find("MissionHUD/MissionTxt").GetComponent<UILabel>().text);
		Assert.Equal("box", Sprite("MissionHUD/Checked"));
		Do("BackButtonOnMissionClick");
		Assert.True(Shown("Main_menuHUD"));
		Assert.False(Shown("MissionHUD"));
		PlayerPrefs.SetInt("Mission", 10);
		Do("MissionBtnClick");
		Assert.Equal("- 10", Find("MissionHUD/MissionNo").GetComponent<UILabel>().text);
		Assert.Equal("box-with-arrow", Sprite("MissionHUD/Checked"));
	}

	[Fact]
	public void ShopButtonShowsTheShop()
	{
		Do("ShopClickBtn");
		Assert.Equal(1, Printed("NerdFlurry.LogEvent Shop Button Clicked"));
		Assert.False(Shown("Main_menuHUD"));
		Assert.True(Shown("ShopHUD"));
	}

	[Fact]
	public void FacebookRewardIsPaidOnce()
	{
		Do("FbButtonClick");
		// Launch already added the 500 daily coins, so the reward itself is 2000; the second click
		// adds nothing.
		Assert.Equal(2500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, Printed("OpenURL https://www.facebook.com/"));
		Assert.Equal("fb-desaturat", Sprite("FbButton/Background"));
		Do("FbButtonClick");
		Assert.Equal(2500, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(1, Printed("OpenURL https://www.facebook.com/"));
		Do("quit");
		EngineHost.Launch("templeRun");
		Assert.Equal("fb-desaturat", Sprite("FbButton/Background"));
	}

	[Fact]
	public void RateAndMoreAppsOpenTheirPages()
	{
		Do("MainMenuRateThisAppClick", "MoreApp");
		// A prefix match, so any app id after it passes.
		Assert.Equal(1, Printed("OpenURL market://details?id="));
		Assert.Equal(1, Printed("NerdFlurry.LogEvent Moreapp Clicked"));
		Assert.Equal(1, Printed("OpenURL http://moreapps.example/"));
	}

	[Fact]
	public void ShareGridsSlideUpAndDownAndShareButtonsHandOnTheText()
	{
		// 0.6 s is 38 frames, 38.4 rounded.
		Do("settinsclick", "wait 0.6");
		Assert.Equal(21.81496f, Find("Main_menuHUD/grid").transform.localPosition.y, 3);
		Assert.Equal(21.81496f, Find("Main_menuHUD/bgGrid").transform.localPosition.y, 3);
		Do("settinsclick", "wait 0.6");
		Assert.Equal(-137.095f, Find("Main_menuHUD/grid").transform.localPosition.y, 3);
		Do("shareButtonWhatsApp", "shareButtonCommon");
		Assert.Equal(1, Printed("AndroidJavaClass com.melrilin.sharingsdk.MainActivity.whatAppSharing Hey Friend"));
		Assert.Equal(1, Printed("AndroidJavaClass com.melrilin.sharingsdk.MainActivity.commomnSharing Hey Friend"));
	}

	[Fact]
	public void BackKeyIsIgnoredForASecondThenQuits()
	{
		// This press lands on frame 1, 1/64 s after launch; by the second press 66 frames, about
		// 1.03 s, have run.
		Do("key escape");
		Assert.False(EngineHost.HasQuit);
		Do("wait 1", "key escape");
		Assert.True(EngineHost.HasQuit);
		Assert.Equal(1, Printed("NerdFlurry.EndSession"));
		Assert.Equal(1, PlayerPrefs.GetInt("rateapp"));
	}

	[Fact]
	public void RateDialogShowsOnEverySecondQuitAndNeverAfterShowRateLink()
	{
		PlayerPrefs.SetInt("rateapp", 1);
		EngineHost.Launch("templeRun");
		Do("wait 1", "key escape");
		Assert.True(EngineHost.HasQuit);
		EngineHost.Launch("templeRun");
		Do("wait 1", "key escape");
		Assert.False(EngineHost.HasQuit);
		Assert.True(Shown("RateDialogBox"));
		Do("RateLaterButton");
		Assert.True(EngineHost.HasQuit);
		PlayerPrefs.SetInt("rateapp", 4);
		EngineHost.Launch("templeRun");
		// ShowRateLink must open the store page and hide the dialog; the next escape then quits.
		Do("wait 1", "key escape", "ShowRateLink");
		Assert.Equal(1, Printed("OpenURL market://details?id="));
		Assert.False(Shown("RateDialogBox"));
		Do("key escape");
		Assert.True(EngineHost.HasQuit);
		PlayerPrefs.SetInt("rateapp", 6);
		EngineHost.Launch("templeRun");
		Do("wait 1", "key escape");
		Assert.True(EngineHost.HasQuit);
		Assert.False(Shown("RateDialogBox"));
	}

	[Fact]
	public void QuitClearsGameStateAndBannerFlag()
	{
		Do("PlayClickBtn", "RestartClickBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("Banner"));
		Do("quit");
		Assert.Equal("", PlayerPrefs.GetString("GameState"));
		Assert.Equal(0, PlayerPrefs.GetInt("Banner"));
		EngineHost.Launch("templeRun");
		Assert.True(Shown("Main_menuHUD"));
		Do("PlayClickBtn");
		// Output is not reset by Launch, so 2 means the relaunch created a banner again after quit
		// cleared the flag.
		Assert.Equal(2, Printed("AdMobAndroid.createBanner"));
	}
}
