/*
 * Holds a ball's inspector-set type and a writable integer stamp.
 */
using UnityEngine;

public class BallInfo : MonoBehaviour {

	[SerializeField] private BallType _type;

	public BallType Type { get { return _type; } }
    
    private int _stamp = 0;
    public int stamp { set { _stamp = value; } get { return _stamp; } }
}
