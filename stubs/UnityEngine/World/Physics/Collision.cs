// Stand-in for the Unity engine's Collision and ContactPoint, written for this project's build; not the maker's code.
// The engine makes these when bodies touch; here a test or the example builds one and delivers it with
// SendMessage("OnCollisionEnter", collision).
using System;

namespace UnityEngine
{
    public struct ContactPoint
    {
        public Vector3 point { get; private set; }
        public Vector3 normal { get; private set; }
        public Collider thisCollider { get; private set; }
        public Collider otherCollider { get; private set; }
        public float separation { get; private set; }

        public ContactPoint(Vector3 point, Vector3 normal, Collider thisCollider, Collider otherCollider, float separation = 0f)
        {
            this.point = point;
            this.normal = normal;
            this.thisCollider = thisCollider;
            this.otherCollider = otherCollider;
            this.separation = separation;
        }
    }

    public class Collision
    {
        ContactPoint[] contactList;

        public Collider collider { get; private set; }
        public Vector3 relativeVelocity { get; private set; }
        public Vector3 impulse { get; private set; }

        public Collision() { contactList = new ContactPoint[0]; }

        // A collision with the other collider and no contact points.
        public Collision(Collider other) : this(other, new ContactPoint[0], Vector3.zero, Vector3.zero) { }

        // One contact at point with normal.
        public Collision(Collider other, Vector3 point, Vector3 normal)
            : this(other, new[] { new ContactPoint(point, normal, null, other) }, Vector3.zero, Vector3.zero) { }

        public Collision(Collider other, ContactPoint[] contacts, Vector3 relativeVelocity, Vector3 impulse)
        {
            collider = other;
            contactList = contacts ?? new ContactPoint[0];
            this.relativeVelocity = relativeVelocity;
            this.impulse = impulse;
        }

        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }

        public Transform transform { get { return collider != null ? collider.transform : null; } }

        // A copy, as the engine hands out.
        public ContactPoint[] contacts { get { return (ContactPoint[])contactList.Clone(); } }
    }
}
