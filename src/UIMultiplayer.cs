/*
 * Runs the multiplayer lobby. Shown initializes the socket manager and fills in the nick. Connect
 * sends the credentials and connects, and button states follow the connection flag. Invite sends
 * an invitation and starts an eight-second countdown that locks the screen. If the countdown runs
 * out, Update clears the lock, resets the partner and shows a no-answer popup. ClearInvitationLock
 * is static so the countdown can be stopped from outside.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMultiplayer : UIScreen
{
	private static UIMultiplayer _instance;

	//konekcije - reference
	private UIGeneral _ui;
	private GameObject _game;
	private GameLogic _gl;

	private bool _shown;
	private GameObject _counter;
	/// <summary>
	/// Seconds left on the invitation. A negative value means no countdown is running.
	/// </summary>
	private float _invitation;

	public static UIMultiplayer GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;

		_ui = UIGeneral.GetInstance();
		_game = GameObject.Find("Game");

		_counter = transform.FindChild("Counter").gameObject;
		_gl = GameLogic.GetInstance();

		// Must come after _ui is set, because it hides the Information popup through UIGeneral.
		ClearInvitationLock();
	}

	private Button _getConnectButton()
	{
		return transform.FindChild("Connect").GetComponent<Button>();
	}

	private Button _getInviteButton()
	{
		return transform.FindChild("Invite").GetComponent<Button>();
	}

	private InputField _getEmailField()
	{
		return transform.FindChild("Email").GetComponent<InputField>();
	}

	private InputField _getNickField()
	{
		return transform.FindChild("Nick").GetComponent<InputField>();
	}

	public void Back()
	{
		AudioController.Play("Click");
		_gl.socketManager.Disconnect();
		_ui.ShowScreen(UIScreenEnum.Menu);
	}

	public void Connect()
	{
		if (!_gl.socketManager.connected)
		{
			AudioController.Play("Click");
			_gl.socketManager.SetCredentials(_gl.id, _getNickField().text);
			_gl.socketManager.Connect();
			_gl.socketManager.IntroduceMe();
		}
		// Checked again so a connection made just above refreshes the buttons in the same call.
		if (_gl.socketManager.connected)
		{
			_updateUIStates();
		}
	}

	public void Invite()
	{
		if(_gl.socketManager.connected)
		{
			string e = _getEmailField().text;
			// Whitespace-only input is rejected, but the untrimmed text is what gets sent.
			if (e.Trim() == string.Empty)
			{
				AudioController.Play("Error");
				UIInfo.SetMessage("Poziv prijatelja", false, "Unesite e-mail prijatelja kojeg želite da pozovete.");
				_ui.ShowPopup(UIScreenEnum.Information);
			}
			else
			{
				_gl.socketManager.SendInvite(_getEmailField().text);
				_setLockCounter(8.0f);
				_lock(true);
			}
		}
	}

	private void _setLockCounter(float time)
	{
		_invitation = time;
		// The counter is visible only while the value is 0 or above, so -1 hides it.
		_counter.SetActive(_invitation >= 0);
	}

	void Update()
	{
		if (_invitation >= 0)
		{
			// Clamped so the exact zero check works. The label shows the ceiling, so 7.3 seconds
			// displays "8".
			_invitation = Mathf.Max(0.0f, _invitation - Time.deltaTime);
			_counter.GetComponent<Text>().text = Mathf.CeilToInt(_invitation).ToString();
			if (_invitation == 0.0f)
			{
				// Sets the value to -1 first, so this branch does not run again next frame.
				ClearInvitationLock();
				_gl.socketManager.ResetPartner();
				_lock(false);
				AudioController.Play("Error");
				UIInfo.SetMessage("Poziv prijatelja", false, "Nema odgovora. Prijatelj je možda u sred partije ili nije konektovan pa nije primio poziv.");
				_ui.ShowPopup(UIScreenEnum.Information);
			}
		}
	}

	public static void ClearInvitationLock()
	{
		_instance._setLockCounter(-1.0f);
		_instance._ui.HidePopupExplicitly(UIScreenEnum.Information);
	}

	public void SetFriendNickAndStatus(string id, string nick, bool status)
	{
		if (_shown)
		{
			// Logged only while the lobby is visible.
			Debug.Log("friend\'s id: " + id + "; nick: " + nick + "; status: " + status);
		}
	}

	private void _updateUIStates()
	{
		_getConnectButton().interactable = !_gl.socketManager.connected;
		_getEmailField().interactable = _gl.socketManager.connected;
		_getInviteButton().interactable = _gl.socketManager.connected;
	}

	public override void Shown()
	{
		base.Shown();
		_gl.ShowHideHeaderIcons(false, false);
		_gl.socketManager.Initialize();
		_updateUIStates();
		_getNickField().text = _gl.socketManager.playerNick;
		_shown = true;
	}
	
	public override void Hidden()
	{
		_shown = false;
	}

	private void _lock(bool flag)
	{
		// Locks the whole screen by disabling its CanvasGroup.
		GetComponent<CanvasGroup>().interactable = !flag;
	}
}
