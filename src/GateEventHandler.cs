/*
 * Records the object that enters this trigger in ScoreDetector: as GateBall1 when this object is
 * Gate1, otherwise as GateBall2.
 */
using UnityEngine;

public class GateEventHandler : MonoBehaviour
{
    void OnTriggerEnter(Collider col)
    {
        if (gameObject == ScoreDetector.GetInstance().Gate1)
            ScoreDetector.GetInstance().GateBall1 = col.gameObject;
        else
            ScoreDetector.GetInstance().GateBall2 = col.gameObject;
    }
}
