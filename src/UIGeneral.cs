/*
 * Switches UI screens and popups by looking them up under the "UI" object by enum name and
 * toggling their CanvasGroup. It keeps one current screen and one current popup. Showing or hiding
 * goes through _showHide, which sets the UIAnimator fade target, input flags and the UIScreen
 * Shown/Hidden hooks. Full-screen screens also raise Background and Header, while overlays leave
 * them as they are. Other screens cache GetInstance in their own Awake, so this Awake must have
 * run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGeneral : MonoBehaviour
{
	private static UIGeneral _instance;
	private CanvasGroup _lastScr;//tekuci ekran koji se renderuje
	private CanvasGroup _lastPopup;//popup koji je trenutno otvoren
	/// <summary>
	/// Built lazily on the first SetActiveGUI call and reused after that.
	/// </summary>
	private static List<GameObject> _activeToggleList;

	public static UIGeneral GetInstance()
	{
		return _instance;
	}

	void Awake()
	{
		_instance = this;

		// Landing is treated as the visible screen at start, so the first ShowScreen hides it.
		_lastScr = GetCG(UIScreenEnum.Landing);
	}

	public CanvasGroup GetCG(UIScreenEnum scrName)
	{
		// The enum member name must equal the child's name. GameObject.Find skips inactive
		// objects, and then GetComponent throws on the null result.
		GameObject scr = GameObject.Find("UI/" + scrName.ToString());

		return scr.GetComponent<CanvasGroup>();
	}

	public CanvasGroup GetCurrentCG()
	{
		return _lastScr;
	}

	public void ShowScreen(UIScreenEnum scrName)
	{
		if (_lastScr != null)
			_showHide(_lastScr, false);

		CanvasGroup newScr = GetCG(scrName);
		_showHide(newScr, true);
		_lastScr = newScr;

		// Overlays (EndGame, Pause, Quiz, Information, Confirmation) keep the current background
		// and header. Any other screen forces both visible.
		if (scrName != UIScreenEnum.EndGame &&
			scrName != UIScreenEnum.Pause &&
			scrName != UIScreenEnum.Quiz &&
			scrName != UIScreenEnum.Information &&
			scrName != UIScreenEnum.Confirmation)
		{
			// xfade false snaps alpha to 1 at once instead of waiting for the fade.
			_showHide(GetCG(UIScreenEnum.Background), true, false);
			_showHide(GetCG(UIScreenEnum.Header), true);
		}
	}

	public void ShowPopup(UIScreenEnum popupName)
	{
		// Replaces the tracked popup without hiding the previous one, so HidePopup only closes the
		// most recent.
		_lastPopup = GetCG(popupName);
		_showHide(_lastPopup, true);
	}

	public void HidePopup()
	{
		if (_lastPopup != null)
		{
			_showHide(_lastPopup, false);
			_lastPopup = null;
		}
	}

	public void HidePopupExplicitly(UIScreenEnum popupName)
	{
		// Hides by name and leaves _lastPopup untouched.
		_showHide(GetCG(popupName), false);
	}

	public void ShowWaiting()
	{
		_showHide(GetCG(UIScreenEnum.Wait), true);
	}

	public void HideWaiting()
	{
		_showHide(GetCG(UIScreenEnum.Wait), false);
	}

	private void _showHide(CanvasGroup cg, bool flag, bool xfade = true)
	{
		// Header never blocks raycasts, so clicks pass through it to the screen below.
		bool canBlockRaycasts = cg.name != UIScreenEnum.Header.ToString();

		// Each target object needs a UIAnimator, which fades alpha toward 1 or 0.
		cg.gameObject.GetComponent<UIAnimator>().target = flag ? 1.0f : 0.0f;
		if (!xfade)
		{
			cg.alpha = flag ? 1.0f : 0.0f;
		}
		cg.interactable = flag;
		cg.blocksRaycasts = flag && canBlockRaycasts;

		UIScreen obj = cg.gameObject.GetComponent<UIScreen>();
		if (obj != null)
		{
			if (flag)
				obj.Shown();
			else
				obj.Hidden();
		}
	}

	/// <summary>
	/// Clears _lastScr so the next ShowScreen has nothing to hide.
	/// </summary>
	public void Hide()
	{
		_showHide(GetCG(UIScreenEnum.Background), false);
		_showHide(GetCG(UIScreenEnum.Header), false);

		if (_lastScr != null)
			_showHide(_lastScr, false);

		_lastScr = null;
	}

	public static void SetActiveGUI(bool flag)
	{
		if (_activeToggleList == null)
		{
			_activeToggleList = new List<GameObject>();
			// These finds must run while the objects are active, because the cached list is kept
			// for later calls.
			_activeToggleList.Add(GameObject.Find("UI/Activation"));
			_activeToggleList.Add(GameObject.Find("UI/LogIn"));
			_activeToggleList.Add(GameObject.Find("UI/SignUp1"));
			_activeToggleList.Add(GameObject.Find("UI/SignUp2"));
			_activeToggleList.Add(GameObject.Find("UI/TopScores"));
			_activeToggleList.Add(GameObject.Find("UI/Menu"));
			_activeToggleList.Add(GameObject.Find("UI/Landing"));
		}

		for (int i = 0, size = _activeToggleList.Count; i < size; i++)
			_activeToggleList[i].SetActive(flag);
	}

	public static void CreateFloater(string text, Color color, float x, float y)
	{
		// The prefab is loaded on every call.
		GameObject res = (GameObject)Resources.Load("prefabs/Floater");

		GameObject floater =  (GameObject)GameObject.Instantiate(res);
		// Passing false keeps the prefab's local layout under UIGeneral's transform. This needs
		// _instance set by Awake.
		floater.transform.SetParent(_instance.transform, false);
		floater.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		floater.GetComponent<UnityEngine.UI.Text>().text = text;
		floater.GetComponent<UnityEngine.UI.Text>().color = color;
		floater.GetComponent<FloaterAnim>().enabled = true;

	}
}
