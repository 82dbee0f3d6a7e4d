using UnityEngine;

public class GameOverBachHandleScript : MonoBehaviour {
	
	/// <summary>
	/// Keeps no state and reacts to no event.
	/// </summary>
	public GameOverBachHandleScript(){}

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
