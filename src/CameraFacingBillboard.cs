/*
 * Each frame, after all Update calls, turns this object so its forward axis points back toward the
 * main camera and its up axis matches the camera's up.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
    public Camera m_Camera;
    Transform trans;
    void Awake()
    {
        m_Camera = Camera.main;
        trans = this.transform;

    }
    void LateUpdate()
    {
        trans.LookAt(trans.position + m_Camera.transform.rotation * Vector3.back,
            m_Camera.transform.rotation * Vector3.up);
    }
}
