/*
 * Base for screens: Shown puts the focus on the assigned Selectable, so any override should call
 * base.Shown, and selected must be set.
 */
using UnityEngine;

public class UIScreen : MonoBehaviour
{
	[SerializeField] private UnityEngine.UI.Selectable selected;

	public virtual void Shown()
	{
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(selected.gameObject);
	}

	public virtual void Hidden()
	{
	}
}
