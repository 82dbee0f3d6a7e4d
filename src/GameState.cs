/// <summary>
/// The three phases of play that MainScript holds and tests read.
/// </summary>
public enum GameState {
	GameMenu,
	GameRunning,
	GamePaused
}
