/*
 * Runs the main menu. Awake applies the saved quality choice to the toggle and rearranges buttons
 * for the Android layout. Shown updates header icons, enables StartGame by IsGameplayPossible,
 * prints the version and warns when no lives remain. StartGame and LogOut send requests and lock
 * the screen, and the response handlers branch on the request class. A LogOut request logs out
 * locally on success, failure and timeout alike.
 */
using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;
using RequestClass = Comm.RequestClass;
using ScoreListType = Comm.ScoreListType;

public class UIMenu : UICommScreen
{
	//android variation flags
	private bool _highQuality;

	//concrete impl

	public void Awake()
	{
		base.Awake();
		_initQualitySettings();
		_makeAndroidMenuVariation();
	}

	private Toggle _getQualityToggle()
	{
		return transform.FindChild("Quality").GetComponent<Toggle>();
	}

	public override void Shown()
	{
		base.Shown();
		GameLogic.GetInstance().ShowHideHeaderIcons(true, true);
		transform.FindChild("StartGame").GetComponent<Button>().interactable = GameLogic.GetInstance().IsGameplayPossible();
		transform.FindChild("Version").GetComponent<Text>().text = GameLogic.VERSION;

		// Only exactly zero lives triggers the notice.
		if (GameLogic.GetInstance().playerLives == 0)
		{
			_ui.ShowPopup(UIScreenEnum.Information);
			UIInfo.SetMessage("Važno", false, "Nemate više života/pokušaja. Pronađite KOD na poleđini sličice iz vašeg omiljenog Cylavio sladoleda.");
		}
	}

	public override void Hidden()
	{
		//do nothing
	}

	public void ActivateCode()
	{
		AudioController.Play("Click");
		_ui.ShowScreen(UIScreenEnum.Activation);
	}

	public void TopScores()
	{
		AudioController.Play("Click");
		_ui.ShowScreen(UIScreenEnum.TopScores);
		// The default list type is chosen after the screen is shown.
		UITopScores.SelectDefaultType(ScoreListType.Week);
	}

	public void Tutorial()
	{
		AudioController.Play("Click");
		_ui.ShowScreen(UIScreenEnum.Tutorial);
	}

	//quality toggle
	private void _initQualitySettings()
	{
		// "hq" is stored as an int. It defaults to 1, so with no saved value the setting counts as
		// high quality, and any non-zero value does too.
		_highQuality = GameLogic.GetInstance().LoadSetting("hq", 1) != 0;
		_getQualityToggle().isOn = _highQuality;
	}

	public void QualityToggle()
	{
		AudioController.Play("Click");
		_highQuality = _getQualityToggle().isOn;

		// True maps to quality level index 1 and false to 0.
		int qualityLevel = _highQuality ? 1 : 0;

		QualitySettings.SetQualityLevel(qualityLevel);
		GameLogic.GetInstance().SaveSetting("hq", qualityLevel);
	}

	//android variation
	public void Multiplayer()
	{
		// Still callable even though the Android layout hides its button.
		UIInfo.SetMessage("Multiplayer", false, "Ova opcija je raspoloživa samo u web varijanti Cylavio Basketa, ne i na portabilnim uređajima.");
		_ui.ShowPopup(UIScreenEnum.Information);
	}

	public void StartGame()
	{
		AudioController.Play("Click");
		_comm.StartGame(this, GameLogic.GetInstance().sessionID);
		_lock(true);
	}

	public void LogOut()
	{
		AudioController.Play("Click");
		_comm.LogOut(this, GameLogic.GetInstance().sessionID);
		_lock(true);
	}

	//aux procs
	private void _makeAndroidMenuVariation()
	{
		//choose corrent button text
		transform.FindChild("LogOut/label").GetComponent<Text>().text = "IZLAZ";

		//hide inappropriate menu items
		transform.FindChild("Multiplayer").gameObject.SetActive(false);

		// move selected buttons/options up
		// The Multiplayer button is hidden and the rest close up, spaced about 63–66 units apart.
		_setYOfRect(transform.FindChild("CodeActivation"), 176f);
		_setYOfRect(transform.FindChild("StartGame"), 110f);
		_setYOfRect(transform.FindChild("TopScores"), 44f);
		_setYOfRect(transform.FindChild("Quality"), -19f);
		_setYOfRect(transform.FindChild("Tutorial"), -82f);
		_setYOfRect(transform.FindChild("LogOut"), -148f);
	}

	private void _setYOfRect(Transform xf, float y)
	{
		// The cast requires a UI element; only the y of anchoredPosition changes.
		RectTransform r = (RectTransform)xf;
		r.anchoredPosition = new Vector2(r.anchoredPosition.x, y);
	}

	protected override void _awaitResponseImpl()
	{
		// Both request classes are watched, because either button may have sent one.
		_processResponse(RequestClass.StartGame);
		_processResponse(RequestClass.LogOut);
	}

	protected override void _successImpl(RequestClass reqClass, JSONNode response)
	{
		if (reqClass == RequestClass.StartGame)
		{
			// Lives from the response are stored before the game starts.
			_parseStartGameResponse(response);

			GameLogic.GetInstance().StartGame(false);
			_ui.Hide();
		}
		else if (reqClass == RequestClass.LogOut)
		{
			GameLogic.GetInstance().LogOut();

		}

		// Runs after either request class succeeds.
		_reactToSessionExpiration(response);
	}

	protected override void _timeoutImpl(RequestClass reqClass)
	{
		if (reqClass == RequestClass.StartGame)
		{
			// A StartGame timeout falls back to the base behaviour, while a LogOut timeout still
			// logs out locally.
			base._timeoutImpl(reqClass);
		}
		else if (reqClass == RequestClass.LogOut)
		{
			GameLogic.GetInstance().LogOut();
		}
	}

	protected override void _failureImpl(RequestClass reqClass, JSONNode response)
	{
		if (reqClass == RequestClass.StartGame)
		{
			AudioController.Play("Error");

			_ui.ShowPopup(UIScreenEnum.Information);
			UIInfo.SetMessage("Basket", true, response["message"].Value);
		}
		else if (reqClass == RequestClass.LogOut)
		{
			// A failed LogOut also ends the session locally.
			GameLogic.GetInstance().LogOut();
		}
	}

	protected override void _afterResponseImpl(RequestClass reqClass)
	{
		_lock(false);
	}

	private void _parseStartGameResponse(JSONNode response)
	{
		GameLogic.GetInstance().playerLives = response["lives"].AsInt;
	}

	private void _reactToSessionExpiration(JSONNode response)
	{
		if (response["expired"].AsBool)
		{
			//poruka da je sesija istekla;
			GameLogic.GetInstance().SessionExpiredNotice();
		}
	}
}
