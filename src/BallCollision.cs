/*
 * Tracks a thrown ball's first contact and plays impact sounds. ResetStatus arms the ball; the
 * first collision afterwards with anything not named "blocker" disarms it and registers the ball
 * with ScoreDetector. Every collision, armed or not, then picks a sound by what was struck, with
 * volume taken from the squared relative speed. Entering the "Gate2" trigger plays the net sound.
 */
using System;
using System.Linq;
using UnityEngine;

public class BallCollision : MonoBehaviour
{
    [NonSerialized]
    public bool thrown = false;
    [NonSerialized]
    public bool hit = false;

    public void ResetStatus() {
        thrown = true;
        hit = false;
    }

    void OnCollisionEnter(Collision collision)
    {
        // Because hit stays true until the next ResetStatus, each throw registers with
        // ScoreDetector at most once.
        if (thrown && !hit && collision.collider.name != "blocker")
        {
            thrown = false;
            hit = true;

            ScoreDetector.GetInstance().RegisterBall(gameObject);
        }



        GameObject o = collision.collider.gameObject;
        Transform parent = o.transform.parent;

        // Squaring makes volume rise steeply with speed: a relative speed of 4 gives 0.5, squared
        // 0.25, which on the hoop falls between 0.15 and 0.4 and plays "HoopWeak1" at volume 0.25.
        // Any speed of 8 or more gives full volume.
        float velocity = collision.relativeVelocity.magnitude / 8f;
        velocity *= velocity;
        if (o.name == "board_glass")
        {
            AudioController.Play("Board", Mathf.Min(1f, velocity));
        }
        else if (parent != null && parent.gameObject.name == "basket_hoop")
        {
            if (velocity < 0.15f)
            {
                AudioController.Play("HoopWeak2", Mathf.Min(1f, velocity));
            }
            else if (velocity < 0.4f)
            {
                AudioController.Play("HoopWeak1", Mathf.Min(1f, velocity));
            }
            else
            {
                AudioController.Play("Hoop", Mathf.Min(1f, velocity));
            }
        }
        else if (o.name == "Ball")
        {
            AudioController.Play("Ball", Mathf.Min(1f, velocity));
        }
        else
        {
            if (velocity < 0.2f)
            {
                AudioController.Play("Floor3", Mathf.Min(1f, velocity));
            }
            else if (velocity < 0.95f)
            {
                AudioController.Play("Floor2", Mathf.Min(1f, velocity));
            }
            else
            {
                AudioController.Play("Floor1", Mathf.Min(1f, velocity));
            }
        }
    }

    void OnTriggerEnter(Collider collider) {
        GameObject o = collider.gameObject;

        if (o.name == "Gate2") { //+ Net
            Vector3 velocity = gameObject.rigidbody.velocity;

            //+ Max Velocity
            if (Mathf.Abs(velocity.z) > 2f || Mathf.Abs(velocity.y) > 3f) {
                // Fast passes drop z and cap downward y at -1, so (0,-5,3) becomes (0,-1,0),
                // giving v = 0.25.
                velocity = new Vector3(velocity.x, Mathf.Max(-1f, velocity.y), 0f);
            }

            float v = velocity.magnitude / 4.0f;
            AudioController.Play("Net", Mathf.Min(1f, v));
        }
    }
}
