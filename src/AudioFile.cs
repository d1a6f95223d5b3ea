/// <summary>
/// Names the sounds that can be played; crowd cheering is the only one.
/// </summary>
public enum AudioFile
{
	AUDIO_PEOPLE_CHEERS
}
