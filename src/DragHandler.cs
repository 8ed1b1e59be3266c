/*
 * Turns a quick press-and-swipe on the ball into a throw. A press grabs the ball only when
 * BallLauncher allows dragging and a ray hits a near, low ball, and dragging then moves it through
 * OffsetBall. The throw happens on release, on end of drag, or automatically once the hold exceeds
 * _ballTimeLimit, whichever comes first. _fDrag makes sure each grab throws only once.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler {
	bool _fDrag = false;
	Vector2 _start;
	Camera _cam;
	
    [SerializeField]
    float _ballGrabHeight = 0.25f;
    [SerializeField]
    float _ballGrabDistance = 4.5f;
    [SerializeField]
    float _ballTimeLimit = 0.3f;
    float _grabTime;
    Vector2 _lastEvtPosition;

    void Awake() {
		_cam = GameObject.Find("Camera").camera;
	}
	
	Rigidbody _castRayAndFindBall(PointerEventData evt) {
		Ray ray = _cam.ScreenPointToRay(new Vector3(evt.position.x, evt.position.y, 0.0f));
        LayerMask lm = LayerMask.GetMask("Ball");
        RaycastHit hit;
        // Only the Ball layer is tested, up to 4 units from the camera.
        Physics.Raycast(ray, out hit, 4.0f, lm);
		if (hit.rigidbody != null)
			return hit.rigidbody;
        return null;
    }

    public void OnPointerDown (PointerEventData evt) {
		_fDrag = BallLauncher.GetInstance().CanDrag();
        if (_fDrag) {
            Rigidbody rbBall = _castRayAndFindBall(evt);
			if (rbBall != null)
            {
                // Only balls closer than _ballGrabDistance in z to the camera and lower than
                // _ballGrabHeight are grabbed. Any other press cancels the drag below.
                if ((rbBall.transform.localPosition.z - _cam.transform.localPosition.z) < _ballGrabDistance)
                {
                    if (rbBall.transform.localPosition.y < _ballGrabHeight)
                    {
                        GameObject goBall = rbBall.gameObject;
                        if (goBall != null)
                        {
                            BallLauncher.GetInstance().ReuseGrabbedBall(goBall);
                            _start = evt.position;
                            _lastEvtPosition = evt.position;
                        }
                        _grabTime = Time.time;
                        return;
                    }
                }
			}
			_fDrag = false;
        }
	}

    /// <summary>
    /// A hold longer than _ballTimeLimit throws with the last dragged position, so a slow drag
    /// cannot aim indefinitely.
    /// </summary>
    void Update() {
        if (_fDrag) {
            if (Time.time - _grabTime >= _ballTimeLimit)
                _breakDrag(_lastEvtPosition);
        }
    }

    public void OnPointerUp(PointerEventData evt)
    {
        if (!_fDrag)
        {
            return;
        }
        // A release with no swipe gives a zero offset, which LaunchBall turns into the weak drop
        // of 60.
        OnEndDrag(evt);
    }

    public void OnBeginDrag(PointerEventData evt) {
		if (!_fDrag) {
			return;
		}
		// Restarts measuring from where the drag was recognised rather than from the press.
		_start = evt.position;
	}
	
	public void OnDrag(PointerEventData evt) {
		if (!_fDrag) {
			return;
		}
		Vector2 delta = evt.position - _start;
        // Signs are flipped and vertical motion is scaled four times more finely, so a swipe of
        // 300 px right and 300 px up gives (-0.1, -0.025).
        Vector2 deltaNorm = new Vector2(-delta.x / 3000.0f, -delta.y / 12000.0f);
		BallLauncher.GetInstance().OffsetBall(deltaNorm);
		_lastEvtPosition = evt.position;
	}

    void _breakDrag(Vector2 evtPosition)
    {
        if (!_fDrag) {
            return;
        }
		// Cleared first so that a pointer-up or end-drag arriving after an automatic throw does
		// nothing.
		_fDrag = false;
		// The root of this object must be a RectTransform, whose height normalises the vertical
		// swipe.
		RectTransform rt = (RectTransform)gameObject.transform.root;
		Vector2 delta = evtPosition - _start;
        // Downward swipes count as zero. With a 1080 px root, 540 px up and 225 px right give
        // (0.5, 0.5): a strength of 280, remapped to 320 and aimed 11.25° sideways.
        delta = new Vector2(delta.x / 450.0f, Mathf.Max(0.0f,delta.y) / rt.rect.height);
        // If the launch is refused, as during the cooldown, the held ball is destroyed rather than
        // left hanging.
        if (!BallLauncher.GetInstance().LaunchBall(delta))
            BallLauncher.GetInstance().DestroyBall();
	}

    public void OnEndDrag(PointerEventData evt) {
        _breakDrag(evt.position);
    }
}
