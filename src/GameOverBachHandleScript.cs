using UnityEngine;

/// <summary>
/// Keeps no state and reacts to no event.
/// </summary>
public class GameOverBachHandleScript : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		
	}
	
	void OnEnable () {
		
		
	}
	
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
