// Stand-in for the game engine's physics: sphere colliders, rigidbodies that move by their
// velocity each fixed step and take forces, overlap tests and raycasts against the spheres.
// No gravity and no collision response. Not the engine; plain C# for this project.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;

        internal Vector3 worldCenter
        {
            get { return transform.TransformPoint(center); }
        }

        internal float worldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity = Vector3.zero;
        public bool isKinematic;

        /// <summary>
        /// Here the force changes velocity by force times fixedDeltaTime, ignoring mass and the
        /// position argument, and adds no torque; the engine divides by mass and turns the body
        /// about the point.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position)
        {
            if (!isKinematic)
            {
                velocity += force * Time.fixedDeltaTime;
            }
        }

        /// <summary>Pushes away from the explosion, weaker with distance, none beyond radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (isKinematic || distance > explosionRadius)
            {
                return;
            }
            velocity += away.normalized * (explosionForce * (1 - distance / explosionRadius) * Time.fixedDeltaTime);
        }

        internal override void EngineFixedStep()
        {
            if (!isKinematic)
            {
                transform.position += velocity * Time.fixedDeltaTime;
            }
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Only sphere colliders take part in overlap tests and raycasts here, while the engine
        /// tests every collider shape.
        /// </summary>
        private static IEnumerable<SphereCollider> Spheres()
        {
            return Object.FindObjectsOfType(typeof(SphereCollider)).Cast<SphereCollider>();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Spheres().Where(s => Vector3.Distance(s.worldCenter, position) <= radius + s.worldRadius).ToArray<Collider>();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity);
        }

        /// <summary>The nearest sphere the ray enters within maxDistance; a ray from inside a sphere
        /// does not hit that sphere.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (var s in Spheres())
            {
                Vector3 oc = origin - s.worldCenter;
                float b = Vector3.Dot(oc, d);
                float c = oc.sqrMagnitude - s.worldRadius * s.worldRadius;
                float disc = b * b - c;
                if (c <= 0 || disc < 0)
                {
                    continue;
                }
                float t = -b - (float)Math.Sqrt(disc);
                if (t >= 0 && t <= maxDistance && t < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = s, point = origin + d * t, distance = t };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
