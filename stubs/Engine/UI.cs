// Stand-in for the engine's UI and event system (UnityEngine.UI and UnityEngine.EventSystems, 4.6 API). No
// rendering: the stand-in's screen is the console, where each change of a Text's text prints one line with the
// path of its object.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		/// <summary>Tweens the renderer's tint in the engine; nothing is drawn here.</summary>
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { }
	}

	public class Text : Graphic
	{
		string _text = "";

		public string text
		{
			get { return _text; }
			set
			{
				if (_text == value) return;
				_text = value;
				if (gameObject._inScene && EngineStandIn.Host.echo)
					Console.WriteLine(transform.path + ": " + value);
			}
		}
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable { }

	public class InputField : Selectable
	{
		public string text = "";
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }

		void Awake() { current = this; }

		/// <summary>Nothing is drawn here, so a selection shows nowhere.</summary>
		public void SetSelectedGameObject(GameObject selected) { }
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

		public Vector2 position;
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}
