// Stand-in for the Unity engine's Rigidbody2D, written for this project's build; not the maker's code.
// Keeps the body type; no simulation.
using System;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {

        public RigidbodyType2D bodyType;

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }
    }
}
