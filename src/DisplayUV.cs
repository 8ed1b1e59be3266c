/*
 * Shows one frame of a horizontal texture strip by shifting the material's offset to _offset times
 * Index, and setting Index updates it at once.
 */
using UnityEngine;

public class DisplayUV : MonoBehaviour {

	[SerializeField]
	float			_offset;
	
	[SerializeField]
	int				_index;
	public int		Index
	{
		get { return _index; }
		set { _index = value; _updateUV(); }
	}

	// Use this for initialization
	void Start () {
		_updateUV();
	}
	
	void _updateUV()
	{
		// For example, an offset of 0.1 with index 3 gives a horizontal offset of 0.3.
		gameObject.renderer.material.mainTextureOffset = new Vector2(_offset * _index, 0);
	}
}
