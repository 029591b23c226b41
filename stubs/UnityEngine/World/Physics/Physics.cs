// Stand-in for the Unity engine's Physics queries, written for this project's build; not the maker's code.
// Plain geometry over the enabled colliders of the scene (UnityEngine.Object.FindObjectsOfType<Collider>()):
// see Collider for the shapes. Layer masks test (mask & (1 << gameObject.layer)) != 0.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
        public const int AllLayers = ~0;

        static readonly Vector3 DefaultGravity = new Vector3(0f, -9.81f, 0f);
        static readonly HashSet<long> ignoredPairs = new HashSet<long>();

        public static Vector3 gravity = DefaultGravity;
        public static bool queriesHitTriggers = true;

        static Physics()
        {
            // A host reset restores gravity and trigger hits to their defaults and clears
            // ignoredPairs; Unity has no such hook.
            Host.OnReset += () =>
            {
                gravity = DefaultGravity;
                queriesHitTriggers = true;
                ignoredPairs.Clear();
            };
        }

        static bool Accepts(Collider c, int layerMask, QueryTriggerInteraction triggers)
        {
            if (c == null || !c.IsQueryable) return false;
            if ((layerMask & (1 << c.gameObject.layer)) == 0) return false;
            if (c.isTrigger)
            {
                bool hitTriggers = triggers == QueryTriggerInteraction.UseGlobal ? queriesHitTriggers : triggers == QueryTriggerInteraction.Collide;
                if (!hitTriggers) return false;
            }
            return true;
        }

        static List<RaycastHit> Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, QueryTriggerInteraction triggers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
            {
                if (!Accepts(c, layerMask, triggers)) continue;
                RaycastHit hit;
                if (c.Intersect(origin, direction, maxDistance, out hit)) hits.Add(hit);
            }
            // Hits are sorted nearest first, so Raycast returns the closest one and RaycastAll
            // comes back in distance order; Unity gives RaycastAll's hits in no set order.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits;
        }

        // ---- Raycast ----
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction).Count > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity,
            int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            List<RaycastHit> hits = Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction);
            hitInfo = hits.Count > 0 ? hits[0] : new RaycastHit();
            return hits.Count > 0;
        }

        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Cast(origin, direction, maxDistance, layerMask, queryTriggerInteraction).ToArray();
        }

        // ---- Overlap ----
        // Colliders whose shape comes within radius of position.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers,
            QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            List<Collider> found = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (Accepts(c, layerMask, queryTriggerInteraction) && c.DistanceTo(position) <= radius) found.Add(c);
            return found.ToArray();
        }
    }
}
