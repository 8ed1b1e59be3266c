/*
 * Wakes its rigidbody every physics step so it never stays asleep.
 */
using UnityEngine;

public class BallNudger : MonoBehaviour {
    void FixedUpdate() {
        if (rigidbody.IsSleeping())
            rigidbody.WakeUp();
    }
}
