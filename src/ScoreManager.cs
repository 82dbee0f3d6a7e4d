using UnityEngine;

/// <summary>
/// Keeps the player's coins, chosen character and current mission in PlayerPrefs.
/// </summary>
public class ScoreManager : MonoBehaviour {
	
	public int GetCharacterNumber()
	{
		return PlayerPrefs.GetInt("Character");
	}
	
	public void SetCharacter(int character)
	{
		PlayerPrefs.SetInt("Character",character);
	}
	
	public void SaveCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins")+coins);
	}
	
	public int GetMissionNumber()
	{
		return PlayerPrefs.GetInt("Mission");
	}
}
