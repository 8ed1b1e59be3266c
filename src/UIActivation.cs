using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;
using RequestClass = Comm.RequestClass;

/// <summary>
/// Code activation screen: sends the code to the server, which answers with the new number of
/// lives.
/// </summary>
public class UIActivation : UICommScreen
{
	//screen interface control
	private InputField _getCodeField()
	{
		return transform.FindChild("Code").GetComponent<InputField>();
	}

	//btn submit
	public void Submit()
	{
		AudioController.Play("Click");

		string code = _getCodeField().text.Trim();
		if (code.Length == 0)
		{
			UIInfo.SetMessage("Greška", true, "Morate uneti kod!");
			_ui.ShowPopup(UIScreenEnum.Information);
			AudioController.Play("Error");
		}
		else
		{
			_comm.ActivateCode(this, GameLogic.GetInstance().sessionID, code);
			_lock(true);
		}
	}

	//btn back
	public void Back()
	{
		AudioController.Play("Click");
		_ui.ShowScreen(UIScreenEnum.Menu);
	}

	public override void Shown()
	{
		base.Shown();
		GameLogic.GetInstance().ShowHideHeaderIcons(true, true);
		_getCodeField().text = string.Empty;
	}

	//abstract base

	protected override void _awaitResponseImpl()
	{
		_processResponse(RequestClass.ActivateCode);
	}

	protected override void _successImpl(RequestClass reqClass, JSONNode response)
	{
		int lives = response["lives"].AsInt;
		GameLogic.GetInstance().playerLives = lives;

		AudioController.Play("Correct");
		_getCodeField().text = string.Empty;
		_ui.ShowPopup(UIScreenEnum.Information);
		UIInfo.SetMessage("Aktivacija", false, "Kod je prihvaćen. Broj života: " + lives);
	}

	protected override void _failureImpl(RequestClass reqClass, JSONNode response)
	{
		AudioController.Play("Error");
		_ui.ShowPopup(UIScreenEnum.Information);
		UIInfo.SetMessage("Greška", true, response["message"].Value);
	}

	protected override void _afterResponseImpl(RequestClass reqClass)
	{
		_lock(false);
	}
}
