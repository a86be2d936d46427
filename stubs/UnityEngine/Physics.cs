// Stand-in for the Unity engine: Ray, RaycastHit, Physics.Raycast against box colliders, Collider, Rigidbody, Collision.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The direction is kept as given, while Unity's Ray normalizes it, so distances here count in
    /// its lengths.
    /// </summary>
    public struct Ray
    {
        internal Vector3 origin;
        internal Vector3 direction;
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Nearest enabled BoxCollider on an active object whose layer is in layerMask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            bool found = false;
            float best = float.PositiveInfinity;
            foreach (GameObject go in EngineHost.objects)
            {
                if (!go.activeInHierarchy || ((1 << go.layer) & layerMask) == 0) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider box) || !box.enabled) continue;
                    float d;
                    if (Intersect(ray, box, out d) && d <= maxDistance && d < best)
                    {
                        best = d;
                        hitInfo = new RaycastHit { point = ray.origin + ray.direction * d, collider = box };
                        found = true;
                    }
                }
            }
            return found;
        }

        // Slab test against the axis-aligned box; like Unity, a box containing the ray origin is not hit.
        static bool Intersect(Ray ray, BoxCollider box, out float distance)
        {
            distance = 0f;
            Transform t = box.transform;
            Vector3 c = t.position;
            Vector3 s = t.localScale;
            float[] center = { c.x, c.y, c.z };
            float[] ext = { Math.Abs(box.size.x * s.x) / 2f, Math.Abs(box.size.y * s.y) / 2f, Math.Abs(box.size.z * s.z) / 2f };
            Vector3 o3 = ray.origin, d3 = ray.direction;
            float[] o = { o3.x, o3.y, o3.z };
            float[] d = { d3.x, d3.y, d3.z };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - ext[i], hi = center[i] + ext[i];
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo || o[i] > hi) return false;
                    continue;
                }
                float t1 = (lo - o[i]) / d[i], t2 = (hi - o[i]) / d[i];
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; }
                if (t1 > tmin) tmin = t1;
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (tmin < 0f) return false;
            distance = tmin;
            return true;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// velocity is only stored; nothing here moves the body.
        /// </summary>
        public Vector3 velocity { get; set; }
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }
}
