using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Yes/No popup. Callers show it, set the message and poll until it is no longer prompting and
/// ready, then read the answer. The static methods use the last instance woken.
/// </summary>
public class UIConfirm : UIScreen
{
	private static UIConfirm _instance;

	//konekcije - reference
	private UIGeneral _ui;

	private bool _prompting;
	private bool _ready;
	private bool _result;

	void Awake()
	{
		_instance = this;

		_ui = UIGeneral.GetInstance();
	}

	public void Yes()
	{
		_answer(true);
	}

	public void No()
	{
		_answer(false);
	}

	private void _answer(bool result)
	{
		AudioController.Play("Click");
		_result = result;
		_ui.HidePopup();
	}

	public static void SetMessage(string caption, bool displayAsRed, string message)
	{
		Text capt = _instance.transform.FindChild("Caption").GetComponent<Text>();
		capt.text = caption;
		// Same colours as UIInfo: dark red for warnings, dark blue otherwise.
		capt.color = displayAsRed ? new Color(140.0f / 255.0f, 25.0f / 255.0f, 25.0f / 255.0f, 1.0f) : new Color(13.0f / 255.0f, 38.0f / 255.0f, 72.0f / 255.0f, 1.0f);
		_instance.transform.FindChild("Message").GetComponent<Text>().text = message;
	}

	public static bool IsPrompting()
	{
		return _instance._prompting;
	}

	public static bool IsReady()
	{
		return _instance._ready;
	}

	public static bool GetResult()
	{
		return _instance._result;
	}

	public override void Shown()
	{
		base.Shown();
		// Closing without Yes or No counts as No.
		_prompting = true;
		_ready = false;
		_result = false;
	}

	public override void Hidden()
	{
		if (_prompting)
		{
			_prompting = false;
			_ready = true;
		}
	}
}
