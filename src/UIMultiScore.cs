/*
 * Shows, hides and sets the host and guest score labels through static methods. They use the
 * transform cached in Awake, so Awake must have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIMultiScore : UIScreen
{
	private static Transform _transform;

	//konekcije - reference
	private UIGeneral _ui;

	void Awake()
	{
		_transform = this.transform;

		_ui = UIGeneral.GetInstance();
	}

	public static void Enable(bool flag)
	{

		_transform.FindChild("label_host").GetComponent<Text>().enabled = flag;
		_transform.FindChild("label_guest").GetComponent<Text>().enabled = flag;
	}

	public static void Update(string hostStr, string guestStr)
	{
		_transform.FindChild("label_host").GetComponent<Text>().text = hostStr;
		_transform.FindChild("label_guest").GetComponent<Text>().text = guestStr;
	}
}
