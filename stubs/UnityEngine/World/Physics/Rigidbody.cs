// Stand-in for the Unity engine's Rigidbody, written for this project's build; not the maker's code.
// It keeps the body's state; forces change velocity as their ForceMode says. It does not simulate
// gravity or integrate motion: nothing moves the transform but the callers (and MovePosition).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        Vector3 linearVelocity;
        Vector3 spin;
        float bodyMass = 1f;
        bool sleeping;

        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public bool detectCollisions = true;
        public RigidbodyConstraints constraints;
        public RigidbodyInterpolation interpolation;
        public CollisionDetectionMode collisionDetectionMode;
        public Vector3 centerOfMass;

        // A copy made by Instantiate starts at rest (motion is not part of the saved object).
        protected internal override void OnCloned()
        {
            linearVelocity = Vector3.zero;
            spin = Vector3.zero;
            sleeping = false;
        }

        public Vector3 velocity
        {
            get { return linearVelocity; }
            set { linearVelocity = value; sleeping = false; }
        }

        public Vector3 angularVelocity
        {
            get { return spin; }
            set { spin = value; sleeping = false; }
        }

        public float mass
        {
            get { return bodyMass; }
            set { bodyMass = Mathf.Max(value, 1e-7f); }
        }

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Vector3 worldCenterOfMass { get { return transform.TransformPoint(centerOfMass); } }

        public void MovePosition(Vector3 position) { transform.position = position; }

        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }

        // Velocity change a force gives in one physics step, by mode.
        Vector3 Change(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: return force / bodyMass * Time.fixedDeltaTime;
                case ForceMode.Acceleration: return force * Time.fixedDeltaTime;
                case ForceMode.Impulse: return force / bodyMass;
                default: return force;
            }
        }

        static Vector3 Mask(Vector3 v, RigidbodyConstraints c, RigidbodyConstraints fx, RigidbodyConstraints fy, RigidbodyConstraints fz)
        {
            if ((c & fx) != 0) v.x = 0f;
            if ((c & fy) != 0) v.y = 0f;
            if ((c & fz) != 0) v.z = 0f;
            return v;
        }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            linearVelocity += Mask(Change(force, mode), constraints,
                RigidbodyConstraints.FreezePositionX, RigidbodyConstraints.FreezePositionY, RigidbodyConstraints.FreezePositionZ);
            sleeping = false;
        }

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (isKinematic) return;
            spin += Mask(Change(torque, mode), constraints,
                RigidbodyConstraints.FreezeRotationX, RigidbodyConstraints.FreezeRotationY, RigidbodyConstraints.FreezeRotationZ);
            sleeping = false;
        }

        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForceAtPosition(force, position, ForceMode.Force); }

        public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
        {
            AddForce(force, mode);
            AddTorque(Vector3.Cross(position - worldCenterOfMass, force), mode);
        }

        // Pushes away from the explosion, weaker with distance (linear fall-off to zero at the radius);
        // upwardsModifier moves the explosion point down so the push lifts the body.
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force);
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 center = worldCenterOfMass;
            float distance = Vector3.Distance(center, explosionPosition);
            if (explosionRadius > 0f && distance > explosionRadius) return;
            Vector3 origin = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 direction = center - origin;
            if (direction.sqrMagnitude < 1e-12f) direction = Vector3.up;
            float scale = explosionRadius > 0f ? 1f - distance / explosionRadius : 1f;
            AddForce(direction.normalized * (explosionForce * scale), mode);
        }
    }
}
