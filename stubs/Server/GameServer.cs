// Stand-in for the game's web server (HTTP), used to run and test the game here.
// Keeps accounts, sessions, codes and scores in memory; the relay lives in Relay.cs.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace BasketServer {
	public class GameServer {
		const string SessionExpired = "Sesija je istekla. Ulogujte se ponovo.";

		class Account {
			public int UserId;
			public string FirstName;
			public string LastName;
			public string Email;
			public string Password;
			public string City;
			public string Phone;
			public int Lives;
			public int BestScore;
			public int PlayedGames;
			public bool HasScore;
		}

		static readonly JsonSerializerOptions _jsonOptions = new JsonSerializerOptions {
			Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
		};

		readonly int _httpPort;
		readonly int _relayPort;
		readonly object _lock = new object();
		readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, Account> _sessions = new Dictionary<string, Account>();
		readonly Dictionary<string, int> _codes = new Dictionary<string, int>();
		readonly HashSet<string> _testUsers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		readonly List<string[]> _matches = new List<string[]>();
		int _nextUserId = 1;
		HttpListener _http;
		Relay _relay;

		public GameServer(int httpPort, int relayPort) {
			_httpPort = httpPort;
			_relayPort = relayPort;
		}

		public int DelayMs { get; set; }

		/// <summary>While not 0, every request is answered with this HTTP status and no body (a failing server).</summary>
		public int ErrorStatus { get; set; }

		public IList<string[]> Matches {
			get {
				lock (_lock) {
					return new List<string[]>(_matches);
				}
			}
		}

		public void AddCode(string code, int lives) {
			lock (_lock) {
				_codes[code] = lives;
			}
		}

		public void MarkTestUser(string email) {
			lock (_lock) {
				_testUsers.Add(email);
			}
		}

		public void Start() {
			_http = new HttpListener();
			_http.Prefixes.Add("http://*:" + _httpPort + "/");
			_http.Start();
			_relay = new Relay(_relayPort);
			_relay.Start();
			HttpListener http = _http;
			Task.Run(() => _acceptLoop(http));
		}

		public void Stop() {
			if (_http != null) {
				_http.Close();
				_http = null;
			}
			if (_relay != null) {
				_relay.Stop();
				_relay = null;
			}
		}

		async Task _acceptLoop(HttpListener http) {
			while (true) {
				HttpListenerContext context;
				try {
					context = await http.GetContextAsync();
				} catch (Exception) {
					return;
				}
				_ = Task.Run(() => _serve(context));
			}
		}

		async Task _serve(HttpListenerContext context) {
			try {
				int delay = DelayMs;
				if (delay > 0)
					await Task.Delay(delay);
				if (ErrorStatus != 0) {
					context.Response.StatusCode = ErrorStatus;
					context.Response.Close();
					return;
				}
				JsonObject answer;
				lock (_lock) {
					answer = _answer(context.Request.Url.AbsolutePath, context.Request.QueryString);
				}
				byte[] body = Encoding.UTF8.GetBytes(answer.ToJsonString(_jsonOptions));
				context.Response.StatusCode = 200;
				context.Response.ContentType = "application/json; charset=utf-8";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			} catch (Exception) {
				// The client went away or the listener stopped.
			}
		}

		// Called under _lock.
		JsonObject _answer(string path, NameValueCollection q) {
			switch (path) {
				case "/user.registration.php":
					return _register(q);
				case "/user.login.php":
					return _login(q);
				case "/logout.php":
					return _logout(q);
				case "/start.php":
					return _startGame(q);
				case "/code.check.php":
					return _checkCode(q);
				case "/write.score.php":
					return _writeScore(q);
				case "/read.score.php":
					return _readScore(q);
				case "/mp/writescore.php":
					_matches.Add(new string[] { q["hostemail"] ?? "", q["guestemail"] ?? "" });
					return _ok();
				default:
					return _fail("Nepoznat zahtev.");
			}
		}

		JsonObject _register(NameValueCollection q) {
			string email = q["email"] ?? "";
			if (_accounts.ContainsKey(email))
				return _fail("Korisnik sa ovom e-mail adresom već postoji.");
			_accounts[email] = new Account {
				UserId = _nextUserId++,
				FirstName = q["fname"] ?? "",
				LastName = q["lname"] ?? "",
				Email = email,
				Password = q["password"] ?? "",
				City = q["city"] ?? "",
				Phone = q["phone"] ?? ""
			};
			return _ok();
		}

		JsonObject _login(NameValueCollection q) {
			Account account;
			if (!_accounts.TryGetValue(q["email"] ?? "", out account) || account.Password != (q["password"] ?? ""))
				return _fail("Pogrešan e-mail ili lozinka.");
			string sessionId = Guid.NewGuid().ToString("N");
			_sessions[sessionId] = account;
			JsonObject answer = _ok();
			answer["sessionID"] = sessionId;
			answer["lives"] = account.Lives;
			answer["playedGames"] = account.PlayedGames;
			answer["bestScore"] = account.BestScore;
			answer["testUser"] = _testUsers.Contains(account.Email);
			return answer;
		}

		JsonObject _logout(NameValueCollection q) {
			string sessionId = q["sessionID"] ?? "";
			if (!_sessions.Remove(sessionId))
				return _fail(SessionExpired);
			return _ok();
		}

		JsonObject _startGame(NameValueCollection q) {
			Account account = _session(q);
			if (account == null)
				return _fail(SessionExpired);
			if (account.Lives > 0)
				account.Lives--;
			else if (!_testUsers.Contains(account.Email))
				return _fail("Nemate više života/pokušaja.");
			JsonObject answer = _ok();
			answer["lives"] = account.Lives;
			return answer;
		}

		JsonObject _checkCode(NameValueCollection q) {
			Account account = _session(q);
			if (account == null)
				return _fail(SessionExpired);
			string code = q["code"] ?? "";
			int lives;
			if (!_codes.TryGetValue(code, out lives))
				return _fail("Neispravan kod.");
			_codes.Remove(code);
			account.Lives += lives;
			JsonObject answer = _ok();
			answer["lives"] = account.Lives;
			return answer;
		}

		JsonObject _writeScore(NameValueCollection q) {
			Account account = _session(q);
			if (account == null)
				return _fail(SessionExpired);
			int score, obfuscated, control;
			if (!int.TryParse(q["score"], out score) || !int.TryParse(q["e_id"], out obfuscated)
				|| !int.TryParse(q["q"], out control) || (obfuscated ^ control) != score)
				return _fail("Rezultat nije ispravan.");
			account.BestScore = Math.Max(account.BestScore, score);
			account.PlayedGames++;
			account.HasScore = true;
			JsonObject answer = _ok();
			answer["lives"] = account.Lives;
			answer["bestScore"] = account.BestScore;
			answer["playedGames"] = account.PlayedGames;
			return answer;
		}

		JsonObject _readScore(NameValueCollection q) {
			Account account = _session(q);
			List<Account> ranked = _accounts.Values.Where(a => a.HasScore)
				.OrderByDescending(a => a.BestScore).ThenBy(a => a.UserId).ToList();
			JsonArray list = new JsonArray();
			foreach (Account a in ranked) {
				list.Add(new JsonObject {
					["userID"] = a.UserId,
					["name"] = a.FirstName + " " + a.LastName,
					["score"] = a.BestScore
				});
			}
			JsonObject answer = _ok();
			answer["expired"] = account == null;
			answer["highscore"] = list;
			if (account == null || !account.HasScore) {
				answer["currentUser"] = "false";
			} else {
				int rank = ranked.Select(a => a.BestScore).Where(s => s > account.BestScore).Distinct().Count() + 1;
				answer["currentUser"] = new JsonObject {
					["rank"] = rank,
					["userID"] = account.UserId,
					["name"] = account.FirstName + " " + account.LastName,
					["score"] = account.BestScore
				};
			}
			return answer;
		}

		Account _session(NameValueCollection q) {
			Account account;
			_sessions.TryGetValue(q["sessionID"] ?? "", out account);
			return account;
		}

		static JsonObject _ok() {
			return new JsonObject { ["status"] = true };
		}

		static JsonObject _fail(string message) {
			return new JsonObject { ["status"] = false, ["message"] = message };
		}
	}
}
