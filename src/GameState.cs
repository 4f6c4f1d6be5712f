/// <summary>
/// Game states; Preparing is the only value, stored by GameContext.SetGameState.
/// </summary>
public enum GameState {
	Preparing
}
