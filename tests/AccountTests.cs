using System;
using System.Reflection;
using EngineStandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Signing up, logging in, the menu and the server's errors, through the screens' handlers.</summary>
public class AccountTests : GameTest
{
	public AccountTests(GameFixture fixture) : base(fixture) { }

	/// <summary>The Information popup is up with this caption and message; the player closes it.</summary>
	static void _popup(string caption, string message)
	{
		Assert.True(Play.Shown("Information"), "no popup for: " + message);
		Assert.Equal(caption, Play.Text("UI/Information/Caption"));
		Assert.Contains(message, Play.Message);
		Play.Get<UIInfo>("UI/Information").Ok();
		Play.Frames(1);
	}

	/// <summary>
	/// Appends eight hex digits of a new Guid, so repeated sign-ups and codes against the same
	/// server do not collide with earlier ones.
	/// </summary>
	static string _unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

	[Fact]
	public void SignUpRegistersAnAccountThatLogsIn()
	{
		string email = _unique("novi") + "@mail.rs";
		Play.Get<UILanding>("UI/Landing").Register();
		Play.Frames(1);
		Assert.Equal("SignUp1", Play.Screen);
		Play.Type("UI/SignUp1/FName", "Petar");
		Play.Type("UI/SignUp1/LName", "Petrović");
		Play.Type("UI/SignUp1/Email", email);
		UISignUp1 step1 = Play.Get<UISignUp1>("UI/SignUp1");
		// The first NextScreen stays on SignUp1 and shows a notice about the e-mail. After that
		// notice is closed, a second call reaches SignUp2.
		step1.NextScreen();
		Assert.Equal("SignUp1", Play.Screen);
		_popup("Pažnja", "e-mail");
		step1.NextScreen();
		Assert.Equal("SignUp2", Play.Screen);

		UISignUp2 step2 = Play.Get<UISignUp2>("UI/SignUp2");
		Play.Type("UI/SignUp2/City", "NS");
		Play.Type("UI/SignUp2/Phone", "0641234567");
		Play.Type("UI/SignUp2/Password1", "tajna1");
		Play.Type("UI/SignUp2/Password2", "tajna1");
		step2.Submit();
		// The two-letter city "NS" is refused on the screen itself, with no request sent, so the
		// Wait dialog never comes up.
		Assert.False(Play.Shown("Wait"));
		_popup("Greška", "Grad je obavezan podatak!");
		Play.Type("UI/SignUp2/City", "Beograd");
		step2.Submit();
		// Runs frames until the Wait dialog is gone, which means the registration answer has been
		// handled.
		Play.Answered();

		Assert.Equal("LogIn", Play.Screen);
		_popup("Registracija", email);
		Play.Type("UI/LogIn/Email", email);
		Play.Type("UI/LogIn/Password", "tajna1");
		Play.Get<UILogIn>("UI/LogIn").Submit();
		Play.Until(() => Play.Screen == "Menu");
		Assert.Equal(email, GameLogic.GetInstance().id);
	}

