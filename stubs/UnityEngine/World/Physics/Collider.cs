// Stand-in for the Unity engine's Collider, BoxCollider, SphereCollider, CapsuleCollider and MeshCollider,
// written for this project's build; not the maker's code.
// Shapes are plain geometry: a sphere collider is a sphere in world space; every other shape is the box
// that bounds it in the collider's own (local) space, so rays and closest points follow the transform.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool enabledFlag = true;

        public bool isTrigger;

        public bool enabled
        {
            get { return enabledFlag; }
            set { enabledFlag = value; }
        }

        public Rigidbody attachedRigidbody { get { return gameObject != null ? gameObject.GetComponentInParent<Rigidbody>() : null; } }

        // The shape's box in the collider's local space.
        internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.zero); }

        // A sphere collider answers with a world-space sphere instead of a box.
        internal virtual bool IsSphere(out Vector3 center, out float radius) { center = Vector3.zero; radius = 0f; return false; }

        // True when the collider takes part in queries (enabled, alive, in an active object).
        internal bool IsQueryable { get { return enabledFlag && gameObject != null && gameObject.activeInHierarchy; } }

        // The point of the collider nearest to position (position itself when it is inside).
        public Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c; float r;
            if (IsSphere(out c, out r))
            {
                Vector3 d = position - c;
                return d.magnitude <= r ? position : c + d.normalized * r;
            }
            Bounds local = LocalBox();
            Vector3 p = transform.InverseTransformPoint(position);
            Vector3 min = local.min, max = local.max;
            Vector3 q = new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
            return q == p ? position : transform.TransformPoint(q);
        }

        // Ray (origin, direction) against the shape; a ray that starts inside the shape does not hit it.
        internal bool Intersect(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            if (direction.sqrMagnitude < 1e-12f) return false;
            Vector3 dir = direction.normalized;
            Vector3 c; float r;
            if (IsSphere(out c, out r))
            {
                Vector3 oc = origin - c;
                float b = Vector3.Dot(oc, dir);
                float k = oc.sqrMagnitude - r * r;
                if (k <= 0f) return false;
                float disc = b * b - k;
                if (disc < 0f) return false;
                float t = -b - Mathf.Sqrt(disc);
                if (t < 0f || t > maxDistance) return false;
                Vector3 point = origin + dir * t;
                hit = new RaycastHit(this, point, (point - c).normalized, t);
                return true;
            }

            Bounds local = LocalBox();
            Vector3 lo = transform.InverseTransformPoint(origin);
            Vector3 ld = transform.InverseTransformPoint(origin + dir) - lo;
            Vector3 min = local.min, max = local.max;
            float tEnter = float.NegativeInfinity, tExit = float.PositiveInfinity;
            int enterAxis = -1;
            float enterSign = 0f;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = lo[axis], d = ld[axis];
                if (Mathf.Abs(d) < 1e-9f)
                {
                    if (o < min[axis] || o > max[axis]) return false;
                    continue;
                }
                float t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
                float sign = -1f;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; sign = 1f; }
                if (t1 > tEnter) { tEnter = t1; enterAxis = axis; enterSign = sign; }
                if (t2 < tExit) tExit = t2;
                if (tEnter > tExit) return false;
            }
            if (enterAxis < 0 || tEnter < 0f || tEnter > maxDistance) return false;
            Vector3 localNormal = Vector3.zero;
            localNormal[enterAxis] = enterSign;
            Vector3 worldNormal = (transform.rotation * localNormal).normalized;
            hit = new RaycastHit(this, origin + dir * tEnter, worldNormal, tEnter);
            return true;
        }

        // Distance from point to the shape (0 when inside).
        internal float DistanceTo(Vector3 point) { return Vector3.Distance(point, ClosestPoint(point)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Bounds LocalBox() { return new Bounds(center, size); }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override Bounds LocalBox() { return new Bounds(center, Vector3.one * (2f * radius)); }

        internal override bool IsSphere(out Vector3 worldCenter, out float worldRadius)
        {
            Vector3 s = transform.lossyScale;
            worldCenter = transform.TransformPoint(center);
            worldRadius = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            return true;
        }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        // 0 = X, 1 = Y, 2 = Z.
        public int direction = 1;

        internal override Bounds LocalBox()
        {
            Vector3 size = Vector3.one * (2f * radius);
            size[direction] = Mathf.Max(height, 2f * radius);
            return new Bounds(center, size);
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        internal override Bounds LocalBox() { return sharedMesh != null ? sharedMesh.bounds : base.LocalBox(); }
    }
}
