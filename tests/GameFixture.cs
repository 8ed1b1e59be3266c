using System;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using BasketServer;
using EngineStandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The scene loads once a process, as in the engine; the server stand-in runs in-process on free loopback
/// ports, and the same http_proxy setting as the start points the game at it.</summary>
public class GameFixture : IDisposable
{
	public static GameServer server;
	public static int httpPort, relayPort;

	public GameFixture()
	{
		httpPort = _freePort();
		relayPort = _freePort();
		server = new GameServer(httpPort, relayPort);
		server.Start();
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + httpPort);
		Host.echo = false;
		Scene.Load(relayPort);
		Play.Frames(2);
	}

	static int _freePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose() { server.Stop(); }
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<GameFixture> { }

/// <summary>Each test starts from the Landing screen with no game on, and fails on any exception the scripts threw.</summary>
[Collection("game")]
public abstract class GameTest : IDisposable
{
	protected GameTest(GameFixture fixture) { Play.Reset(); }

	public void Dispose()
	{
		Exception[] errors = Host.errors.ToArray();
		Host.errors.Clear();
		Assert.Empty(errors);
	}
}

/// <summary>What a player and the engine do: frames of the loop, taps on the screens' handlers, typing.</summary>
public static class Play
{
	static int _accounts;
	static readonly HttpClient _http = new HttpClient();

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Host.Frame();
			Thread.Sleep(5);
		}
	}

	/// <summary>Runs frames until the condition holds, failing after the bound.</summary>
	public static void Until(Func<bool> condition, double seconds = 10)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		while (!condition())
		{
			Assert.True(DateTime.Now < end, "condition not met within " + seconds + " s");
			Frames(1);
		}
	}

	public static T Get<T>(string path) where T : class
	{
		GameObject go = GameObject.Find(path);
		Assert.True(go != null, path + " not found");
		return go.GetComponent<T>();
	}

	public static void Type(string path, string text) { Get<InputField>(path).text = text; }

	public static string Text(string path) { return Get<Text>(path).text; }

	public static string Screen { get { CanvasGroup cg = UIGeneral.GetInstance().GetCurrentCG(); return cg == null ? "" : cg.name; } }

	public static bool Shown(string screen) { CanvasGroup cg = Get<CanvasGroup>("UI/" + screen); return cg.interactable && cg.blocksRaycasts; }

	public static string Message { get { return Text("UI/Information/Message"); } }

	/// <summary>Until the screen that sent a request has its answer and is unlocked (the Wait dialog is gone).</summary>
	public static void Answered()
	{
		Until(() => !Shown("Wait"), 15);
	}

	/// <summary>Back to Landing with no game, popup or request pending.</summary>
	public static void Reset()
	{
		GameLogic gl = GameLogic.GetInstance();
		Answered();
		foreach (MonoBehaviour b in new MonoBehaviour[] { gl, Get<UIPause>("UI/Pause"), Get<UIEndGame>("UI/EndGame") })
			b.StopAllCoroutines();
		gl.Resume();
		gl.ClearStage();
		UIGeneral ui = UIGeneral.GetInstance();
		ui.HidePopup();
		ui.HideWaiting();
		ui.HidePopupExplicitly(UIScreenEnum.Information);
		ui.HidePopupExplicitly(UIScreenEnum.Confirmation);
		ui.HidePopupExplicitly(UIScreenEnum.Intro);
		ui.ShowScreen(UIScreenEnum.Landing);
		Host.quitRequested = false;
		Frames(2);
	}

	/// <summary>The test's own request to the server stand-in, as another player's game would send it.</summary>
	public static string Server(string query)
	{
		return _http.GetStringAsync("http://127.0.0.1:" + GameFixture.httpPort + "/" + query).Result;
	}

	/// <summary>On the Activation screen: a code that the test's own call added, typed and submitted.</summary>
	public static void SubmitCode(string code, int lives)
	{
		GameFixture.server.AddCode(code, lives);
		Type("UI/Activation/Code", code);
		Get<UIActivation>("UI/Activation").Submit();
		Answered();
	}

	/// <summary>A new account made with the test's own call to the server stand-in; a test user may play with no lives.</summary>
	public static string NewAccount(bool testUser = false, string password = "lozinka1")
	{
		string email = "igrac" + (++_accounts) + "@test.rs";
		Assert.Contains("\"status\":true", Server("user.registration.php?fname=Igrac&lname=Broj" + _accounts
			+ "&email=" + email + "&password=" + password + "&city=Novi+Sad&phone=0641234567"));
		if (testUser) GameFixture.server.MarkTestUser(email);
		return email;
	}

	/// <summary>Logs in through the LogIn screen and waits for the menu.</summary>
	public static void LogIn(string email, string password = "lozinka1")
	{
		Get<UILanding>("UI/Landing").LogIn();
		Type("UI/LogIn/Email", email);
		Type("UI/LogIn/Password", password);
		Get<UILogIn>("UI/LogIn").Submit();
		Until(() => Screen == "Menu");
	}

	/// <summary>From the menu: StartGame, then frames until the intro is over and the level timer runs.</summary>
	public static void StartGame()
	{
		Get<UIMenu>("UI/Menu").StartGame();
		Until(() => GameLogic.GetInstance().activeGame && Get<LevelTimer>("Game").enabled);
	}
}
