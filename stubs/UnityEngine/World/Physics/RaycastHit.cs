// Stand-in for the Unity engine's RaycastHit, written for this project's build; not the maker's code.
using System;

namespace UnityEngine
{
    public struct RaycastHit
    {
        Collider hitCollider;

        public Vector3 point;
        public Vector3 normal;
        public float distance;

        internal RaycastHit(Collider collider, Vector3 point, Vector3 normal, float distance)
        {
            hitCollider = collider;
            this.point = point;
            this.normal = normal;
            this.distance = distance;
        }

        public Collider collider { get { return hitCollider; } }

        public Transform transform { get { return hitCollider != null ? hitCollider.transform : null; } }
    }
}
