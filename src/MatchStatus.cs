/// <summary>
/// Match state values held by MatchController; only playing is defined.
/// </summary>
public enum MatchStatus
{
	MATCH_PLAYING
}
