// Stand-in for the Unity engine's NavMeshAgent (UnityEngine.AI), written for this project's build; not the
// maker's code. There is no navigation mesh: the agent keeps its settings and destination and does not
// move by itself.
using System;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        bool hasTarget;

        public float speed = 3.5f;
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

        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) return false;
            this.target = target;
            hasTarget = true;
            return true;
        }
    }
}
