// The engine's part for the "templeRun" level: lays out the objects that the scripts' public fields
// name and wires them as the Unity inspector would. What code shows later starts hidden, children too.
using UnityEngine;

public static class TempleRun
{
	public static void Register()
	{
		// Build runs whenever the level is loaded, by Launch or by Application.LoadLevel, and
		// always after the object list was emptied, so each load gets fresh objects and scripts.
		EngineHost.RegisterLevel("templeRun", Build);
	}

	/// <summary>
	/// Each new GameObject joins EngineHost.Objects, so creation order here is the order in which
	/// messages find receivers and scripts run.
	/// </summary>
	static GameObject Add(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		// The engine checks only an object's own flag, not its parents', so a child of a hidden
		// object must be made hidden itself.
		go.active = active;
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}

	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
	{
		return Add(name, parent, active).AddComponent<T>();
	}

	static UISprite Sprite(string name, GameObject parent, string sprite, bool active = true)
	{
		UISprite component = Add<UISprite>(name, parent, active);
		component.spriteName = sprite;
		return component;
	}

	/// <summary>
	/// Name labels always start hidden.
	/// </summary>
	static GameObject Label(string name, GameObject parent, string text)
	{
		UILabel label = Add<UILabel>(name, parent, false);
		label.text = text;
		return label.gameObject;
	}

	static GameObject Button(string name, GameObject parent, string sprite, bool active = true)
	{
		GameObject button = Add(name, parent, active);
		// The sprite sits on a child named Background with the button's own active flag, the path
		// tests read, e.g. SoundBtn/Background.
		Add<UISlicedSprite>("Background", button, active).spriteName = sprite;
		return button;
	}

	static GameObject Panel(string name, GameObject parent, Vector3 position, bool active = true)
	{
		GameObject panel = Add(name, parent, active);
		// Sets the start position that later slides move from, e.g. y -137.095 for both share
		// grids.
		panel.transform.localPosition = position;
		return panel;
	}

	static void Build()
	{
		// The manager is created first, so for a method name that several objects' scripts share,
		// Receiver picks this object, and SendMessage then calls every script on it.
		GameObject manager = Add("ClickManager");
		ClickManagerScript click = manager.AddComponent<ClickManagerScript>();
		// One ScoreManager on the manager is shared by the click manager, the character screen and
		// the mission screen.
		ScoreManager score = click.scoreScript = manager.AddComponent<ScoreManager>();
		click._gameStateValue = manager.AddComponent<MainScript>();

		GameObject menu = click.Main_menuHUD = Add("Main_menuHUD");
		MainMenuBackHandleScript menuScript = menu.AddComponent<MainMenuBackHandleScript>();
		menuScript.clickManager = click;
		click.SoundBtn = Button("SoundBtn", menu, "sound_button");
		click.FbButton = Button("FbButton", menu, "fb");
		click.bgGrid = Panel("bgGrid", menu, new Vector3(0, -137.095f, 0));
		click.grid = Panel("grid", menu, new Vector3(0, -137.095f, 0));

		// Only ClickManager, the main menu with its buttons and grids, Splash and the two audio
		// objects start active; scripts on hidden HUDs get Awake, OnEnable and Start only once
		// their object is shown.
		GameObject play = click.Game_playHUD = Add("Game_playHUD", null, false);
		GamePlayBackHandleScript playScript = play.AddComponent<GamePlayBackHandleScript>();
		playScript.clickManager = click;
		// These fields take the GameObject, not the slider or sprite component.
		click._progressbar = Add<UISlider>("Progressbar", play, false).gameObject;
		click._multiplyerIcon = Sprite("MultiplyerIcon", play, "", false).gameObject;
		click._secondProgressbar = Add<UISlider>("SecondProgressbar", play, false).gameObject;
		click._secondMultiplyerIcon = Sprite("SecondMultiplyerIcon", play, "", false).gameObject;

		GameObject pause = click.Game_pauseHUD = Add("Game_pauseHUD", null, false);
		GamePauseBackHandleScript pauseScript = pause.AddComponent<GamePauseBackHandleScript>();
		pauseScript.gamePlay = playScript;
		click.MovingPanel_GamePauseHUD = Panel("MovingPanel", pause, new Vector3(-65.36075f, 0, 0), false);
		// The same pause sound button is given to both the click manager and the pause script.
		click.PauseSoundButton = pauseScript.SoundBtn = Button("PauseSoundButton", click.MovingPanel_GamePauseHUD, "sound_button", false);

		click.Game_overHUD = Add("Game_overHUD", null, false);
		// Its script gets no fields wired.
		click.Game_overHUD.AddComponent<GameOverBachHandleScript>();
		click.ShopHUD = Add("ShopHUD", null, false);

		GameObject me = click.MeCharacterHUD = Add("MeCharacterHUD", null, false);
		CharacterScript character = me.AddComponent<CharacterScript>();
		character.scoreManagerScript = score;
		character.mainCharacter = Add("MainCharacter", me, false);
		character.chinessCharacter = Add("ChinessCharacter", me, false);
		character.girlCharacter = Add("GirlCharacter", me, false);
		character.mainCharacterName = Label("MainCharacterName", me, "Panda");
		character.chinessCharacterName = Label("ChinessCharacterName", me, "Chiness");
		character.girlCharacterName = Label("GirlCharacterName", me, "Girl");
		character.mainUnselected = Sprite("MainButton", me, "unselected_bnt", false);
		character.chinessUnselected = Sprite("ChinessButton", me, "unselected_bnt", false);
		character.girlUnselected = Sprite("GirlButton", me, "unselected_bnt", false);

		GameObject mission = click.MissionHUD = Add("MissionHUD", null, false);
		MissionScript missionScript = mission.AddComponent<MissionScript>();
		missionScript.scoreManagerScript = score;
		missionScript.MissionNo = Add<UILabel>("MissionNo", mission, false);
		missionScript.MissionTxt = Add<UILabel>("MissionTxt", mission, false);
		missionScript.Checked = Sprite("Checked", mission, "box", false);

		// A hidden root object at y 511.8535; its Label child holds the bonus text tests read.
		click.DailyCoinsToken = Panel("DailyCoinsToken", null, new Vector3(0, 511.8535f, 0), false);
		Add<UILabel>("Label", click.DailyCoinsToken, false);
		// A root object rather than a child of the menu, so SetActiveRecursively on Main_menuHUD
		// leaves it alone.
		menuScript.RateDialogBox = Add("RateDialogBox", null, false);
		click.Splash = Add("Splash");
		// Music and Sounds are wired to no field here; tests find them by name.
		Add<AudioSource>("Music", null);
		Add<AudioSource>("Sounds", null);
	}
}
