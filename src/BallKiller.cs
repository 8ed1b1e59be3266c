/*
 * Once local height falls below -3, asks GameLogic to replace this ball, then destroys it.
 */
using UnityEngine;

public class BallKiller : MonoBehaviour {

    void Update()
    {
        if (gameObject.transform.localPosition.y < -3)
        {
            GameLogic.GetInstance().ReinstantiateSuchBall( gameObject );

            Destroy(gameObject);
        }
    }
}
