/*
 * Holds, positions and throws the single ball the player grabs, and spawns new balls from prefabs.
 * The drag handler asks CanDrag, then ReuseGrabbedBall pins the ball at the hold point, OffsetBall
 * moves it during the drag, and LaunchBall turns the swipe into a force, a torque and a sound. The
 * held ball and the last launch time are static, so every instance shares them. GetInstance
 * returns whichever instance ran Start last.
 */
using UnityEngine;

public class BallLauncher : MonoBehaviour {
	private static BallLauncher _instance;

    /// <summary>
    /// Seconds that must pass after a launch before another grab or launch is accepted.
    /// </summary>
    [SerializeField] float _minimumTime = 0.5f;
    [SerializeField] float _cheating = 0f;

    [SerializeField]
    Vector3 _holdOrigin;
    [SerializeField]
    Vector3 _dropOrigin;
    [SerializeField]
    LevelTimer _timer;

    public static BallLauncher GetInstance() {
		return _instance;
	}

	/// <summary>
	/// Set only by ReuseGrabbedBall.
	/// </summary>
	static GameObject _ball = null;
	static float _nLastTime = 0.0f;		// Time.fixedTime is measured from the start, so 0.0f can be a safe start anyway...
	
	/// <summary>
	/// Indexed by the integer value of BallType in CreateBall and filled in Start, so CreateBall
	/// needs Start to have run first.
	/// </summary>
	GameObject[] _prefabs;

	void Start() {
		_instance = this;
		_prefabs = new GameObject[3];
		_prefabs [0] = Resources.Load("Prefabs/CylavioBall") as GameObject;
		_prefabs [1] = Resources.Load("Prefabs/TricolorBall") as GameObject;
		_prefabs [2] = Resources.Load("Prefabs/GoldenBall") as GameObject;
	}
	
	public void SetOrigin(Vector3 origin) {
		_holdOrigin = origin;
	}
	
	public bool CanDrag() {
		// Dragging needs the cooldown since the last launch to have passed and the level timer not
		// to be in overtime.
		return _isSafeInterval() && !_timer.IsInOvertime();
	}
	
	bool _isSafeInterval() {
		return (Time.fixedTime - _nLastTime) >= _minimumTime;
	}

	/// <summary>
	/// Returns false without touching the ball while the cooldown runs. Otherwise it hides the
	/// cursor and makes the ball kinematic with rotation frozen, so physics cannot move it until
	/// LaunchBall releases it.
	/// </summary>
	public bool ReuseGrabbedBall (GameObject grabbedBall) {
		if (!_isSafeInterval())
			return false;
		Screen.showCursor = false;
		_ball = grabbedBall;
		_ball.transform.localPosition = _holdOrigin;
		_ball.name = "Ball";
		_ball.rigidbody.isKinematic = true;
		_ball.rigidbody.freezeRotation = true;
		return true;
	}

	/// <summary>
	/// Spawns a ball that falls at once and is not stored as the held ball. A zero placement
	/// selects the drop origin instead. Returns false if that prefab did not load.
	/// </summary>
	public bool CreateBall(BallType type, Vector3 placement) {
		GameObject prefab = _prefabs [(int)type];
		if (prefab != null) {
			GameObject ball = Instantiate (prefab, Vector3.zero, Quaternion.identity) as GameObject;
            ball.transform.localPosition = (placement == Vector3.zero ? _dropOrigin : placement);
			ball.name = "Ball";
			
			ball.rigidbody.isKinematic = false;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only x and y follow the drag, and z stays at the hold origin's depth.
	/// </summary>
	public void OffsetBall(Vector2 offset) {
		if (_ball != null)
			_ball.transform.localPosition = new Vector3 (_holdOrigin.x+offset.x, _holdOrigin.y+offset.y, _holdOrigin.z);
	}

	public void DestroyBall() {
		if (_ball != null)
			Destroy (_ball);
	}
	
	/// <summary>
	/// normalizedOffset.x steers sideways and .y sets the strength. Returns false with no change
	/// when no ball is held or the cooldown has not passed.
	/// </summary>
	public bool LaunchBall(Vector2 normalizedOffset) {
		if (_ball == null)
			return false;
		bool bRetVal = false;
		if (_isSafeInterval()) {
			Screen.showCursor = true;
			// A y of 0 gives exactly 160, which is swapped for a weak push of 60. That value lies
			// outside every remap band below, so it stays 60 and plays no throw sound.
			float f = 160.0f + 240.0f * normalizedOffset.y;
            if (f == 160.0f)
                f = 60;
			
			float teta = 52.5f * Mathf.Deg2Rad;
			// Elevation is fixed at 52.5°, while x = 1 turns the throw 0.125π rad, which is 22.5°,
			// to the side.
			float alpha = 0.125f * Mathf.PI * normalizedOffset.x;

            // Piecewise-linear remap: the first band whose (a, b] holds f rescales it into (c, d]
            // and ends the chain. For example, y = 0.25 gives f = 220, which is in (160, 240], so
            // f = 60/80 × 135 + 160 = 261.25. Values above 400 pass through unchanged.
            bool bDone = false;
            if (!bDone) bDone = _remapIntensity(ref f, 160, 240, 160, 295.0f);
            if (!bDone) bDone = _remapIntensity(ref f, 240, 270, 295, 305.0f);
            if (!bDone) bDone = _remapIntensity(ref f, 270, 280, 305, 320.0f);
            if (!bDone) bDone = _remapIntensity(ref f, 280, 330, 320, 330.0f);
            if (!bDone) bDone = _remapIntensity(ref f, 330, 340, 330, 345.0f);
            if (!bDone) bDone = _remapIntensity(ref f, 340, 370, 350, 355.0f);
            if (!bDone) bDone = _remapIntensity(ref f, 370, 400, 355, 400.0f);

            _ball.rigidbody.isKinematic = false;
			_ball.rigidbody.freezeRotation = false;
			_ball.rigidbody.useGravity = true;
            // Elevation splits f into up (sin 52.5° ≈ 0.79) and forward (cos ≈ 0.61) parts. The
            // sideways part comes from alpha on its own, so the total force exceeds f when alpha
            // is nonzero.
            float fx = f * Mathf.Sin(alpha);
            float fy = f * Mathf.Sin(teta);
            float fz = f * Mathf.Cos(teta);

            _ball.rigidbody.AddForce(fx, fy, fz);
			// The back-spin about x grows with strength, so 261.25 gives about -4.35.
			_ball.rigidbody.AddTorque(-f/60.0f, 0.0f, 0.0f);
			// Starts the cooldown that _isSafeInterval checks.
			_nLastTime = Time.fixedTime;
			_ball.GetComponent<BallCollision>().ResetStatus();
			bRetVal = true;
            if (f > 60)
                AudioController.Play("Throw");
		}
		return bRetVal;
	}

    /// <summary>
    /// Leaves i unchanged and returns false outside (a, b]. Otherwise it maps a→c and b→d linearly
    /// in place.
    /// </summary>
    bool _remapIntensity(ref float i, float a, float b, float c, float d) {
        if (i <= a || i > b)
            return false;
        i = ((i - a) / (b - a)) * (d - c) + c;
        return true;
    }
}
