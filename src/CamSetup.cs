/*
 * Each frame, shifts the camera's projection off-centre horizontally and vertically by the
 * serialized amounts.
 */
using UnityEngine;

public class CamSetup : MonoBehaviour {
    [SerializeField]
    float _hObliqueness;
    [SerializeField]
    float _vObliqueness;

    void Start() {
    }

    void LateUpdate() {
       // Rebuilding from the camera's own settings first picks up field-of-view or aspect changes
       // before the two entries are overwritten.
       camera.ResetProjectionMatrix();
        SetObliqueness(_hObliqueness, _vObliqueness);
    }

    void SetObliqueness(float h, float v) {
        Matrix4x4 mat = camera.projectionMatrix;
        mat[0, 2] = h;
        mat[1, 2] = v;
        camera.projectionMatrix = mat;
    }
}
