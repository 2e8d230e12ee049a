/*
 * Sets the attached orthographic camera's size once at start from the screen height divided by
 * 200, so a 640-pixel screen gives size 3.2.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraPixelPerfect2D : MonoBehaviour
{
    Camera mainCamera;
    public float hight = 640;
    float scale;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        mainCamera = gameObject.GetComponent<Camera>();
        // This overwrites the inspector value, and later screen resizes are not picked up.
        hight = Screen.height;
        UpdateCamera();
    }

    void UpdateCamera()
    {
        scale = hight / 200;
        mainCamera.orthographicSize = scale;
    }
}
