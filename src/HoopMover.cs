/*
 * Swings the hoop side to side while enabled, setting local x to 0.36 × sin(angle) and keeping the
 * start y and z. On enable it turns off the net cloth and the collider's sphere smoothing, toggles
 * the collider's object, and waits about one second of physics steps before turning both back on.
 * After that, every physics step moves the hoop and re-attaches the cloth to the collider. Motion
 * stops while TimeEx.Flowing is false, and disabling the component puts the hoop back at its start
 * position.
 */
using UnityEngine;

public class HoopMover : MonoBehaviour
{
    private float _angle;
    private Vector3 _startPosition;
    private InteractiveCloth _cloth;

    [SerializeField]
    private MeshCollider _hoopCollider;
    private Mesh _mesh;

    /// <summary>
    /// Seconds still left before the cloth is re-enabled, counted down in FixedUpdate.
    /// </summary>
    private float _predelay;

    [SerializeField]
    public float speedFactor = 2;

    void OnEnable()
    {
        _angle = 0;
        // The start position is captured on each enable, and OnDisable returns the hoop to it.
        _startPosition = transform.localPosition;

        // Requires the hoop net to exist when the mover is enabled.
        _cloth = GameLogic.GetInstance().FindHoopNet().GetComponent<InteractiveCloth>();
        _cloth.enabled = false;

        _hoopCollider.smoothSphereCollisions = false;
        _predelay = 1;

        _hoopCollider.gameObject.SetActive(false);
        _hoopCollider.gameObject.SetActive(true);// Refresh(); doesn't clear interactive cloth
    }

    void FixedUpdate()
    {
        if (!TimeEx.Flowing) return;

        // smoothSphereCollisions being off also marks that the one-second warm-up is still
        // running.
        if (!_hoopCollider.smoothSphereCollisions)
        {
            if (_predelay > 0)
            {
                _predelay -= Time.fixedDeltaTime;
                return;
            }
            else
            {
                _hoopCollider.smoothSphereCollisions = true;
                _cloth.enabled = true;
            }
        }
        
        // x stays within ±0.36. At speedFactor 1.2 one full swing takes 2π/1.2, about 5.2 seconds.
        float f = 0.36f * Mathf.Sin(_angle);
        transform.localPosition = new Vector3(f, _startPosition.y, _startPosition.z);

        _fixClothAndCollider();

        if (TimeEx.Flowing)
            _angle += speedFactor * Time.fixedDeltaTime;
        // Wraps the angle to keep it in [0, 2π).
        if (_angle >= 2 * Mathf.PI) _angle -= 2 * Mathf.PI;
    }

    void OnDisable()
    {
        transform.localPosition = _startPosition;
        _fixClothAndCollider();
    }

    /// <summary>
    /// Gravity is switched off while the cloth is moved and re-attached, then switched back on.
    /// </summary>
    private void _fixClothAndCollider()
    {
        if (_cloth == null) return;
        _cloth.useGravity = false;
        _cloth.transform.position = new Vector3(transform.position.x, _startPosition.y, _startPosition.z);
        _cloth.AttachToCollider(_hoopCollider);
        _cloth.useGravity = true;
    }
}
