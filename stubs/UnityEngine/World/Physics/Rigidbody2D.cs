// Stand-in for the Unity engine's Rigidbody2D, written for this project's build; not the maker's code.
// Keeps the body's state; forces change velocity; no simulation.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        float bodyMass = 1f;

        public RigidbodyType2D bodyType;
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1f;
        public bool simulated = true;

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        public float mass
        {
            get { return bodyMass; }
            set { bodyMass = Mathf.Max(value, 1e-7f); }
        }

        public Vector2 position
        {
            get { Vector3 p = transform.position; return new Vector2(p.x, p.y); }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void MovePosition(Vector2 position) { this.position = position; }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (bodyType != RigidbodyType2D.Dynamic) return;
            velocity += mode == ForceMode2D.Impulse ? force / bodyMass : force / bodyMass * Time.fixedDeltaTime;
        }
    }
}
