// Stand-in for UnityEngine's physics: colliders as simple shapes, Rigidbody state, Physics queries against the colliders present, and the fixed step's moves and contact messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Queries test every enabled collider on an active object whose layer is in the mask, skipping
    /// triggers unless the query or queriesHitTriggers lets them in; casts sort hits by distance,
    /// and a sphere cast is a ray against each shape grown by the radius. StandInStep adds gravity
    /// to non-kinematic bodies, moves them, then compares the pairs touching now with those of the
    /// previous step to choose enter, stay or exit messages.
    /// </summary>
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);

        // World-space shape queries: first hit of a ray (shape grown by 'grow'), and the closest point on/in the shape.
        internal virtual bool CastRay(Vector3 o, Vector3 d, float grow, out float t, out Vector3 normal) => Physics.RayBox(bounds, o, d, grow, out t, out normal);
        internal virtual Vector3 Closest(Vector3 p) => bounds.ClosestPoint(p);
        internal virtual Vector3 SurfacePoint(Vector3 hitPoint, Vector3 normal, float grow) => hitPoint - normal * grow;
        // Whether two shapes overlap: a sphere against the other's closest point, else their bounds.
        internal virtual bool Touches(Collider o)
        {
            if (o is SphereCollider) return o.Touches(this);
            // Boxes and other shapes that are not spheres meet by their world axis-aligned bounds,
            // so a rotated box covers more space than in Unity, which tests the exact shapes.
            Bounds a = bounds, b = o.bounds; Vector3 lo = Vector3.Max(a.min, b.min), hi = Vector3.Min(a.max, b.max);
            return lo.x <= hi.x && lo.y <= hi.y && lo.z <= hi.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Vector3 h = size * 0.5f;
                var b = new Bounds(transform.TransformPoint(center - h), Vector3.zero);
                for (int i = 1; i < 8; i++) b.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) != 0 ? h.x : -h.x, (i & 2) != 0 ? h.y : -h.y, (i & 4) != 0 ? h.z : -h.z)));
                return b;
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        Vector3 C => transform.TransformPoint(center);
        float R { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        public override Bounds bounds => new Bounds(C, Vector3.one * (2f * R));
        internal override bool CastRay(Vector3 o, Vector3 d, float grow, out float t, out Vector3 normal) => Physics.RaySphere(C, R + grow, o, d, out t, out normal);
        internal override Vector3 Closest(Vector3 p) { Vector3 c = C, v = p - c; float r = R; return v.magnitude <= r ? p : c + v.normalized * r; }
        internal override bool Touches(Collider o) { Vector3 c = C; float r = R; return (o.Closest(c) - c).sqrMagnitude <= r * r; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;

        static Vector3 Change(Vector3 f, ForceMode mode, float mass)
        {
            switch (mode)
            {
                case ForceMode.Force: return f * (Time.fixedDeltaTime / mass);
                case ForceMode.Acceleration: return f * Time.fixedDeltaTime;
                case ForceMode.Impulse: return f / mass;
                default: return f;
            }
        }
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Change(force, mode, mass); }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~IgnoreRaycastLayer, AllLayers = -1;
        public static bool queriesHitTriggers { get; set; } = true;
        static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static IEnumerable<Collider> Candidates(int mask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled || c.gameObject == null || !c.gameObject.activeInHierarchy) continue;
                if ((mask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !triggers)) continue;
                yield return c;
            }
        }

        static List<RaycastHit> Cast(Vector3 o, float radius, Vector3 dir, float maxDistance, int mask, QueryTriggerInteraction q)
        {
            var hits = new List<RaycastHit>();
            if (dir.sqrMagnitude < 1e-12f) return hits;
            Vector3 d = dir.normalized;
            foreach (var c in Candidates(mask, q))
            {
                float t; Vector3 n;
                if (!c.CastRay(o, d, radius, out t, out n) || t > maxDistance) continue;
                Vector3 center = o + d * t;
                hits.Add(new RaycastHit { point = c.SurfacePoint(center, n, radius), normal = n, distance = t, m_Collider = c });
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }
        static bool First(List<RaycastHit> l, out RaycastHit hit) { hit = l.Count > 0 ? l[0] : new RaycastHit(); return l.Count > 0; }
        static int Fill(List<RaycastHit> l, RaycastHit[] results) { int n = Math.Min(l.Count, results.Length); for (int i = 0; i < n; i++) results[i] = l[i]; return n; }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
            => First(Cast(origin, 0f, direction, maxDistance, layerMask, q), out hitInfo);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask, q);

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
            => First(Cast(origin, radius, direction, maxDistance, layerMask, q), out hitInfo);
        public static int SphereCastNonAlloc(Vector3 origin, float radius, Vector3 direction, RaycastHit[] results, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
            => Fill(Cast(origin, radius, direction, maxDistance, layerMask, q), results);

        static List<Collider> Overlap(Vector3 p, float radius, int mask, QueryTriggerInteraction q)
        {
            var l = new List<Collider>();
            foreach (var c in Candidates(mask, q)) if ((c.Closest(p) - p).sqrMagnitude <= radius * radius) l.Add(c);
            return l;
        }
        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask = AllLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var l = Overlap(position, radius, layerMask, q); int n = Math.Min(l.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = l[i];
            return n;
        }

        // The fixed step: non-kinematic bodies move by their velocity, then overlapping shapes send contact messages to both
        // objects. As in Unity, a pair needs a Rigidbody on one side (not one body on both), a collision a non-kinematic one;
        // a shape that is disabled, inactive or destroyed leaves its contacts without an exit.
        internal static void StandInStep(float dt)
        {
            // Bodies move straight by their velocity and are never pushed apart, unlike Unity,
            // which resolves collisions; contacts here only send messages.
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
                if (!body.isKinematic)
                {
                    if (body.useGravity) body.velocity += gravity * dt;
                    body.transform.position += body.velocity * dt;
                }
            var cs = new List<Collider>(Candidates(AllLayers, QueryTriggerInteraction.Collide));
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cs.Count; i++)
                for (int j = i + 1; j < cs.Count; j++)
                {
                    Collider a = cs[i], b = cs[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (ra == rb || !trigger && !(ra != null && !ra.isKinematic || rb != null && !rb.isKinematic) || !a.Touches(b)) continue;
                    now.Add((a, b));
                    // OnCollisionStay is never sent here, unlike Unity, which sends it each step
                    // two colliders keep touching.
                    if (!touching.Remove((a, b)) && !touching.Remove((b, a))) Contact(a, b, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
                    else if (trigger) Contact(a, b, "OnTriggerStay");
                }
            var live = new HashSet<Collider>(cs);
            foreach (var (a, b) in touching)
                if (live.Contains(a) && live.Contains(b)) Contact(a, b, a.isTrigger || b.isTrigger ? "OnTriggerExit" : "OnCollisionExit");
            touching = now;
        }

        static void Contact(Collider a, Collider b, string message)
        {
            bool trigger = message.StartsWith("OnTrigger");
            a.gameObject.SendMessage(message, trigger ? b : (object)new Collision(b), SendMessageOptions.DontRequireReceiver);
            b.gameObject.SendMessage(message, trigger ? a : (object)new Collision(a), SendMessageOptions.DontRequireReceiver);
        }

        // Shape tests (d normalized). A ray starting inside a shape does not hit it, as in Unity.
        internal static bool RaySphere(Vector3 c, float r, Vector3 o, Vector3 d, out float t, out Vector3 n)
        {
            t = 0f; n = Vector3.zero;
            Vector3 oc = o - c; float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
            if (cc <= 0f) return false;
            float disc = b * b - cc;
            if (b > 0f || disc < 0f) return false;
            t = -b - (float)Math.Sqrt(disc);
            n = (o + d * t - c).normalized;
            return true;
        }
        internal static bool RayBox(Bounds box, Vector3 o, Vector3 d, float grow, out float t, out Vector3 n)
        {
            t = 0f; n = Vector3.zero;
            // A box grown for a sphere cast keeps square edges and corners, so hits near them come
            // sooner than with Unity's rounded sweep.
            box.Expand(grow * 2f);
            Vector3 mn = box.min, mx = box.max;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f) { if (o[i] <= mn[i] || o[i] >= mx[i]) return false; continue; }
                float t1 = (mn[i] - o[i]) / d[i], t2 = (mx[i] - o[i]) / d[i];
                if (t1 > t2) { var s = t1; t1 = t2; t2 = s; }
                if (t1 > tmin) { tmin = t1; axis = i; }
                tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f) return false;
            t = tmin; n[axis] = d[axis] > 0f ? -1f : 1f;
            return true;
        }
    }
}
