/// <summary>
/// The phases of a mini-game round, kept by each mini-game's GameController.
/// </summary>
public enum GameState {
	READY,
	PLAYING,
	PAUSE,
	RESUME,
	GAMEOVER
}
