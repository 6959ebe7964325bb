// Stand-in for the Unity engine (UnityEngine): sphere colliders, raycasts, collisions and the camera.
// Not Unity: a plain replacement with only what the game's scripts, the start and the tests call.
using System;

namespace UnityEngine
{
    /// <summary>A sphere of the given radius on its transform.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider along the ray within maxDistance, skipping one whose
        /// sphere holds the ray's origin.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            float best = maxDistance;
            foreach (var c in Engine.Colliders())
            {
                var centre = c.transform.position;
                var toCentre = centre - ray.origin;
                float r2 = c.radius * c.radius, c2 = Vector3.Dot(toCentre, toCentre);
                if (c2 <= r2) continue;
                float along = Vector3.Dot(toCentre, ray.direction), d2 = c2 - along * along;
                if (along < 0 || d2 > r2) continue;
                float t = along - MathF.Sqrt(r2 - d2);
                if (t > best) continue;
                best = t;
                hit.collider = c;
                hit.point = ray.origin + ray.direction * t;
                hit.normal = (hit.point - centre).normalized;
            }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera mainCamera
        {
            get
            {
                var o = GameObject.FindGameObjectWithTag("MainCamera");
                return o == null ? null : o.GetComponent<Camera>();
            }
        }

        /// <summary>The ray through a screen point (y from the bottom), 60 degree vertical view.</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float half = MathF.Tan(MathF.PI / 6);
            var local = new Vector3((p.x / Screen.width * 2 - 1) * half * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * half, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
