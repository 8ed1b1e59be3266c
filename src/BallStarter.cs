/*
 * Sets a random spawn rotation, with each Euler axis picked on its own.
 */
using UnityEngine;

public class BallStarter : MonoBehaviour {
	void Start () {
        Quaternion qSpawnOrientation = Quaternion.Euler(
            _getDegAngle(), _getDegAngle(), _getDegAngle()
        );
        transform.localRotation = qSpawnOrientation;
    }

    /// <summary>
    /// Yields 0 to about 565 degrees, and rotations wrap past 360.
    /// </summary>
    float _getDegAngle() {
        return (Random.Range(0.0f, Mathf.PI) * 180.0f);
    }
}
