/*
 * Sends game requests to a web server as HTTP GETs and hands back parsed JSON replies through
 * polling. Each request method resets all result fields, records the requester and request kind,
 * and starts one WWW download. Update then watches the download and sets ready when it completes
 * or the timeout passes. Callers poll ready, check requester and reqClass to see whose answer it
 * is, then read status and GetResponse, error or timeoutError. Only one request is tracked, so a
 * new call replaces the current one.
 */
using UnityEngine;
using SimpleJSON;

public class Comm : MonoBehaviour {
	/// <summary>
	/// Upper-cased names become the type parameter of FetchHighScores, so AllTime sends ALLTIME.
	/// </summary>
	public enum ScoreListType {
		Day, Week, AllTime, Highscores, Month
	};
	public enum RequestClass {
		None, SignUp, LogIn, LogOut, ActivateCode, StartGame, SendScore, FetchHighScores, RegisterMPGame, FetchMPGames
	};
	
	[SerializeField]
    float _timeout = 6.0f;
    [SerializeField]
	string URL = "http://game.example/";
	
	WWW _req;
	object _requester = null;
	RequestClass _reqClass = RequestClass.None;
	JSONNode _response = null;
	float _timer = 0.0f;
	bool _status = false;
	string _error = null;
	bool _timeoutError = false;
	bool _ready = false;
	
	/// <summary>
	/// The object that started the current request, so callers sharing this component can tell
	/// whose answer is ready.
	/// </summary>
	public object requester {
		get {
			return _requester;
		}
	}
	
	public RequestClass reqClass {
		get {
			return _reqClass;
		}
	}
	
	/// <summary>
	/// Reading the response also clears ready and drops the request handle, so a caller sees each
	/// answer as ready only once.
	/// </summary>
	public JSONNode GetResponse() {
		_req = null;
		_ready = false;
		return _response;
	}
	
	public bool status {
		get {
			return _status;
		}
	}
	
	/// <summary>
	/// Like GetResponse and timeoutError, reading this clears ready.
	/// </summary>
	public string error {
		get {
			_req = null;
			_ready = false;
			return _error;
		}
	}

	public bool timeoutError {
		get {
			_req = null;
			_ready = false;
			return _timeoutError;
		}
	}

	/// <summary>
	/// Becomes false once Update has handled the reply or the timeout, since it nulls _req.
	/// </summary>
	public bool IsRequestPending() {
		return (_req != null && !_req.isDone);
	}
	
	public bool ready {
		get {
			return _ready;
		}
	}
	
	void Awake () {
		_reqClass = RequestClass.None;
		URL = "http://admin.game.example/";
		if (!URL.EndsWith("/"))
			URL += "/";
	}
	
	void Update () {
		if (_req != null) {
			if (_req.isDone) {
				_ready = true;
				_error = _req.error;
				// JSON nulls become the string "null" before parsing.
				string s = _req.text.Replace(":null", ":\"null\"");
				Debug.Log("RESPONSE: " + s);
				// On a transport error no JSON is parsed, so the response stays null and status
				// stays false.
				if (_error == null) {
					_response = JSONNode.Parse(s);
                    // status is true only when the reply's status field reads as true.
                    _status = _response["status"].AsBool;
				}
				_req.Dispose();
                _req = null;
			}
			// Unscaled time keeps the timeout running even when the game's time scale is zero.
			_timer += Time.unscaledDeltaTime;
			// The timeout applies only while the request is still open, because a reply handled
			// above has already nulled _req.
			if (_req != null && _timer >= _timeout) {
				_ready = true;
				_timeoutError = true;
				_req.Dispose();
				_req = null;
			}
		}
	}
		
	/// <summary>
	/// Runs at the start of every request so that results left from the previous one cannot be read
	/// as the new one's.
	/// </summary>
	void _initStatus(object req, RequestClass reqClass) {
		_requester = req;
		_reqClass = reqClass;
		_timer = 0.0f;
		_response = null;
		_status = false;
		_error = null;
		_timeoutError = false;
		_ready = false;
	}
	
