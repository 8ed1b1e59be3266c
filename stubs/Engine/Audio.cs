// Stand-in for the game's audio toolkit: AudioController plays an audio item by id and hands back its AudioObject.
// There is no sound device here; the objects only keep their state.
public class AudioObject
{
	bool _paused, _stopped;

	public AudioObject(string audioID, float volume)
	{
		this.audioID = audioID;
		this.volume = volume;
	}

	public string audioID { get; private set; }
	public float volume { get; private set; }

	public bool IsPaused() { return _paused; }
	public bool IsPlaying() { return !_paused && !_stopped; }
	public void Pause() { _paused = true; }
	public void Play() { _paused = false; _stopped = false; }
	public void Stop() { _stopped = true; }
}

public static class AudioController
{
	/// <summary>The id of the last item played.</summary>
	public static string lastPlayed { get; private set; }

	public static AudioObject Play(string audioID) { return Play(audioID, 1f); }

	public static AudioObject Play(string audioID, float volume)
	{
		lastPlayed = audioID;
		return new AudioObject(audioID, volume);
	}
}
