/*
 * Tests menu features that go over the network: code activation against the test server, the
 * top-scores list built from other accounts' uploads, and multiplayer over a local TCP relay where
 * the test plays the partner. Each test instance sends stderr to a StringWriter and restores it on
 * Dispose, so the captured text is searched for requests and relay events. Partner reads relay
 * lines asynchronously while Play.Until runs frames, so the game and the test's socket move
 * forward together.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Code activation, top scores and multiplayer: the menu's services that talk to the server and the relay.</summary>
public class MenuServicesTests : GameTest, IDisposable
{
	/// <summary>
	/// Shared across the class, so each Partner gets its own email.
	/// </summary>
	static int _partners;
	/// <summary>
	/// The error writer in place before the constructor swaps it, restored on Dispose.
	/// </summary>
	readonly TextWriter _stderr = Console.Error;
	readonly StringWriter _log = new StringWriter();

	/// <summary>The game's log (Debug.Log) is read where it is the only trace of what the game sent or heard.</summary>
	public MenuServicesTests(GameFixture fixture) : base(fixture) { Console.SetError(_log); }

	/// <summary>
	/// Puts stderr back first, then calls the Dispose() this class inherits.
	/// </summary>
	void IDisposable.Dispose()
	{
		Console.SetError(_stderr);
		Dispose();
	}

	static GameLogic Gl { get { return GameLogic.GetInstance(); } }

	static UIMenu Menu { get { return Play.Get<UIMenu>("UI/Menu"); } }

	/// <summary>
	/// Reads interactable through Selectable, so the same helper works for buttons and inputs.
	/// </summary>
	static bool Interactable(string path) { return Play.Get<Selectable>(path).interactable; }

	[Fact]
	public void ActivatingAGoodCodeGivesItsLivesAndEnablesStart()
	{
		Play.LogIn(Play.NewAccount());
		// A new account without lives cannot start a game.
		Assert.False(Interactable("UI/Menu/StartGame"));

		Menu.ActivateCode();
		Play.Frames(1);
		Assert.Equal("Activation", Play.Screen);

		// Grants 3 lives; the header, the message and the still-open Activation screen are
		// checked.
		Play.SubmitCode("KOD-DOBAR-1", 3);
		Assert.Equal(3, Gl.playerLives);
		Assert.Equal("3", Play.Text("UI/Header/Lives"));
		Assert.Equal("Kod je prihvaćen. Broj života: 3", Play.Message);
		Assert.True(Play.Shown("Activation"));

		Play.Get<UIActivation>("UI/Activation").Back();
		Play.Frames(1);
		Assert.Equal("Menu", Play.Screen);
		// Start becomes interactable once the account has lives.
		Assert.True(Interactable("UI/Menu/StartGame"));
	}

	[Fact]
	public void AnEmptyOrUnknownCodeIsRefusedWithItsMessage()
	{
		Play.LogIn(Play.NewAccount());
		Menu.ActivateCode();
		UIActivation activation = Play.Get<UIActivation>("UI/Activation");

		// Input that is only whitespace counts as empty: it is refused with a message and no Wait
		// screen.
		Play.Type("UI/Activation/Code", "   ");
		activation.Submit();
		Assert.False(Play.Shown("Wait"));
		Assert.True(Play.Shown("Information"));
		Assert.Equal("Morate uneti kod!", Play.Message);

		Play.Get<UIInfo>("UI/Information").Ok();
		Play.Type("UI/Activation/Code", "NEPOZNAT-KOD");
		activation.Submit();
		// A non-empty code hides Activation while the server is asked; after the reply, the
		// refusal message shows, the lives stay 0 and Activation returns.
		Assert.False(Play.Shown("Activation"));
		Play.Answered();
		Assert.Equal("Neispravan kod.", Play.Message);
		Assert.Equal(0, Gl.playerLives);
		Assert.Equal("0", Play.Text("UI/Header/Lives"));
		Assert.True(Play.Shown("Activation"));
	}

	/// <summary>Another player's game: a new account logs in and uploads its score (e = score ^ q).</summary>
	static string _otherPlayerScored(int score)
	{
		string email = Play.NewAccount();
		// Logs in directly on the server, without the game's UI.
		string login = Play.Server("user.login.php?email=" + email + "&password=lozinka1");
		string session = SimpleJSON.JSONNode.Parse(login)["sessionID"].Value;
		const int q = 12345;
		// Uploads with q fixed at 12345 and e_id = score XOR q; for a score of 7 that is 7 ^ 12345
		// = 12350.
		Assert.Contains("\"status\":true", Play.Server("write.score.php?sessionID=" + session + "&score=" + score + "&e_id=" + (score ^ q) + "&q=" + q));
		// The display name is "Igrac Broj" followed by the email's characters from index 5 up to
		// the '@'.
		return "Igrac Broj" + email.Substring(5, email.IndexOf('@') - 5);
	}

	[Fact]
	public void TopScoresRankTiesTogetherPlaceThePlayerAndSendAnExpiredSessionToLanding()
	{
		// Two equal scores and one just below check how ties are ranked.
		string first = _otherPlayerScored(2000000000), second = _otherPlayerScored(2000000000), third = _otherPlayerScored(1999999999);

		// The player loses a level with lives from a code; the end screen's Menu leads back to the menu.
		string email = Play.NewAccount();
		Play.LogIn(email);
		Menu.ActivateCode();
		Play.SubmitCode("KOD-TOP-1", 2);
		Play.Get<UIActivation>("UI/Activation").Back();
		Play.StartGame();
		Gl.AddToScore(7);
		// Ends the level with 7 points and goes back to the menu.
		_endLevelTo("Menu");

		Menu.TopScores();
		// The request the game sent is read from the captured log.
		Assert.Contains("read.score.php?sessionID=" + Gl.sessionID + "&type=HIGHSCORES", _log.ToString());
		Play.Answered();
		Assert.Equal("TopScores", Play.Screen);
		// Tied scores share rank 1, and the next lower score is ranked 2, not 3.
		string[] names = { first, second, third }, ranks = { "1", "1", "2" };
		for (int i = 0; i < 3; i++)
		{
			string entry = "UI/TopScores/List/Entry" + (i + 1) + "/";
			Assert.Equal(ranks[i], Play.Text(entry + "Numeral"));
			Assert.Equal(names[i], Play.Text(entry + "Name"));
		}
		Assert.Equal("2000000000", Play.Text("UI/TopScores/List/Entry2/Score"));
		Assert.Equal("1999999999", Play.Text("UI/TopScores/List/Entry3/Score"));

		// The player's row: beside its own entry when the list holds it, else below the list.
		string playerName = "Igrac Broj" + email.Substring(5, email.IndexOf('@') - 5);
		Assert.Equal(playerName, Play.Text("UI/TopScores/User/Name"));
		Assert.Equal("7", Play.Text("UI/TopScores/User/Score"));
		// The player's row among the first ten entries, or 0 when absent (FirstOrDefault on ints).
		int row = Enumerable.Range(1, 10).FirstOrDefault(k => Play.Text("UI/TopScores/List/Entry" + k + "/Name") == playerName);
		float y = Play.Get<RectTransform>("UI/TopScores/User").anchoredPosition.y;
		if (row > 0)
		{
			// Rows are 33 units apart, so row 1 gives 6.5 - 33 = -26.5 and row 10 gives -323.5;
			// when the player is not in the list, the row sits at -356.5.
			Assert.Equal(6.5f - 33f * row, y);
			Assert.Equal(Play.Text("UI/TopScores/List/Entry" + row + "/Numeral"), Play.Text("UI/TopScores/User/Numeral"));
		}
		else
			Assert.Equal(-356.5f, y);

		// A session the server ended: back to Landing with the notice.
		Play.Get<UITopScores>("UI/TopScores").Back();
		// Ends the session on the server without the game knowing, so its next request meets an
		// expired session.
		Play.Server("logout.php?sessionID=" + Gl.sessionID);
		Menu.TopScores();
		Play.Answered();
		Assert.Equal("Landing", Play.Screen);
		Assert.True(Play.Shown("Information"));
		Assert.StartsWith("Vaša sesija je istekla", Play.Message);
	}

	/// <summary>The other player's client on the relay, played by the test.</summary>
	sealed class Partner : IDisposable
	{
		readonly TcpClient _tcp = new TcpClient();
		readonly StreamReader _in;
		readonly StreamWriter _out;
		/// <summary>
		/// Holds the pending read between loop turns; it is set to null once its line is taken, so
		/// the next turn starts a new read.
		/// </summary>
		Task<string> _line;
		public readonly string email = "drug" + (++_partners) + "@test.rs";

		public Partner()
		{
			_tcp.Connect("127.0.0.1", GameFixture.relayPort);
			_in = new StreamReader(_tcp.GetStream(), Encoding.UTF8);
			// UTF8Encoding(false) writes no byte-order mark, so the first line the relay gets
			// begins with its command.
			_out = new StreamWriter(_tcp.GetStream(), new UTF8Encoding(false));
		}

		public void Send(string line)
		{
			// Each line ends with a bare \n, not the platform's newline.
			_out.Write(line + "\n");
			_out.Flush();
		}

		/// <summary>Runs frames until a line that is `start` or begins with `start `, skipping others.</summary>
		public string Expect(string start)
		{
			while (true)
			{
				if (_line == null) _line = _in.ReadLineAsync();
				// Frames keep running during the wait, so the game can produce the line being
				// awaited.
				Play.Until(() => _line.IsCompleted);
				string line = _line.Result;
				_line = null;
				// Null means the relay closed the connection.
				Assert.NotNull(line);
				if (line == start || line.StartsWith(start + " ")) return line;
			}
		}

		public void Dispose() { _tcp.Close(); }
	}

	static UIMultiplayer _connect(string nick)
	{
		// Opens the Multiplayer screen directly, without going through the menu.
		UIGeneral.GetInstance().ShowScreen(UIScreenEnum.Multiplayer);
		UIMultiplayer mp = Play.Get<UIMultiplayer>("UI/Multiplayer");
		Play.Type("UI/Multiplayer/Nick", nick);
		mp.Connect();
		// Connect takes effect at once: the socket is connected, Connect is disabled and Invite is
		// enabled.
		Assert.True(Gl.socketManager.connected);
		Assert.False(Interactable("UI/Multiplayer/Connect"));
		Assert.True(Interactable("UI/Multiplayer/Invite"));
		return mp;
	}

	/// <summary>The level runs out, its end screen is answered, and the end screen's Menu shows this screen.</summary>
	static void _endLevelTo(string screen)
	{
		// Zero seconds left; the helper then waits for EndGame, processes its server reply and
		// chooses Menu.
		Play.Get<LevelTimer>("Game").ResetTimer(0);
		Play.Until(() => Play.Screen == "EndGame");
		Play.Answered();
		Play.Get<UIEndGame>("UI/EndGame").Menu();
		Play.Frames(1);
		Assert.Equal(screen, Play.Screen);
	}

	[Fact]
	public void AMatchOverTheRelayAsHostThenAsGuest()
	{
		string email = Play.NewAccount(testUser: true);
		Play.LogIn(email);
		UIMultiplayer mp = _connect("Domaćin");
		using (Partner partner = new Partner())
		{
			// The partner announces its email and nick; the game's log line shows they were
			// received.
			partner.Send("HELLO " + partner.email + " Gost Drugi");
			Play.Until(() => _log.ToString().Contains("friend's id: " + partner.email + "; nick: Gost Drugi; status: True"));

			// The game invites; the partner accepts and the game hosts.
			Play.Type("UI/Multiplayer/Email", partner.email);
			mp.Invite();
			Assert.False(Play.Shown("Multiplayer"));
			// The invite carries the game's email and nick, and after ACCEPT the game starts the
			// match as host.
			Assert.Equal("INVITE " + email + " Domaćin", partner.Expect("INVITE"));
			partner.Send("ACCEPT " + email);
			Play.Until(() => Gl.activeGame && Play.Get<LevelTimer>("Game").enabled);
			Assert.True(Gl.multiplayer);
			Assert.True(Gl.multiHost);
			Assert.Equal("Gost Drugi", Gl.socketManager.partnerNick);

			Gl.AddToScore(2);
			// The game sends its score to the partner as a SCORE line, and the partner's SCORE
			// line updates the guest label.
			partner.Expect("SCORE 2");
			partner.Send("SCORE 5");
			Play.Until(() => Play.Text("UI/MultiScore/label_guest") == "Gost Drugi: 5");
			Assert.Equal("Domaćin: 2", Play.Text("UI/MultiScore/label_host"));

			_endLevelTo("Multiplayer");
			// The host's finished match is in the server's match list, with the host's email
			// first.
			Assert.Contains(GameFixture.server.Matches, m => m[0] == email && m[1] == partner.email);
			// Leaving the match sends LEAVE to the partner.
			partner.Expect("LEAVE");

			// The partner invites; the game accepts and plays as guest, and a guest registers no match.
			int matches = GameFixture.server.Matches.Count;
			partner.Send("INVITE " + email);
			Assert.Equal("ACCEPT " + email + " Domaćin", partner.Expect("ACCEPT"));
			Play.Until(() => Gl.activeGame && Play.Get<LevelTimer>("Game").enabled);
			Assert.True(Gl.multiplayer);
			Assert.False(Gl.multiHost);
			_endLevelTo("Multiplayer");
			partner.Expect("LEAVE");
			Assert.Equal(matches, GameFixture.server.Matches.Count);
		}
		mp.Back();
		// Back closes the relay connection.
		Assert.False(Gl.socketManager.connected);
	}

	[Fact]
	public void AnInviteWithNoAnswerUnlocksAfterEightSeconds()
	{
		Play.LogIn(Play.NewAccount(testUser: true));
		UIMultiplayer mp = _connect("Sam");

		// A blank email is refused with a message, and the screen stays open.
		Play.Type("UI/Multiplayer/Email", "  ");
		mp.Invite();
		Assert.StartsWith("Unesite e-mail", Play.Message);
		Assert.True(Play.Shown("Multiplayer"));

		Play.Type("UI/Multiplayer/Email", "niko@test.rs");
		mp.Invite();
		Stopwatch waited = Stopwatch.StartNew();
		Play.Frames(1);
		Assert.False(Play.Shown("Multiplayer"));
		// A countdown starting at 8 shows while the game waits.
		Assert.Equal("8", Play.Text("UI/Multiplayer/Counter"));
		Play.Until(() => Play.Shown("Multiplayer"), 12);
		// 7.5 to 10 seconds of real time leaves room for frame timing around the eight-second
		// wait.
		Assert.InRange(waited.Elapsed.TotalSeconds, 7.5, 10);
		Assert.True(Play.Shown("Information"));
		Assert.StartsWith("Nema odgovora.", Play.Message);
		Assert.Equal("Multiplayer", Play.Screen);
		mp.Back();
		Assert.False(Gl.socketManager.connected);
	}
}
