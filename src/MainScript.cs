/*
 * Holds the current GameState; the scene puts it on the ClickManager object.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {
	
	public GameState gameState;
}
