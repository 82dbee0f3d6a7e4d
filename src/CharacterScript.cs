/*
 * Shows one of three characters, with its name object, on a selection screen and saves the choice
 * in the score manager. When enabled, it reads the stored character number (0, 1 or 2), activates
 * only that character's model and name, and marks that character's button sprite as selected. The
 * Select…Character methods only change which pair is visible while browsing. Nothing is saved
 * until SelectButton checks which model is active and writes the matching number back.
 */
using UnityEngine;

public class CharacterScript : MonoBehaviour {

	public ScoreManager scoreManagerScript;
	public GameObject mainCharacter;
	public GameObject chinessCharacter;
	public GameObject girlCharacter;
	
	public GameObject mainCharacterName;
	public GameObject chinessCharacterName;
	public GameObject girlCharacterName;
	
	/// <summary>
	/// Button sprites whose spriteName switches between selected_bnt and unselected_bnt to mark the
	/// saved character.
	/// </summary>
	public UISprite mainUnselected;
	public UISprite chinessUnselected;
	public UISprite girlUnselected;
	
	// Use this for initialization
	void Awake () {
		
	
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable()
	{
		
		// A stored number other than 0, 1 or 2 matches no branch, so every object keeps whatever
		// active state it already had.
		if(scoreManagerScript.GetCharacterNumber()==0)
		{
			mainCharacter.SetActiveRecursively(true);
			mainCharacterName.SetActiveRecursively(true);
			chinessCharacter.SetActiveRecursively(false);
			chinessCharacterName.SetActiveRecursively(false);
			girlCharacter.SetActiveRecursively(false);
			girlCharacterName.SetActiveRecursively(false);
			mainUnselected.spriteName="selected_bnt";
		}
		else if(scoreManagerScript.GetCharacterNumber()==1)
		{
			mainCharacter.SetActiveRecursively(false);
			mainCharacterName.SetActiveRecursively(false);
			chinessCharacter.SetActiveRecursively(true);
			chinessCharacterName.SetActiveRecursively(true);
			girlCharacter.SetActiveRecursively(false);
			girlCharacterName.SetActiveRecursively(false);
			chinessUnselected.spriteName="selected_bnt";
		}
		else if(scoreManagerScript.GetCharacterNumber()==2)
		{
			mainCharacter.SetActiveRecursively(false);
			mainCharacterName.SetActiveRecursively(false);
			chinessCharacter.SetActiveRecursively(false);
			chinessCharacterName.SetActiveRecursively(false);
			girlCharacter.SetActiveRecursively(true);
			girlCharacterName.SetActiveRecursively(true);
			girlUnselected.spriteName="selected_bnt";
		}
	}
	
	 /// <summary>
	 /// Browsing only: this shows the main pair and hides the other two, while the saved choice and
	 /// button sprites stay as they were until SelectButton.
	 /// </summary>
	 public void SelectMainCharacter()
	{
		chinessCharacter.SetActiveRecursively(false);
		chinessCharacterName.SetActiveRecursively(false);
		girlCharacter.SetActiveRecursively(false);
		girlCharacterName.SetActiveRecursively(false);
		mainCharacter.SetActiveRecursively(true);
		mainCharacterName.SetActiveRecursively(true);
	}
	
	public void SelectChinessCharacter()
	{
		chinessCharacter.SetActiveRecursively(true);
		chinessCharacterName.SetActiveRecursively(true);
		girlCharacter.SetActiveRecursively(false);
		girlCharacterName.SetActiveRecursively(false);
		mainCharacter.SetActiveRecursively(false);
		mainCharacterName.SetActiveRecursively(false);
	}
	public void SelectGirlCharacter()
	{
		chinessCharacter.SetActiveRecursively(false);
		chinessCharacterName.SetActiveRecursively(false);
		girlCharacter.SetActiveRecursively(true);
		girlCharacterName.SetActiveRecursively(true);
		mainCharacter.SetActiveRecursively(false);
		mainCharacterName.SetActiveRecursively(false);
	}
	
	public void SelectButton()
	{
		// The checks run main, then girl, then chiness, so an earlier active model wins. The saved
		// number is the index OnEnable reads back; for example, an active girl model saves 2.
		if(mainCharacter.active == true)
		{
			scoreManagerScript.SetCharacter(0);
			mainUnselected.spriteName="selected_bnt";
			girlUnselected.spriteName="unselected_bnt";
			chinessUnselected.spriteName="unselected_bnt";
		}
		else if(girlCharacter.active == true)
		{
			scoreManagerScript.SetCharacter(2);
			mainUnselected.spriteName="unselected_bnt";
			girlUnselected.spriteName="selected_bnt";
			chinessUnselected.spriteName="unselected_bnt";
		}
		else if(chinessCharacter.active == true)
		{
			scoreManagerScript.SetCharacter(1);
			mainUnselected.spriteName="unselected_bnt";
			girlUnselected.spriteName="unselected_bnt";
			chinessUnselected.spriteName="selected_bnt";
		}
	}
}
