/*
 * Runs the in-game pause button, which pauses game logic and opens the Pause screen. The static
 * Enable uses the transform cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIIngamePause : UIScreen
{
	private static Transform _transform;

	//konekcije - reference
	private UIGeneral _ui;

	void Awake()
	{
		_transform = this.transform;

		_ui = UIGeneral.GetInstance();
	}

	public void Pause()
	{
		AudioController.Play("Click");

		GameLogic.GetInstance().Pause();
		_ui.ShowScreen(UIScreenEnum.Pause);
	}

	public static void Enable(bool flag)
	{
		_transform.FindChild("Button").GetComponent<Button>().interactable = flag;
	}
}
