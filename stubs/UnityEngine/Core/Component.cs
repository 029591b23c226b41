// Stand-in for the Unity engine's Component and Behaviour, written for this project's build (not the maker's code).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject owner;

        // Lifecycle state kept by Host.
        internal bool awoken;
        internal bool started;
        internal bool enabledCalled;

        internal void Attach(GameObject go) { owner = go; }

        // Runs right after the component is attached, before Awake: engine stand-ins set themselves up here.
        protected internal virtual void OnComponentAdded() { }

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name
        {
            get { return owner != null ? owner.name : base.name; }
            set { if (owner != null) owner.name = value; else base.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public bool CompareTag(string tag) { return owner.CompareTag(tag); }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public bool TryGetComponent<T>(out T component) { return owner.TryGetComponent(out component); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                Host.EnabledChanged(this);
            }
        }

        internal void SetEnabledSilently(bool value) { enabledFlag = value; }

        public bool isActiveAndEnabled { get { return enabledFlag && gameObject != null && gameObject.IsLive; } }
    }
}
