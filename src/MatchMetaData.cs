/// <summary>
/// Through ToString, these names serve as the PlayerPrefs keys for match properties and commands.
/// </summary>
public enum MatchMetaData
{
	MATCH_PROPERTIES,
	MATCH_COMMAND
}
