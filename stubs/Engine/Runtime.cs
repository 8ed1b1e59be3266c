// Stand-in for the engine's runtime services (UnityEngine 4.6 API): time, application, screen, settings,
// resources, log and WWW (a real HTTP GET, which follows the http_proxy setting).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		static float _timeScale = 1;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }
		public static float timeScale { get { return _timeScale; } set { _timeScale = value; } }

		internal static void _Advance(float realDelta)
		{
			frameCount++;
			unscaledDeltaTime = realDelta;
			// Unlike Unity, which caps deltaTime at Time.maximumDeltaTime, this stub passes any
			// real delta through, scaled only by timeScale.
			deltaTime = realDelta * _timeScale;
			time += deltaTime;
		}

		internal static void _FixedStep() { fixedTime += fixedDeltaTime; }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static bool runInBackground { get; set; }

		/// <summary>Ends the frame loop of the host.</summary>
		public static void Quit() { EngineStandIn.Host.quitRequested = true; }

		/// <summary>
		/// This stub prints the URL to the console, where Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed in this stub, where Unity reports the current window or display
		/// resolution.
		/// </summary>
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 600;
		public static bool showCursor { get; set; } = true;
	}

	/// <summary>No renderer here: a quality level changes nothing.</summary>
	public static class QualitySettings
	{
		public static void SetQualityLevel(int index) { }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { _values[key] = value; }
		public static void SetString(string key, string value) { _values[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { object v; return _values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return _values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
	}

	public static class Resources
	{
		/// <summary>The prefabs that the host registered, by path, ignoring case.</summary>
		public static Object Load(string path) { return EngineStandIn.Host.LoadPrefab(path); }
	}

	public static class Debug
	{
		/// <summary>
		/// This stub writes to standard error, where Unity writes to its Console window and log
		/// file.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

		static readonly string[] _names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Ball" };

		public static int NameToLayer(string name) { return Array.IndexOf(_names, name); }

		public static int GetMask(params string[] names)
		{
			int mask = 0;
			foreach (string n in names)
				if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
			return mask;
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient _client = new HttpClient();
		readonly CancellationTokenSource _cancel = new CancellationTokenSource();
		readonly Task<string> _task;
		string _error;

		public WWW(string url)
		{
			_task = _get(url);
		}

		async Task<string> _get(string url)
		{
			try
			{
				using (HttpResponseMessage r = await _client.GetAsync(url, _cancel.Token))
				{
					if (!r.IsSuccessStatusCode)
					{
						_error = (int)r.StatusCode + " " + r.ReasonPhrase;
						return "";
					}
					return await r.Content.ReadAsStringAsync();
				}
			}
			catch (Exception e)
			{
				_error = e.Message;
				return "";
			}
		}

		public bool isDone { get { return _task.IsCompleted; } }
		public string text { get { return isDone ? _task.Result : ""; } }
		public string error { get { return isDone ? _error : null; } }

		public void Dispose() { _cancel.Cancel(); }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
