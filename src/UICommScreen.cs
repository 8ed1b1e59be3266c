using UnityEngine;

using SimpleJSON;

/// <summary>
/// Base of the screens that send requests through Comm. Update waits for this screen's response;
/// _processResponse hands it to the hook that fits it. Subclasses override the hooks.
/// </summary>
public class UICommScreen : UIScreen
{
	protected UIGeneral _ui;
	protected Comm _comm;

	public virtual void Awake()
	{
		_ui = UIGeneral.GetInstance();
		_comm = GameLogic.GetInstance().comm;
	}

	public virtual void Update()
	{
		if (_comm.ready && _comm.requester == (object)this)
			_awaitResponseImpl();
	}

	/// <summary>
	/// Locks the screen and shows the waiting overlay while a request is out.
	/// </summary>
	protected void _lock(bool flag)
	{
		GetComponent<CanvasGroup>().interactable = !flag;

		if (flag)
			_ui.ShowWaiting();
		else
			_ui.HideWaiting();
	}

	/// <summary>
	/// Acts only on a ready response to this screen's request of the given class. Comm's
	/// timeoutError, error and GetResponse clear ready when read, so each is read once.
	/// </summary>
	protected void _processResponse(Comm.RequestClass reqClass)
	{
		if (!_comm.ready || _comm.requester != (object)this || _comm.reqClass != reqClass)
			return;

		if (_comm.timeoutError)
		{
			_timeoutImpl(reqClass);
		}
		else
		{
			string error = _comm.error;
			if (error != null)
			{
				_errorImpl(reqClass, error);
			}
			else
			{
				JSONNode response = _comm.GetResponse();
				if (_comm.status)
					_successImpl(reqClass, response);
				else
					_failureImpl(reqClass, response);
			}
		}

		_afterResponseImpl(reqClass);
	}

	//hooks

	protected virtual void _awaitResponseImpl()
	{
	}

	protected virtual void _successImpl(Comm.RequestClass reqClass, JSONNode response)
	{
	}

	protected virtual void _failureImpl(Comm.RequestClass reqClass, JSONNode response)
	{
	}

	protected virtual void _errorImpl(Comm.RequestClass reqClass, string error)
	{
		AudioController.Play("Error");
		_ui.ShowPopup(UIScreenEnum.Information);
		UIInfo.SetMessage("Greška", true, error);
	}

	protected virtual void _timeoutImpl(Comm.RequestClass reqClass)
	{
		AudioController.Play("Error");
		_ui.ShowPopup(UIScreenEnum.Information);
		UIInfo.SetMessage("Greška", true, "Konekcija sa serverom nije uspela.");
	}

	protected virtual void _afterResponseImpl(Comm.RequestClass reqClass)
	{
	}
}
