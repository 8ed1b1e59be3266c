using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points text that rises and fades out over one second, then removes itself. Disabled on the
/// prefab; UIGeneral.CreateFloater enables it.
/// </summary>
public class FloaterAnim : MonoBehaviour
{
	private const float RISE_SPEED = 60.0f;
	private const float DURATION = 1.0f;

	private float _elapsed;

	void Update()
	{
		float dt = Time.deltaTime;
		_elapsed += dt;

		RectTransform rt = GetComponent<RectTransform>();
		rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + RISE_SPEED * dt);

		Text txt = GetComponent<Text>();
		Color c = txt.color;
		c.a = Mathf.Max(0.0f, 1.0f - _elapsed / DURATION);
		txt.color = c;

		if (_elapsed >= DURATION)
			Destroy(gameObject);
	}
}