	/// <summary>
	/// Values are URL-escaped, and the log shows only the endpoint, not the query.
	/// </summary>
	public void SignUp(object req, string firstName, string lastName, string email, string pwd, string city, string phone) {
		_initStatus(req, RequestClass.SignUp);
		string url = URL + "user.registration.php";
		url += "?fname=" + WWW.EscapeURL(firstName);
		url += "&lname=" + WWW.EscapeURL(lastName);
        url += "&email=" + WWW.EscapeURL(email);
        url += "&password=" + WWW.EscapeURL(pwd);
        url += "&city=" + WWW.EscapeURL(city);
        url += "&phone=" + WWW.EscapeURL(phone);
        Debug.Log("URL: " + URL + "user.registration.php");
        _req = new WWW (url);
	}

    public void LogIn(object req, string email, string pwd) {
		_initStatus(req, RequestClass.LogIn);
		string url = URL + "user.login.php";
        url += "?email=" + WWW.EscapeURL(email);
        url += "&password=" + WWW.EscapeURL(pwd);
        Debug.Log("URL: " + URL + "user.login.php");
        _req = new WWW (url);
	}

    public void LogOut(object req, string sessionID) {
        _initStatus(req, RequestClass.LogOut);
        string url = URL + "logout.php";
        url += "?sessionID=" + sessionID;
        Debug.Log("URL: " + url);
        _req = new WWW (url);
    }
	
	public void ActivateCode(object req, string sessionID, string code) {
		_initStatus(req, RequestClass.ActivateCode);
		string url = URL + "code.check.php";
        url += "?sessionID=" + sessionID;
		url += "&code=" + WWW.EscapeURL(code);
        Debug.Log("URL: " + url);
        _req = new WWW (url);
	}

	public void StartGame(object req, string sessionID) {
		_initStatus(req, RequestClass.StartGame);
		string url = URL + "start.php";
        url += "?sessionID=" + sessionID;
        Debug.Log("URL: " + url);
        _req = new WWW (url);
	}

    /// <summary>
    /// score, e_id and q are appended as given, without escaping.
    /// </summary>
    public void SendScore(object req, string sessionID, string score, string obfuscatedScore, string controlInt) {
		_initStatus(req, RequestClass.SendScore);
		string url = URL + "write.score.php";
        url += "?sessionID=" + sessionID;
        url += "&score=" + score;
        url += "&e_id=" + obfuscatedScore;
        url += "&q=" + controlInt;
        Debug.Log("URL: " + url);
        _req = new WWW (url);
	}

    public void FetchHighScores(object req, string sessionID, ScoreListType type) {
		_initStatus(req, RequestClass.FetchHighScores);
		string url = URL + "read.score.php";
        url += "?sessionID=" + sessionID;
        url += "&type=" + type.ToString().ToUpper();
        Debug.Log("URL: " + url);
        _req = new WWW (url);
	}

    /// <summary>
    /// Multiplayer endpoints sit under the mp/ path.
    /// </summary>
    public void RegisterMPGame(object req, string hostEmail, string guestEmail) {
        _initStatus(req, RequestClass.RegisterMPGame);
        string url = URL + "mp/writescore.php";
        url += "?hostemail=" + WWW.EscapeURL(hostEmail);
        url += "&guestemail=" + WWW.EscapeURL(guestEmail);
        Debug.Log("URL: " + url);
        _req = new WWW (url);
    }

    public void FetchMPGames(object req, string hostEmail) {
        _initStatus(req, RequestClass.FetchMPGames);
        string url = URL + "mp/readscore.php";
        url += "?email=" + WWW.EscapeURL(hostEmail);
        Debug.Log("URL: " + url);
        _req = new WWW (url);
	}
}
