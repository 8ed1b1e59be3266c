/*
 * Handles the landing screen's buttons. They lead to log-in or sign-up, or open the web page in
 * the system browser.
 */
using UnityEngine;

public class UILanding : UIScreen
{
	//konekcije - reference
	private UIGeneral _ui;
	private GameObject _game;

	void Awake()
	{
		_ui = UIGeneral.GetInstance();
		_game = GameObject.Find("Game");
	}

	public void LogIn()
	{
		AudioController.Play("Click");
		_ui.ShowScreen(UIScreenEnum.LogIn);
	}

	public void Register()
	{
		AudioController.Play("Click");
		// Set before ShowScreen, because ShowScreen calls the sign-up screen's Shown right away.
		UISignUp1.clean = true;
		_ui.ShowScreen(UIScreenEnum.SignUp1);
	}

	public void FBConnect()
	{
	}

	public void WebLink()
	{
		AudioController.Play("Click");
		Application.OpenURL("http://www.cylavio.example/");
	}
}
