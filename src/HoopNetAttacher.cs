using UnityEngine;

public class HoopNetAttacher : MonoBehaviour
{
    InteractiveCloth _ic;

    /// <summary>
    /// Gravity stays off until Start, when the hoop collider is certain to be initialised, so the
    /// net does not fall before it is pinned.
    /// </summary>
    void Awake()
    {
        _ic = GetComponent<InteractiveCloth>();
        _ic.useGravity = false;
    }

    // Script Execution Order in Unity OR Dependent Scripts have to be initialized Sequentially. Awake() settings will get overridden by other scripts's Awake() and do not work.
    // https://docs.unity3d.com/ScriptReference/MonoBehaviour.Awake.html

    void Start()
    {
        MeshCollider coll = GameObject.Find("Scene/Hoop/basket_hoop").GetComponent<MeshCollider>();
        _ic.AttachToCollider(coll);
        _ic.useGravity = true;
    }
}
