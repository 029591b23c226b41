// Stand-in for the Unity engine's Animator, written for this project's build; not the maker's code.
// No animation is evaluated. The animator keeps its bools and triggers (triggers stay set until
// Rebind), and records the last trigger, bool, integer and state asked for (lastTrigger,
// lastBool..., lastState) so a host can see what the game asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> hashNames = new Dictionary<int, string>();

        Dictionary<int, bool> bools = new Dictionary<int, bool>();
        HashSet<int> triggers = new HashSet<int>();

        public float speed = 1f;

        // What was last asked for (host-side view).
        public string lastTrigger { get; private set; }
        public string lastBoolName { get; private set; }
        public bool lastBoolValue { get; private set; }
        public string lastIntegerName { get; private set; }
        public int lastIntegerValue { get; private set; }
        public string lastState { get; private set; }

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

        // A copy made by Instantiate starts fresh: its own empty parameters, nothing recorded.
        protected internal override void OnCloned()
        {
            bools = new Dictionary<int, bool>();
            triggers = new HashSet<int>();
            lastTrigger = lastBoolName = lastIntegerName = lastState = null;
            lastBoolValue = false;
            lastIntegerValue = 0;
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
            lastBoolName = NameOf(id);
            lastBoolValue = value;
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
            lastIntegerName = NameOf(id);
            lastIntegerValue = value;
        }

        // ---- states (recorded, not evaluated) ----
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { lastState = stateName; }

        public void Update(float deltaTime) { }

        // Back to the starting pose: bools and triggers are cleared.
        public void Rebind()
        {
            bools.Clear();
            triggers.Clear();
        }
    }
}