	[Fact]
	public void SignUpRefusesBadFieldsAndATakenEmail()
	{
		// The account is registered directly on the server, so sign-up with this email gets past
		// both screens and is refused only by the server at the final submit.
		string taken = Play.NewAccount();
		Play.Get<UILanding>("UI/Landing").Register();
		UISignUp1 step1 = Play.Get<UISignUp1>("UI/SignUp1");
		Play.Type("UI/SignUp1/FName", "Pe");
		Play.Type("UI/SignUp1/LName", "Petrović");
		Play.Type("UI/SignUp1/Email", taken);
		step1.NextScreen();
		_popup("Greška", "Ime i prezime su obavezni podaci!");
		Play.Type("UI/SignUp1/FName", "Petar");
		Play.Type("UI/SignUp1/Email", "");
		step1.NextScreen();
		_popup("Greška", "E-mail adresa je obavezna!");
		Play.Type("UI/SignUp1/Email", "pera@mail");
		step1.NextScreen();
		_popup("Greška", "Uneta e-mail adresa je neispravna!");
		Assert.Equal("SignUp1", Play.Screen);
		Play.Type("UI/SignUp1/Email", taken);
		step1.NextScreen();
		_popup("Pažnja", "e-mail");
		step1.NextScreen();

		UISignUp2 step2 = Play.Get<UISignUp2>("UI/SignUp2");
		Play.Type("UI/SignUp2/City", "Beograd");
		// Five digits are refused as a phone number, just as an empty one would be.
		Play.Type("UI/SignUp2/Phone", "06412");
		step2.Submit();
		_popup("Greška", "Telefon je obavezan podatak!");
		Play.Type("UI/SignUp2/Phone", "0641234567");
		Play.Type("UI/SignUp2/Password1", "abc");
		Play.Type("UI/SignUp2/Password2", "abc");
		step2.Submit();
		_popup("Greška", "Morate uneti lozinku ne kraću od 4 karaktera!");
		Play.Type("UI/SignUp2/Password1", "tajna1");
		Play.Type("UI/SignUp2/Password2", "tajna2");
		step2.Submit();
		_popup("Greška", "Lozinka nije isto uneta u oba polja!");
		Assert.False(Play.Shown("Wait"));

		Play.Type("UI/SignUp2/Password2", "tajna1");
		step2.Submit();
		Play.Answered();
		// The server's refusal leaves the player on SignUp2 with the screen unlocked, under the
		// Registracija caption.
		Assert.Equal("SignUp2", Play.Screen);
		Assert.True(Play.Shown("SignUp2"));
		_popup("Registracija", "Korisnik sa ovom e-mail adresom već postoji.");
	}

	[Fact]
	public void LogInFillsSessionLivesAndHeaderAndOffersTheEmailNextTime()
	{
		string email = Play.NewAccount();
		GameLogic gl = GameLogic.GetInstance();
		Play.LogIn(email);
		string firstSession = gl.sessionID;
		Assert.False(string.IsNullOrEmpty(firstSession));
		Assert.Equal(email, gl.id);
		// Accounts start with 0 lives on the server, so this notice follows the first login.
		_popup("Važno", "Nemate više života");
		Play.Get<UIMenu>("UI/Menu").ActivateCode();
		// Adds a 3-life code to the server and redeems it, so the account has 3 lives from here
		// on.
		Play.SubmitCode(_unique("KOD"), 3);
		_popup("Aktivacija", "3");

		// Back at the start, with values another player left behind.
		Play.Reset();
		// Reset leaves GameLogic's fields as they are, so stale values are planted here. The next
		// login must replace them with the server's 3 lives and best score 0.
		gl.playerLives = 0;
		gl.playerBestScore = 7;
		Play.Get<UILanding>("UI/Landing").LogIn();
		Assert.Equal(email, Play.Get<InputField>("UI/LogIn/Email").text);
		Play.Type("UI/LogIn/Password", "pogresna");
		UILogIn login = Play.Get<UILogIn>("UI/LogIn");
		login.Submit();
		Play.Answered();
		Assert.True(Play.Shown("LogIn"));
		// A refused login clears the password but keeps the email.
		Assert.Equal("", Play.Get<InputField>("UI/LogIn/Password").text);
		Assert.Equal(email, Play.Get<InputField>("UI/LogIn/Email").text);
		_popup("Greška", "Pogrešan e-mail ili lozinka.");

		Play.Type("UI/LogIn/Password", "lozinka1");
		login.Submit();
		Play.Until(() => Play.Screen == "Menu");
		Assert.False(Play.Shown("Information"));
		Assert.False(string.IsNullOrEmpty(gl.sessionID));
		// The server makes a new session ID on each login, so it differs from the first one.
		Assert.NotEqual(firstSession, gl.sessionID);
		Assert.Equal(3, gl.playerLives);
		Assert.Equal(0, gl.playerBestScore);
		Assert.Equal("3", Play.Text("UI/Header/Lives"));
		Assert.Equal("0", Play.Text("UI/Header/BestScore"));
		Assert.True(Play.Get<Text>("UI/Header/Lives").enabled);
		Assert.True(Play.Get<Button>("UI/Menu/StartGame").interactable);
	}

