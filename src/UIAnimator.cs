using UnityEngine;

/// <summary>
/// Fades its CanvasGroup toward target (0 hidden, 1 shown) in a quarter of a second. Uses unscaled
/// time, so it also runs while the game is paused.
/// </summary>
public class UIAnimator : MonoBehaviour
{
	private const float FADE_SPEED = 4.0f;

	public float target;

	private CanvasGroup _cg;

	void Awake()
	{
		_cg = GetComponent<CanvasGroup>();
	}

	void Update()
	{
		_cg.alpha = Mathf.MoveTowards(_cg.alpha, target, Time.unscaledDeltaTime * FADE_SPEED);
	}
}
