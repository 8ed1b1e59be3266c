/*
 * Runs the log-in form. Submit checks the fields, sends a LogIn request through the inherited
 * _comm and locks the screen. The base class then routes the response to the success or failure
 * handler, followed by _afterResponseImpl, which unlocks. On success the session data goes into
 * GameLogic, the email is saved as the "id" setting, and the Menu screen opens.
 */
using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;
using RequestClass = Comm.RequestClass;

public class UILogIn : UICommScreen
{
	//concrete impl

	//general screen responsibility
	public void ValidateFields()
	{
		// Strips surrounding whitespace from the email.
		_getEmailField().text = _getEmailField().text.Trim();
	}

	//screen interface control
	private InputField _getEmailField()
	{
		return transform.FindChild("Email").GetComponent<InputField>();
	}

	private InputField _getPwdField()
	{
		return transform.FindChild("Password").GetComponent<InputField>();
	}

	private Button _getSubmitButton()
	{
		return transform.FindChild("Submit").GetComponent<Button>();
	}

	//btn submit
	public void Submit()
	{
		AudioController.Play("Click");
		if (_isValidSubmission())
		{
			_comm.LogIn(this, _getEmailField().text, _getPwdField().text);
			// The lock prevents repeated submits until _afterResponseImpl runs.
			_lock(true);
		}
	}

	private bool _isValidSubmission()
	{
		bool result = true;

		if (_getEmailField().text.Length == 0)
		{
			UIInfo.SetMessage("Greška", true, "Morate uneti e-mail adresu koju ste koristili prilikom registracije!");
			result = false;
		}
		else if (_getEmailField().text.Length < 6 ||
				 _getEmailField().text.IndexOf("@") < 0 ||
				 _getEmailField().text.IndexOf(".") < 0)
		{
			UIInfo.SetMessage("Greška", true, "Uneta e-mail adresa je neispravna!");
			result = false;
		}
		else if (_getPwdField().text.Length == 0)
		{
			UIInfo.SetMessage("Greška", true, "Morate uneti lozinku koju ste koristili prilikom registracije!");
			result = false;
		}
		else if (_getPwdField().text.Length < 4)
		{
			UIInfo.SetMessage("Greška", true, "Lozinka je neispravno uneta!");
			result = false;
		}

		// One popup and error sound cover whichever check failed.
		if (!result)
		{
			_ui.ShowPopup(UIScreenEnum.Information);
			AudioController.Play("Error");
		}

		return result;
	}

	//btn back
	public void Back()
	{
		AudioController.Play("Click");
		_ui.ShowScreen(UIScreenEnum.Landing);
	}

	public override void Shown()
	{
		base.Shown();
		ValidateFields();
		GameLogic.GetInstance().ShowHideHeaderIcons(false, false);
		// Prefills the email saved after the last successful log-in, or empty.
		_getEmailField().text = GameLogic.GetInstance().LoadSetting("id", string.Empty);
	}

	public override void Hidden()
	{
		_clearFields();
	}

	//abstract base

	protected override void _awaitResponseImpl()
	{
		// This screen waits only for LogIn responses.
		_processResponse(RequestClass.LogIn);
	}

	protected override void _successImpl(RequestClass reqClass, JSONNode response)
	{
		_parseLogInResponse(response);

		// Saved before ShowScreen, because leaving this screen runs Hidden, which clears the email
		// field.
		GameLogic.GetInstance().SaveSetting("id", _getEmailField().text);
		_ui.ShowScreen(UIScreenEnum.Menu);
	}

	protected override void _failureImpl(RequestClass reqClass, JSONNode response)
	{
		AudioController.Play("Error");

		// Only the password is cleared, so the user can retry with the same email.
		_getPwdField().text = string.Empty;
		_ui.ShowPopup(UIScreenEnum.Information);
		// The text is set after the popup is shown; only the labels change, so the order does not
		// matter.
		UIInfo.SetMessage("Greška", true, response["message"].Value);
	}

	protected override void _afterResponseImpl(RequestClass reqClass)
	{
		_lock(false);
	}

	//auxiliary procs

	private void _parseLogInResponse(JSONNode r)
	{
		GameLogic gl = GameLogic.GetInstance();
		// The id comes from the typed email, not from the response.
		gl.id = _getEmailField().text;
		gl.sessionID = (string)r["sessionID"];
		gl.playerLives = r["lives"].AsInt;
		gl.playerGames = r["playedGames"].AsInt;
		gl.playerBestScore = r["bestScore"].AsInt;
		gl.testAccount = r["testUser"].AsBool;
	}

	private void _clearFields()
	{
		_getEmailField().text = string.Empty;
		_getPwdField().text = string.Empty;
	}
}
