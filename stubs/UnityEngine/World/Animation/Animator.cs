// Stand-in for the Unity engine's Animator, written for this project's build; not the maker's code.
// No animation is evaluated. The animator keeps its parameters (triggers stay set until reset or
// Rebind) and the state it was told to play, and records the last trigger asked for
// (lastTrigger) so a host can see what the game asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();

        Dictionary<int, bool> bools = new Dictionary<int, bool>();
        Dictionary<int, int> ints = new Dictionary<int, int>();
        HashSet<int> triggers = new HashSet<int>();

        public float speed = 1f;

        // What was last asked for (host-side view).
        public string lastTrigger { get; private set; }

        // The clip that a playing graph feeds to this animator.
        public AnimationClip playingClip
        {
            get
            {
                foreach (Playables.GraphData g in Playables.GraphData.live)
                    if (g.playing)
                        foreach (Playables.OutputNode o in g.outputs)
                            if (o.target == this && o.source != null) return o.source.content as AnimationClip;
                return null;
            }
        }

        // The state being played and how long it has been evaluated (by Update) since it started.
        public string currentState { get; private set; }
        public float stateTime { get; private set; }

        // A copy made by Instantiate starts fresh: its own empty parameters, no state, nothing recorded.
        protected internal override void OnCloned()
        {
            bools = new Dictionary<int, bool>();
            ints = new Dictionary<int, int>();
            triggers = new HashSet<int>();
            currentState = null;
            stateTime = 0f;
            lastTrigger = null;
        }

        // Own string hash (FNV-1a); the name is remembered so a hash can be told back as its name.
        public static int StringToHash(string name)
        {
            if (name == null) name = string.Empty;
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name)
                {
                    h ^= c;
                    h *= 16777619;
                }
                int id = (int)h;
                lock (hashNames) hashNames[id] = name;
                return id;
            }
        }

        static string NameOf(int id)
        {
            string n;
            lock (hashNames) return hashNames.TryGetValue(id, out n) ? n : "#" + id;
        }

        // ---- parameters ----
        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }

        public void SetTrigger(int id)
        {
            triggers.Add(id);
            lastTrigger = NameOf(id);
        }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }

        public void SetBool(int id, bool value)
        {
            bools[id] = value;
        }

        // A trigger reads as true while it is set.
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }

        public bool GetBool(int id)
        {
            bool b;
            return bools.TryGetValue(id, out b) ? b : triggers.Contains(id);
        }

        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }

        public void SetInteger(int id, int value)
        {
            ints[id] = value;
        }

        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }

        public int GetInteger(int id)
        {
            int i;
            return ints.TryGetValue(id, out i) ? i : 0;
        }

        // ---- states ----
        void Enter(string state, float normalizedTime)
        {
            currentState = state;
            stateTime = float.IsInfinity(normalizedTime) || float.IsNaN(normalizedTime) ? 0f : normalizedTime;
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { Enter(stateName, normalizedTime); }

        // Evaluates the animator by deltaTime (scaled by speed): only the state's time moves on.
        public void Update(float deltaTime)
        {
            stateTime += deltaTime * speed;
        }

        // Back to the starting pose: parameters, triggers and the current state are cleared.
        public void Rebind()
        {
            bools.Clear();
            ints.Clear();
            triggers.Clear();
            currentState = null;
            stateTime = 0f;
        }
    }
}
