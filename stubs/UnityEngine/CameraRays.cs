// Stand-in for the game engine's perspective camera rays.
// Not the engine; plain C# for this project.
namespace UnityEngine
{
    public partial class Camera
    {
        /// <summary>The point of the viewport (0..1 across, 0..1 up) at depth z in front of the camera.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 local = new Vector3((position.x * 2 - 1) * halfWidth, (position.y * 2 - 1) * halfHeight, 1) * position.z;
            return transform.position + transform.rotation * local;
        }

        /// <summary>From the near plane through that viewport point.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            return new Ray(near, near - transform.position);
        }
    }
}
