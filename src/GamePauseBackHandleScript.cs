/*
 * Sets the pause menu's sound button sprite from the saved sound pref on start, showing mute only
 * for an exact off. Later toggles come from ClickManagerScript.
 */
using UnityEngine;

public class GamePauseBackHandleScript : MonoBehaviour {
	
	public GamePlayBackHandleScript gamePlay;
	 public GameObject SoundBtn;
	private UISlicedSprite bg;
	
	// Use this for initialization
	void Start () {
		
		bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		
		if ( PlayerPrefs.GetString("sound").Equals("off"))
		{
			bg.spriteName = "mute_button";
			
		}
		else
		{
			bg.spriteName = "sound_button";
		}
	}
	
	void OnEnable () {
		
		
	}

	void OnDisable () {
		
			
	}
	
	// Update is called once per frame
	void Update () {
	}
}
