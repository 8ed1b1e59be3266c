/*
 * Runs the information popup. SetMessage fills the Caption and Message texts, with a red caption
 * for errors and dark blue otherwise. Ok closes the popup UIGeneral tracks as last shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIInfo : UIScreen
{
	private static UIInfo _instance;

	//konekcije - reference
	private UIGeneral _ui;
	private GameObject _game;

	void Awake()
	{
		_instance = this;

		_ui = UIGeneral.GetInstance();
		_game = GameObject.Find("Game");
	}

	public void Ok()
	{
		AudioController.Play("Click");
		_ui.HidePopup();
	}

	/// <summary>
	/// Static, so it works through the instance stored in Awake. Callers may set text before or
	/// after ShowPopup.
	/// </summary>
	public static void SetMessage(string caption, bool displayAsRed, string message)
	{
		Text capt = _instance.transform.FindChild("Caption").GetComponent<Text>();
		capt.text = caption;
		capt.color = displayAsRed ? new Color(140.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 1.0f) : new Color(13.0f / 255.0f, 38.0f / 255.0f, 72.0f / 255.0f, 1.0f);
		_instance.transform.FindChild("Message").GetComponent<Text>().text = message;
	}
}
