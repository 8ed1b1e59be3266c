/// <summary>
/// Game time that can be stopped: the seconds of SystemTime.timeSinceLaunch that passed while
/// Flowing was true. Pause stops it, Resume lets it run on.
/// </summary>
public static class TimeEx
{
	private static bool _flowing = true;
	// Seconds counted up to the last stop.
	private static double _stored = 0.0;
	// SystemTime.timeSinceLaunch when the time last started flowing.
	private static double _flowStart = SystemTime.timeSinceLaunch;

	public static bool Flowing
	{
		get { return _flowing; }
		set
		{
			if (value == _flowing)
				return;

			if (value)
				_flowStart = SystemTime.timeSinceLaunch;
			else
				_stored += SystemTime.timeSinceLaunch - _flowStart;

			_flowing = value;
		}
	}

	public static float Time
	{
		get
		{
			double t = _stored;
			if (_flowing)
				t += SystemTime.timeSinceLaunch - _flowStart;
			return (float)t;
		}
	}
}
