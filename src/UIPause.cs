/*
 * Runs the pause screen. Restart, which is single-player only, and Menu each start a coroutine
 * that shows the Confirmation popup and polls every frame until it is answered. A confirmed
 * restart sends StartGame and locks the screen. Success stores lives, clears the stage, starts
 * again and hides the UI. A confirmed Menu clears the stage and returns to the lobby or the main
 * menu. Resume continues the game and hides all UI.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;
using RequestClass = Comm.RequestClass;

public class UIPause : UICommScreen
{
	private bool _confirmed;

	//substitutes for singletons
	private GameLogic _gl;

	//interface

	public override void Awake()
	{
		base.Awake();
		_gl = GameLogic.GetInstance();
	}

	public override void Shown()
	{
		base.Shown();
		transform.FindChild("Restart").GetComponent<Button>().interactable = _gl.IsGameplayPossible() && !_gl.multiplayer;
		// Reset so an answer from an earlier prompt is not reused.
		_confirmed = false;
	}

	public override void Hidden()
	{
		//do nothing
	}

	//btn restart
	public void Restart()
	{
		// Guarded here as well as by the button's interactable state.
		if (_gl.multiplayer) return;

		StartCoroutine("_restartProc");
	}

	private IEnumerator _restartProc()
	{
		AudioController.Play("Click");

		_ui.ShowPopup(UIScreenEnum.Confirmation);
		UIConfirm.SetMessage("Basket", true, "Ovo će poništiti tekuću partiju i započeti novu.\n\nDa li ste sigurni?");
		// Waits one frame at a time until the confirmation popup has closed.
		while (!_hasConfirmed())
			yield return null;

		if (_confirmed)
		{
			_comm.StartGame(this, _gl.sessionID);
			_lock(true);
		}
	}

	public void Menu()
	{
		StartCoroutine("_menuProc");
	}

	private IEnumerator _menuProc()
	{
		AudioController.Play("Click");

		_ui.ShowPopup(UIScreenEnum.Confirmation);
		UIConfirm.SetMessage("Basket", true, "Ovo će poništiti tekuću partiju i vratiti Vas u glavni meni.\n\nDa li ste sigurni?");
		while (!_hasConfirmed())
			yield return null;

		if (_confirmed)
		{
			_gl.ClearStage();
			// In multiplayer this returns to the lobby instead of the menu, then frees the
			// partner.
			_ui.ShowScreen(_gl.multiplayer ? UIScreenEnum.Multiplayer : UIScreenEnum.Menu);
			if (_gl.multiplayer)
			{ 
				_gl.socketManager.ResetPartner();
			}
		}
	}

	private bool _hasConfirmed()
	{
		bool result = false;

		// Done only when the prompt is over and ready. As a side effect the answer is stored in
		// _confirmed for the caller.
		if (!UIConfirm.IsPrompting() && UIConfirm.IsReady())
		{
			_confirmed = UIConfirm.GetResult();
			result = true;
		}

		return result;
	}

	//btn resume
	public void Resume()
	{
		AudioController.Play("Click");

		_gl.Resume();
		_ui.Hide();
	}

	protected override void _awaitResponseImpl()
	{
		_processResponse(RequestClass.StartGame);
	}

	protected override void _successImpl(RequestClass reqClass, JSONNode response)
	{
		_parseStartGameResponse(response);

		_gl.ClearStage();
		_gl.StartGame(false);
		_ui.Hide();
	}

	protected override void _failureImpl(RequestClass reqClass, JSONNode response)
	{
		AudioController.Play("Error");

		_ui.ShowPopup(UIScreenEnum.Information);
		UIInfo.SetMessage("Basket", true, response["message"].Value);
	}

	protected override void _afterResponseImpl(RequestClass reqClass)
	{
		_lock(false);
	}

	private void _parseStartGameResponse(JSONNode response)
	{
		_gl.playerLives = response["lives"].AsInt;
	}
}
