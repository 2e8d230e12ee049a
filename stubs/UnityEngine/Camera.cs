// Stand-in for the game engine's Camera: the main camera (the one on the object tagged
// MainCamera), its orthographic size and the perspective view renderers are seen in.
// Not the engine; plain C# for this project.
namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public static Camera main
        {
            get
            {
                var go = GameObject.FindWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        /// <summary>True when the point lies in the view: between the clip planes and inside the
        /// vertical field of view, widened by the screen's aspect.</summary>
        internal bool Sees(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float halfHeight = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
            return local.z >= nearClipPlane && local.z <= farClipPlane && Mathf.Abs(local.y) <= halfHeight
                && Mathf.Abs(local.x) <= halfHeight * Screen.width / Screen.height;
        }
    }
}
