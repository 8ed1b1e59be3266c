// Stand-in for the game's audio toolkit: AudioController plays an audio item by id and hands back its AudioObject.
// There is no sound device here; the objects only keep their state.
public class AudioObject
{
	bool _paused;

	public bool IsPaused() { return _paused; }
	public void Pause() { _paused = true; }
	public void Play() { _paused = false; }
	public void Stop() { _paused = false; }
}

public static class AudioController
{
	/// <summary>The id of the last item played.</summary>
	public static string lastPlayed { get; private set; }

	public static AudioObject Play(string audioID) { return Play(audioID, 1f); }

	public static AudioObject Play(string audioID, float volume)
	{
		lastPlayed = audioID;
		return new AudioObject();
	}
}