	[Fact]
	public void LogInRefusesBadFieldsWithoutARequest()
	{
		Play.Get<UILanding>("UI/Landing").LogIn();
		UILogIn login = Play.Get<UILogIn>("UI/LogIn");
		// Each row holds an email, a password and the expected message. Every row fails on the
		// screen before any request is sent.
		string[][] cases =
		{
			new[] { "", "lozinka1", "Morate uneti e-mail adresu koju ste koristili prilikom registracije!" },
			new[] { "a@b.c", "lozinka1", "Uneta e-mail adresa je neispravna!" },
			new[] { "pera.mail.rs", "lozinka1", "Uneta e-mail adresa je neispravna!" },
			new[] { "pera@mail.rs", "", "Morate uneti lozinku koju ste koristili prilikom registracije!" },
			new[] { "pera@mail.rs", "abc", "Lozinka je neispravno uneta!" },
		};
		foreach (string[] c in cases)
		{
			Play.Type("UI/LogIn/Email", c[0]);
			Play.Type("UI/LogIn/Password", c[1]);
			login.Submit();
			Assert.False(Play.Shown("Wait"), c[2]);
			_popup("Greška", c[2]);
			Assert.Equal("LogIn", Play.Screen);
		}
	}

	[Fact]
	public void MenuWithoutLivesNoticesQualityMultiplayerAndLogOut()
	{
		Play.LogIn(Play.NewAccount());
		string session = GameLogic.GetInstance().sessionID;
		// A new account that is not a test user has 0 lives, so StartGame is disabled.
		Assert.False(Play.Get<Button>("UI/Menu/StartGame").interactable);
		_popup("Važno", "Nemate više života/pokušaja.");

		UIMenu menu = Play.Get<UIMenu>("UI/Menu");
		Toggle quality = Play.Get<Toggle>("UI/Menu/Quality");
		quality.isOn = false;
		menu.QualityToggle();
		// The default of -1 tells an unset key apart from a stored 0.
		Assert.Equal(0, PlayerPrefs.GetInt("hq", -1));
		quality.isOn = true;
		menu.QualityToggle();
		Assert.Equal(1, PlayerPrefs.GetInt("hq", -1));

		menu.Multiplayer();
		_popup("Multiplayer", "samo u web varijanti");

		menu.LogOut();
		Play.Until(() => Host.quitRequested);
		// After logout the server no longer knows the old session, so the test's own
		// read.score.php call reports it as expired.
		Assert.Contains("\"expired\":true", Play.Server("read.score.php?sessionID=" + session));
	}

	[Fact]
	public void ServerTimeoutAndHttpErrorShowThePopupAndUnlockTheScreen()
	{
		// Comm's private timeout is set by reflection and restored in finally, because every test
		// in the process shares one scene and one Comm.
		FieldInfo timeout = typeof(Comm).GetField("_timeout", BindingFlags.Instance | BindingFlags.NonPublic);
		Comm comm = Play.Get<Comm>("Game");
		object saved = timeout.GetValue(comm);
		string email = Play.NewAccount();
		Play.Get<UILanding>("UI/Landing").LogIn();
		UILogIn login = Play.Get<UILogIn>("UI/LogIn");
		try
		{
			// A 1 s timeout against a 3 s server delay makes the login time out. Until allows only
			// 2.5 s, so the popup must come from the timeout and not from the delayed answer.
			timeout.SetValue(comm, 1f);
			GameFixture.server.DelayMs = 3000;
			Play.Type("UI/LogIn/Email", email);
			Play.Type("UI/LogIn/Password", "lozinka1");
			login.Submit();
			Assert.True(Play.Shown("Wait"));
			Assert.False(Play.Shown("LogIn"));
			Play.Until(() => !Play.Shown("Wait"), 2.5);
			Assert.True(Play.Shown("LogIn"));
			_popup("Greška", "Konekcija sa serverom nije uspela.");

			GameFixture.server.DelayMs = 0;
			// The server now answers every request with status 500 and no body, and the error
			// popup must quote that status.
			GameFixture.server.ErrorStatus = 500;
			Play.Type("UI/LogIn/Password", "lozinka1");
			login.Submit();
			Assert.False(Play.Shown("LogIn"));
			Play.Answered();
			Assert.True(Play.Shown("LogIn"));
			Assert.Equal("LogIn", Play.Screen);
			_popup("Greška", "500");
		}
		finally
		{
			GameFixture.server.DelayMs = 0;
			GameFixture.server.ErrorStatus = 0;
			timeout.SetValue(comm, saved);
		}
	}
}
