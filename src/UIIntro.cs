/*
 * Runs a three-second countdown popup. Shown starts the timer. Update shows the ceiling of the
 * remaining seconds, plays a tick whenever that number changes and fills the circle with the
 * fractional part. Others poll IsShown and IsReady, and Finish closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIIntro : UIScreen
{
	private static UIIntro _instance;

	//konekcije - reference
	private UIGeneral _ui;
	private GameObject _game;

	private static bool _shown;
	private static bool _ready;
	private float _timer;
	private Text _number;
	private Image _circle;
	/// <summary>
	/// Starts at 0, so the first frame at 3.0 differs and plays a tick.
	/// </summary>
	private int _displayed;

	public static bool IsShown()
	{
		return _shown;
	}

	public static bool IsReady()
	{
		return _ready;
	}

	public static void Finish()
	{
		_instance._ui.HidePopup();
		_ready = false;
	}

	void Awake()
	{
		_instance = this;

		_ui = UIGeneral.GetInstance();
		_game = GameObject.Find("Game");

		_number = transform.FindChild("Number").GetComponent<Text>();
		_circle = transform.FindChild("Circle").GetComponent<Image>();
	}

	public override void Shown()
	{
		_shown = true;
		_ready = false;

		_timer = 3.0f;
	}

	public override void Hidden()
	{
		_shown = false;
		// Hiding early also counts as ready.
		_ready = true;
	}

	void Update()
	{
		if (_timer > 0)
		{
			if (_displayed != Mathf.CeilToInt(_timer))
			{
				AudioController.Play("Tock");

				_displayed = Mathf.CeilToInt(_timer);
				_number.text = _displayed.ToString();
			}

			// For example, with 2.4 seconds left the display shows 3 and the fill is 0.4.
			_circle.fillAmount = _timer % 1.0f;

			// Clamped at 0 so the exact equality branch below is reached.
			_timer = Mathf.Max(0, _timer - Time.deltaTime);
		}
		else if (_timer == 0)
		{
			_circle.fillAmount = 0;
			// -1 parks the timer so neither branch runs until Shown resets it.
			_timer = -1;
			_ready = true;
		}
	}
}
