/// <summary>
/// Game state values, with playing as the only one defined.
/// </summary>
public enum GameStatus
{
	GAME_PLAYING
}
