// Stand-in for the Unity engine's CharacterController, written for this project's build; not the maker's code.
// Move shifts the transform by the motion (no sliding along walls) and then checks for ground just
// below the capsule's bottom with a ray over the scene's colliders.
using System;

namespace UnityEngine
{
    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public float skinWidth = 0.08f;
        public float minMoveDistance = 0.001f;

        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }

        internal override Bounds LocalBox()
        {
            return new Bounds(center, new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius));
        }

        public CollisionFlags Move(Vector3 motion)
        {
            if (!enabled) return CollisionFlags.None;
            if (motion.magnitude >= minMoveDistance) transform.position += motion;
            float dt = Time.deltaTime;
            velocity = dt > 0f ? motion / dt : Vector3.zero;
            isGrounded = motion.y <= 0f && GroundBelow();
            collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
            return collisionFlags;
        }

        bool GroundBelow()
        {
            Vector3 middle = transform.TransformPoint(center);
            float half = Mathf.Max(height, 2f * radius) * 0.5f * Mathf.Abs(transform.lossyScale.y);
            RaycastHit[] hits = Physics.RaycastAll(middle, Vector3.down, half + skinWidth + 0.01f, Physics.AllLayers, QueryTriggerInteraction.Ignore);
            foreach (RaycastHit h in hits)
                if (h.collider != this && h.collider.gameObject != gameObject) return true;
            return false;
        }
    }
}
