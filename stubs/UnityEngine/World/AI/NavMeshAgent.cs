// Stand-in for the Unity engine's NavMeshAgent (UnityEngine.AI), written for this project's build; not the
// maker's code. There is no navigation mesh: the agent keeps its settings and destination and does not
// move by itself; remainingDistance is the straight distance from the agent to its destination.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasTarget;

        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public bool autoBraking = true;
        public bool updatePosition = true;
        public bool updateRotation = true;
        public float radius = 0.5f;
        public float height = 2f;
        public float baseOffset;
        public int areaMask = -1;
        public Vector3 velocity;

        bool stopped;

        // A copy made by Instantiate has no path.
        protected internal override void OnCloned()
        {
            hasTarget = false;
            velocity = Vector3.zero;
        }

        public bool isStopped
        {
            get { return stopped; }
            set
            {
                stopped = value;
                if (value) velocity = Vector3.zero;
            }
        }

        public Vector3 destination
        {
            get { return hasTarget ? target : transform.position; }
            set { SetDestination(value); }
        }

        public bool hasPath { get { return hasTarget; } }

        public bool pathPending { get { return false; } }

        // The agent stands on the (implicit) navigation surface while it is enabled in an active object.
        public bool isOnNavMesh { get { return isActiveAndEnabled; } }

        public float remainingDistance
        {
            get { return hasTarget ? Vector3.Distance(transform.position, target) : 0f; }
        }

        public Vector3 nextPosition
        {
            get { return transform.position; }
            set { if (updatePosition) transform.position = value; }
        }

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) return false;
            this.target = target;
            hasTarget = true;
            return true;
        }

        public void ResetPath()
        {
            hasTarget = false;
            velocity = Vector3.zero;
        }

        // Moves the agent to position at once, dropping its path.
        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            ResetPath();
            return true;
        }

        public void Move(Vector3 offset) { transform.position += offset; }

        public void Stop() { isStopped = true; }

        public void Resume() { isStopped = false; }
    }
}
