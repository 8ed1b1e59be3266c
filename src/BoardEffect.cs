/*
 * Makes a glare texture wobble when a ball hits the board, with harder hits wobbling more and the
 * wobble fading each frame.
 */
using UnityEngine;

public class BoardEffect : MonoBehaviour {
	[SerializeField]
	Material _glareMaterial;
	
	float _amp;
	
	void OnCollisionEnter(Collision collision) {
		GameObject go = collision.collider.gameObject;
		if (go.name == "Ball")
		{
			// Strength grows with impact speed squared, capped at 1: a speed of 4 gives 0.25, and
			// 8 or more gives 1.
			float t = collision.relativeVelocity.magnitude/8.0f;
			t *= t;
			_amp = Mathf.Min(1.0f, t);
		}
	}
	
	void Update()
	{
		// Below this threshold the offset snaps back to rest and the amplitude is zeroed, so the
		// reset branch runs only once.
		if (_amp > 0.0001f)
		{
			_glareMaterial.mainTextureOffset = new Vector2(-0.3f + _amp * Mathf.Sin(Time.frameCount/3.0f)/80.0f, _amp * Mathf.Cos(Time.frameCount)/60.0f);
		}
		else if (_amp > 0.0f)
		{
			_glareMaterial.mainTextureOffset = new Vector2(-0.3f, 0.0f);
			_amp = 0.0f;
		}
		// Decays 5% per frame.
		_amp *= 0.95f;
	}
	
	void Reset()
	{
		_glareMaterial.mainTextureOffset = new Vector2(-0.3f, 0.0f);
	}
}
