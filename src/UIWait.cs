/*
 * Animates a waiting dialog with a bouncing, squashing ball that appears only after the screen has
 * been interactable for 1.5 s. Each frame the delay counts down, then a |sin| curve drives the
 * ball height, shadow strength, dialog sway and squash, with a floor sound near the bottom of each
 * bounce.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWait : UIScreen {
  private const float DELAY = 1.5f;
  private const float FACTOR = 4f;

  private UIGeneral _ui;
  private GameObject _game;
  private CanvasGroup _mastercg;
  private CanvasGroup _dialogcg;
  private RectTransform _ball;
  private Image _shadow;
	private float _animTime;
	private float _delay;

	void Awake () {
    _ui = UIGeneral.GetInstance();
    _game = GameObject.Find("Game");
    _mastercg = transform.GetComponent<CanvasGroup>();
    _dialogcg = transform.FindChild("Dialog").GetComponent<CanvasGroup>();
    _ball = (RectTransform)transform.FindChild("Dialog/Ball");
    _shadow = transform.FindChild("Dialog/shadow").GetComponent<Image>();
	}

	void Update () {
	  _updateAnim();
	}

  public override void Shown() {
		_animTime = 1;
		_delay = UIWait.DELAY;
		_dialogcg.alpha = 0;
	}

	private void _updateAnim() {
		// Nothing advances, not even the delay, while the master group is not interactable.
		if (_mastercg.interactable) {
			if (_delay > 0) {
				_delay = Mathf.Max(0, _delay - Time.deltaTime);
			} else {
				if (_dialogcg.alpha == 0) {
					_dialogcg.alpha = 1;
				}
				float value = Mathf.Abs(Mathf.Sin(UIWait.FACTOR * _animTime));
				Color c = _shadow.color;
				// Shadow alpha is 0.65 with the ball on the floor (value 0) and 0.12 at the top
				// (value 1); ball height goes from -50 to 70.
				c.a = 0.12f + 0.53f * (1 - value);
				_shadow.color = c;
				_ball.anchoredPosition = new Vector2(_ball.anchoredPosition.x, -50 + 120 * value);
				RectTransform dlg = (RectTransform) _dialogcg.transform;
				dlg.anchoredPosition = new Vector2(30 * Mathf.Cos(UIWait.FACTOR * _animTime), dlg.anchoredPosition.y);
				// Near the floor tan is near 0, so sx is large and clamps to 2.2, giving scale
				// (2.2, about 1.82); elsewhere it clamps to 2, giving (2, 2).
				float sx = 1/(Mathf.Abs(Mathf.Tan(UIWait.FACTOR * _animTime) * 8));
				_ball.localScale = new Vector3(Mathf.Clamp(sx, 2, 2.2f), 4/Mathf.Clamp(sx, 2, 2.2f), 1);
				// Plays while value is under 0.05, a short span around each floor contact.
				if (value < 0.05f) {
				  AudioController.Play("Floor3", 0.5f);
				}
				_animTime += Time.deltaTime;
			}
		}
	}
}
